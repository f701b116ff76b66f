using System;
using System.Collections.Generic;
using DrasaVo.BLL.IndicatorBase;

namespace Charting
{
    /// <summary>
    /// A tile of an IndicatorListPanel: one indicator's time frame, name and signal type, with
    /// commands to add, edit, delete, copy and cut.
    /// </summary>
    public partial class QuickTradePanel
    {
        private Indicator TheShownIndicator;

        public QuickTradePanel(IndicatorListPanel TheParent, Indicator TheIndicator)
        {
            InitializeComponent();
            SetContextMenuLanguage();
            this.TheParent = TheParent;
            SetIndicator(TheIndicator);
        }

        public Indicator Base
        {
            get { return TheShownIndicator; }
        }

        private void SetIndicator(Indicator TheIndicator)
        {
            TheShownIndicator = TheIndicator;
            TextBoxTimeFrame.Text = TheIndicator.TimeFrame.ToString();
            TextBoxSymbol.Text = TheIndicator.ShortName;
            TextBoxSide.Text = TheIndicator.IsOrderTypeIsSafeOrEmpty ? TheIndicator.__SignalTypeForSafeOrEmpty : TheIndicator.SignalType.ToString();
            // Recolours the tile for the indicator's signal type.
            OnEnabledChanged(EventArgs.Empty);
        }

        private void ctrlAlt_CToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ClipboardHelper.SetList(new List<Indicator> { TheShownIndicator });
        }
    }
}
