using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using AccountServices;
using Charting;
using DrasaVo.Core.Languages;
using DrasaVo.Core.Models;
using DrasaVo.Core.MQ4;
using DrasaVo.Support;

namespace App
{
    /// <summary>
    /// The MetaTrader runner tab of the main window (Tools, Launch MT4 Runner; Import, MetaTrader
    /// Orders). Launched, it joins the terminal through the MQL bridge and runs the expert advisor
    /// that follows it, showing the chart's symbol, time frame, prices, time and account as they
    /// come; below, the orders imported from a MetaTrader order file.
    /// </summary>
    public class MT4RunnerTab : ChartTabPage
    {
        private readonly Label lblState = new Label() { Dock = DockStyle.Top, Height = 24, TextAlign = System.Drawing.ContentAlignment.MiddleLeft };
        private readonly ListView lvOrders = new ListView() { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };
        private MqlBridge bridge;
        private MqlExpertAdvisor expert;

        public MT4RunnerTab()
        {
            this.Text = LangManager.Current.FormMain_smiLaunchMT4Runner;
            this.lvOrders.Columns.Add(LangManager.Current.ListView_Orders, 80);
            this.lvOrders.Columns.Add(LangManager.Current.ListView_Type, 80);
            this.lvOrders.Columns.Add(LangManager.Current.ListView_Symbol, 80);
            this.lvOrders.Columns.Add(LangManager.Current.ListView_Lot, 60, HorizontalAlignment.Right);
            this.lvOrders.Columns.Add(LangManager.Current.ListView_Profit, 80, HorizontalAlignment.Right);
            this.lvOrders.Columns.Add(LangManager.Current.ListView_Comment, 200);
            this.Controls.Add(this.lvOrders);
            this.Controls.Add(this.lblState);
        }

        /// <summary>
        /// Joins the terminal, once: the terminal starts the expert, which reports each snapshot.
        /// </summary>
        public void Launch()
        {
            if (this.bridge != null)
                return;

            this.bridge = new MqlBridge();
            this.expert = new MqlExpertAdvisor();
            this.expert.SetAccountInfoEnabled(true);
            this.expert.AddTickHandler(new EventHandler(this.expert_Tick));
            this.expert.Attach(this.bridge, false, false);
            MetaTrader.Terminal.Current.Attach(this.bridge);
        }

        public void ShowOrders(List<SPOrder> orders)
        {
            this.lvOrders.Items.Clear();
            foreach (SPOrder order in orders)
            {
                ListViewItem item = new ListViewItem(order.OrderID.ToString());
                item.SubItems.Add(MQ4Utils.OrderTypeToString(order.OrderType));
                item.SubItems.Add(order.Symbol);
                item.SubItems.Add(order.Lot.ToString(CultureInfo.CurrentCulture));
                item.SubItems.Add(order.ProfitAmount.ToString(CultureInfo.CurrentCulture));
                item.SubItems.Add(order.Comment);
                item.Tag = order;
                this.lvOrders.Items.Add(item);
            }
        }

        /// <summary>
        /// The terminal's thread may report; the state is shown on the UI thread.
        /// </summary>
        private void expert_Tick(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new EventHandler(this.expert_Tick), sender, e);
                return;
            }

            this.lblState.Text = string.Format(CultureInfo.CurrentCulture, "{0} {1}   {2} / {3}   {4}   {5} / {6}",
                this.expert.GetSymbol(), this.expert.GetTimeFrame(), this.expert.GetBidPrice(), this.expert.GetAskPrice(),
                this.expert.GetCurrentTime(), this.expert.GetAccountBalance(), this.expert.GetAccountEquity());
        }
    }
}
