using System;
using System.Xml.Serialization;
using DrasaVo.Core.Enums;

namespace DrasaVo.Core.Models
{
    /// <summary>
    /// A saved trading rule: the expert advisor's settings as XML, with its rank, category and
    /// deposit. The last play, its data source and the run state are set at run time and never
    /// saved.
    /// </summary>
    public class ScriptRule
    {
        public Guid ScriptRuleID { get; set; }
        public int Rank { get; set; }
        public string Category { get; set; }
        public int Deposit { get; set; }
        public int Leverage { get; set; } = 100;
        public bool EndlessMargin { get; set; }
        public bool WithdrawalEnabled { get; set; }
        /// <summary>
        /// At the end of each period the balance above WithdrawalReserve goes to the money box, at
        /// most WithdrawalMax at a time.
        /// </summary>
        public WithdrawalPeriods WithdrawalPeriod { get; set; }
        public double WithdrawalMax { get; set; }
        public double WithdrawalReserve { get; set; }
        /// <summary>
        /// The broker refund rule (RefundRuleCache) paid on each month's lots; none when empty.
        /// </summary>
        public string RefundRuleName { get; set; }
        public bool IsFavorite { get; set; }
        public string EAXml { get; set; }
        public string EADescription { get; set; }
        public string EAIndicators { get; set; }
        public string Comment { get; set; }

        [XmlIgnore]
        public ScriptPlay LastScriptPlay { get; set; }
        [XmlIgnore]
        public DataSource LastDataSource { get; set; }
        [XmlIgnore]
        public bool IsQueued { get; set; }
        [XmlIgnore]
        public bool IsPlaying { get; set; }
        [XmlIgnore]
        public double ProgressPercentage { get; set; }
        [XmlIgnore]
        public double ProgressCountPerSec { get; set; }
        [XmlIgnore]
        public Exception TempEx { get; set; }

        /// <summary>
        /// Equity and money box over the deposit, per simulated day from the data source's start;
        /// 0 until a play and its data source are attached.
        /// </summary>
        [XmlIgnore]
        public double ProfitPerDay
        {
            get
            {
                if (LastScriptPlay == null || LastDataSource == null)
                    return 0d;
                double days = (LastScriptPlay.DataCurrentDate - LastDataSource.DataStartDate).TotalDays;
                return (LastScriptPlay.CurrentEquity + LastScriptPlay.CurrentMoneyBox - Deposit) / days;
            }
        }

        /// <summary>
        /// A shallow copy: the settings are copied, the last play and data source are shared.
        /// </summary>
        public static ScriptRule MakeClone(ScriptRule rule)
        {
            return (ScriptRule)rule.MemberwiseClone();
        }
    }
}
