/*
 * Holds one refund rule as plain get/set properties. These are an ID, a name, a monthly flag,
 * three pairs of minimum-lot and money-per-lot values, a comment and a creation time.
 */
using System;

namespace DrasaVo.Core.Models
{
    public class RefundRule
    {
        private Guid m_refundRuleID;
        private string m_name;
        private bool m_isMonthly;
        private double m_v1_MinLot;
        private double m_v1_MoneyPerLot;
        private double m_v2_MinLot;
        private double m_v2_MoneyPerLot;
        private double m_v3_MinLot;
        private double m_v3_MoneyPerLot;
        private string m_comment;
        private DateTime m_createdDate;

        /// <summary>
        /// Leaves RefundRuleID as Guid.Empty and CreatedDate as DateTime.MinValue; CreateNew is the
        /// path that fills both.
        /// </summary>
        public RefundRule()
        {

        }

        public Guid RefundRuleID
        {
            get { return m_refundRuleID; }
            set { m_refundRuleID = value; }
        }

        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        public bool IsMonthly
        {
            get { return m_isMonthly; }
            set { m_isMonthly = value; }
        }

        public double V1_MinLot
        {
            get { return m_v1_MinLot; }
            set { m_v1_MinLot = value; }
        }

        public double V1_MoneyPerLot
        {
            get { return m_v1_MoneyPerLot; }
            set { m_v1_MoneyPerLot = value; }
        }

        public double V2_MinLot
        {
            get { return m_v2_MinLot; }
            set { m_v2_MinLot = value; }
        }

        public double V2_MoneyPerLot
        {
            get { return m_v2_MoneyPerLot; }
            set { m_v2_MoneyPerLot = value; }
        }

        public double V3_MinLot
        {
            get { return m_v3_MinLot; }
            set { m_v3_MinLot = value; }
        }

        public double V3_MoneyPerLot
        {
            get { return m_v3_MoneyPerLot; }
            set { m_v3_MoneyPerLot = value; }
        }

        public string Comment
        {
            get { return m_comment; }
            set { m_comment = value; }
        }

        public DateTime CreatedDate
        {
            get { return m_createdDate; }
            set { m_createdDate = value; }
        }

        /// <summary>
        /// Returns the name as stored, which is null until Name is set.
        /// </summary>
        public override string ToString()
        {
            return this.Name;
        }

        /// <summary>
        /// Gives a new rule a fresh random Guid and the current local time, leaving every other
        /// field at its default of false, zero or null.
        /// </summary>
        public static RefundRule CreateNew()
        {
            return new RefundRule
            {
                m_refundRuleID = System.Guid.NewGuid(),
                m_createdDate = DateTime.Now,                
            };
        }

    }
}
