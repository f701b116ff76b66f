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
        public int Leverage { get; set; }
        public bool EndlessMargin { get; set; }
        /// <summary>
        /// The start lot grows with the account, up to IncMaxLot.
        /// </summary>
        public bool IncStartLot { get; set; }
        public int IncMaxLot { get; set; }
        public bool WithdrawalEnabled { get { return WithdrawalPeriod != WithdrawalPeriods.none; } }
        /// <summary>
        /// How often money above WithdrawalMinBalance goes to the money box, at most
        /// WithdrawalMaxAmount at a time; none when withdrawals are off.
        /// </summary>
        public WithdrawalPeriods WithdrawalPeriod { get; set; }
        public int WithdrawalMaxAmount { get; set; }
        public int WithdrawalMinBalance { get; set; }
        /// <summary>
        /// The broker refund rule by name (RefundRuleCache.FindByName); empty for none.
        /// </summary>
        public string RefundRuleName { get; set; }
        /// <summary>
        /// The advisor setting to optimise, by property name, and its step; empty for none.
        /// </summary>
        public string OptimizationParameter { get; set; }
        public int OptimizationStep { get; set; }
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
        public Exception PlayError { get; set; }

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
