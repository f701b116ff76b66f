// Stand-in: a plain replacement for the MetaTrader terminal, the host program that the program's MT4 runner
// joins through MqlBridge and that can't be had here. Written for DrasaVo from its callers: it answers only the
// requests that the runner's expert advisor (MqlExpertAdvisor) sends, from the state its user gives it, and
// drives the expert as a terminal does. No quotes come in by themselves; the terminal's side sets them.
using System;
using System.Collections.Generic;
using System.Globalization;
using App.Security;
using DrasaVo.BLL.MQLConstants;
using DrasaVo.Support;
using Text;

namespace MetaTrader
{
    /// <summary>
    /// The MetaTrader terminal on this machine, with one chart and one account. An expert joined
    /// to it gets init at once, start on each tick, the timer command on each timer event and
    /// deinit when it leaves; the bridge's requests are answered from the terminal's state, as
    /// the terminal writes it: numbers with a decimal point, times as year-month-day.
    /// </summary>
    public class Terminal
    {
        public static readonly Terminal Current = new Terminal();

        public string Symbol = "";
        public TIME_FRAMES Period = TIME_FRAMES.PERIOD_CURRENT;
        public int Digits;
        public double Bid;
        public double Ask;
        public DateTime Time;
        public double Balance;
        public double Equity;

        /// <summary>
        /// The chart comment the expert wrote last.
        /// </summary>
        public string Comment;

        private MqlExecutionBase expert;

        public void Attach(MqlExecutionBase expert)
        {
            this.Detach();
            this.expert = expert;
            expert.mqlBase = this.Answer;
            expert.RunCommand(StringTable.GetString422(), new List<string>());
        }

        public void Tick(DateTime time, double bid, double ask)
        {
            this.Time = time;
            this.Bid = bid;
            this.Ask = ask;
            if (this.expert != null)
                this.expert.RunCommand(StringTable.GetString421(), new List<string>());
        }

        public void Timer()
        {
            if (this.expert != null)
                this.expert.RunCommand(StringTable.GetString424(), new List<string>());
        }

        public void Detach()
        {
            if (this.expert == null)
                return;
            this.expert.RunCommand(StringTable.GetString423(), new List<string>());
            this.expert.mqlBase = null;
            this.expert = null;
        }

        private void Answer(NamedList request)
        {
            string name = request.Name;
            if (name == StringTable.GetString527())
                request.Footer = this.Symbol;
            else if (name == StringTable.GetString528())
                request.Footer = ((int)this.Period).ToString(CultureInfo.InvariantCulture);
            else if (name == StringTable.GetString428())
                request.Footer = this.Digits.ToString(CultureInfo.InvariantCulture);
            else if (name == StringTable.GetString426())
                request.Footer = this.Ask.ToString(CultureInfo.InvariantCulture);
            else if (name == StringTable.GetString427())
                request.Footer = this.Bid.ToString(CultureInfo.InvariantCulture);
            else if (name == StringTable.GetString461())
                request.Footer = this.Time.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            else if (name == StringTable.GetString434())
                request.Footer = this.Balance.ToString(CultureInfo.InvariantCulture);
            else if (name == StringTable.GetString438())
                request.Footer = this.Equity.ToString(CultureInfo.InvariantCulture);
            else if (name == StringTable.GetString280())
                this.Comment = string.Concat(request.Items);
            else
                throw new NotSupportedException(name);
        }
    }
}
