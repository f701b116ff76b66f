using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using App.Security;
using Charting;
using Dialogs;
using DrasaVo.BLL.IndicatorBase;
using DrasaVo.Core;
using DrasaVo.Core.Enums;
using DrasaVo.Core.Languages;
using DrasaVo.Core.Models;
using DrasaVo.Support;
using Trading.DataParsing;

namespace App
{
    /// <summary>
    /// The indicators' calculation test tab of the main window (Indicators, Calculation Test). It
    /// loads the bars of a MetaTrader history file; the chosen indicator is computed on them twice,
    /// once over the stored bars (D) and once as the bars come in tick by tick (M), and the list
    /// shows both beside the bars, an M value that differs from its D value in red.
    /// </summary>
    public class AboutTab : ChartTabPage
    {
        private readonly ToolStrip tlsTest = new ToolStrip();
        private readonly ToolStripButton tsbOpen = new ToolStripButton("Open...");
        private readonly ToolStripLabel tslMessage = new ToolStripLabel();
        private readonly OlvColumnListView lvIndicators = new OlvColumnListView() { Dock = DockStyle.Left, Width = 200 };
        private readonly IndicatorListView lvValues = new IndicatorListView() { Dock = DockStyle.Fill };
        private BarCollection bars;
        private Instrument instrument;

        public AboutTab()
        {
            this.Text = LangManager.Current.FormMain_smiIndicatorsCalcTest;
            this.tlsTest.Items.AddRange(new ToolStripItem[] { this.tsbOpen, this.tslMessage });
            this.tsbOpen.Click += new EventHandler(this.tsbOpen_Click);
            this.lvIndicators.SelectedIndexChanged += new EventHandler(this.lvIndicators_SelectedIndexChanged);
            this.Controls.Add(this.lvValues);
            this.Controls.Add(this.lvIndicators);
            this.Controls.Add(this.tlsTest);
        }

        private void tsbOpen_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog() { Filter = "MetaTrader history (*.hst)|*.hst" })
            {
                if (dialog.ShowDialog(this.FindForm()) == DialogResult.OK)
                    this.LoadHistory(dialog.FileName);
            }
        }

        /// <summary>
        /// The bars of the history file, with the time frame and digits of its header, and the
        /// indicators to choose from; a file that can't be read leaves the tab as it was and says
        /// why.
        /// </summary>
        public void LoadHistory(string path)
        {
            try
            {
                OrderRecord header = PriceRecordParser.ReadHeader(path);
                BarCollection read = PriceRecordParser.ReadBars(path);
                read.TimeFrame = (TimeFrames)header.Period;
                this.bars = read;
                this.instrument = new Instrument() { Digits = header.Digits, TickSize = Math.Pow(10, -header.Digits) };
            }
            catch (Exception ex)
            {
                this.tslMessage.Text = LangHelper.ExceptionMsg(ex);
                return;
            }

            this.tslMessage.Text = string.Format("{0} {1}", this.bars.Count, LangManager.Current.Term_Bars);
            this.lvValues.Items.Clear();
            this.lvIndicators.SetObjects(SerializationTypes.GetKnownTypes()
                .Select(type => (Indicator)Activator.CreateInstance(type))
                .Select(indicator => new IndicatorUse() { Indicator = indicator, UsePeriod = (double)indicator.RequiredBars / this.bars.Count })
                .ToList());
        }

        private void lvIndicators_SelectedIndexChanged(object sender, EventArgs e)
        {
            IndicatorUse chosen = this.lvIndicators.SelectedObject as IndicatorUse;
            if (chosen != null)
                this.Calculate(chosen.Indicator);
        }

        private void Calculate(Indicator indicator)
        {
            Indicator stored = (Indicator)indicator.Clone();
            Indicator ticked = (Indicator)indicator.Clone();
            try
            {
                BarSeriesFeed storedFeed = new BarSeriesFeed(this.instrument, this.bars);
                stored.SetMQLExecuter(storedFeed, true);
                storedFeed.InitHandler();
                storedFeed.Start();

                BarSeriesFeed tickFeed = new BarSeriesFeed(this.instrument, new BarArrays(this.bars.TimeFrame));
                ticked.SetMQLExecuter(tickFeed, true);
                tickFeed.InitHandler();
                foreach (PriceTick tick in TickGenerator.GenerateTicks(this.instrument, this.bars))
                    tickFeed.OnPriceTick(tick);
            }
            catch (Exception ex)
            {
                this.tslMessage.Text = LangHelper.ExceptionMsg(ex);
                return;
            }

            this.lvValues.AddIndicatorPairs(new List<Indicator>() { stored }, new List<Indicator>() { ticked });
            this.lvValues.ShowPriceBars(this.bars, this.bars.Count);
            this.lvValues.RefreshIndicatorValues();
        }
    }

    /// <summary>
    /// A row of the calculation test's indicator list: the indicator, and the share of the loaded
    /// bars that it needs before its first value.
    /// </summary>
    public class IndicatorUse
    {
        public Indicator Indicator;
        public double UsePeriod;

        public string ShortName
        {
            get { return this.Indicator.ShortName; }
        }
    }
}
