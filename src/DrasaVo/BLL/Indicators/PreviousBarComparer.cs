/*
 * Signals from the change in a chosen price between the latest two bars, read with GetAppliedPrice
 * at shifts 0 and 1. Logic decides whether a rise means Buy or Sell. Equal prices fall back to the
 * base's neutral result. Only the converted path works: init and start do nothing, and
 * DoSignalBridge throws.
 */
using System;
using System.Collections.Generic;
using System.Text;

using DrasaVo.Core;
using DrasaVo.BLL.IndicatorBase;
using DrasaVo.Support;
using App.Security;
using MQL = DrasaVo.BLL.MQLConstants;

namespace DrasaVo.BLL.Indicators
{
    [Serializable]
    public partial class PreviousBarComparer : Indicator
    {
        #region Properties

        private PBC_Logics m_logic;
        /// <summary>
        /// RefreshProperties.All makes a property grid re-read all properties when Logic changes.
        /// The category string must match the base's SignalHeader exactly to group with it.
        /// </summary>
        [System.ComponentModel.Category("   (3) Signal Parameters"), System.ComponentModel.DisplayName("Logic"), System.ComponentModel.RefreshProperties(System.ComponentModel.RefreshProperties.All)]
        public PBC_Logics Logic { get { return m_logic; } set { m_logic = value; } }
        /// <summary>
        /// The PRICE_CLOSE default is applied by the base constructor through fillDefaultValues.
        /// </summary>
        [System.ComponentModel.Category("   (2) Indicator Parameters"), System.ComponentModel.DisplayName("Apply To"), System.ComponentModel.DefaultValue(MQLConstants.APPLY_PRICES.PRICE_CLOSE)]
        public MQLConstants.APPLY_PRICES ApplyTo { get; set; }

		public override IndicatorCategory Category { get { return IndicatorCategory.FTIndicators; } }
        public override string ShortName { get { return "PBC"; } }
		public override string LongName { get { return "Previous Bar Comparer"; } }

        public override string BasePropDesc
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("(");
                sb.Append(MqlExtensions.TimeFrameToName(base.TimeFrame));
                sb.Append(")");
                return sb.ToString();
            }
        }
        public override string EAPropDesc
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("(");
                // Any other Logic value throws here, so ToString throws as well.
                switch (Logic)
                {
                    case PBC_Logics.BarIsHigherThanPreviousBar:
                        sb.Append("BHTP");
                        break;
                    case PBC_Logics.BarIsLowerThanPreviousBar:
                        sb.Append("BLTP");
                        break;
                    default:
                        throw new NotSupportedException();
                }
                sb.Append("," + MqlExtensions.PriceToName(ApplyTo));
                sb.Append(")"); 
                return sb.ToString();
            }
        }

        /// <summary>
        /// ReadyForSignal needs at least 3 bars before DoSignalInner is reached.
        /// </summary>
        public override int RequiredBars { get { return 2; } }

        /// <summary>
        /// False, so a neutral result follows SignalType: NoSignal or Safe.
        /// </summary>
        public override bool IsOrderTypeIsSafeOrEmpty { get { return false; } }
        #endregion

		#region Public Methods

		/// <summary>
		/// No checks; ValidateSetup therefore only rejects the current time frame.
		/// </summary>
		public override void CheckInputParameters()
		{
		}
		#endregion

		#region Protected Methods

		protected override int init()
		{
			return 0;
		}

		protected override int start()
		{
			return 0;
		}

		protected override SignalDirection DoSignalInner(SignalDirection dir)
		{
            switch (Logic)
            {
                case PBC_Logics.BarIsHigherThanPreviousBar:
                    return DoSignalBasic(false);
                case PBC_Logics.BarIsLowerThanPreviousBar:
                    return DoSignalBasic(true);
                default:
                    throw new NotSupportedException();
            }

		}
		/// <summary>
		/// Example: c0 1.2 and c1 1.1 give Buy when reverse is false and Sell when it is true;
		/// equal prices give SignalNoDir.
		/// </summary>
		private SignalDirection DoSignalBasic(bool reverse) {
			double c0 = this.mqlExecuter.GetAppliedPrice(0, ApplyTo);
            double c1 = this.mqlExecuter.GetAppliedPrice(1, ApplyTo);
            if (c0 > c1)
            {
                if (!reverse)
                    return SignalDirection.Buy;

                return SignalDirection.Sell;
            }
            if (c0 < c1)
            {
                if (!reverse)
                    return SignalDirection.Sell;

                return SignalDirection.Buy;
            }
            
            return SignalNoDir;
		}
        
    	/// <summary>
    	/// ProcessSignal reaches this when the converted flag is false, and it always throws.
    	/// </summary>
    	protected override SignalDirection DoSignalBridge(SignalDirection dir)
		{
            throw new NotSupportedException();
		}
		#endregion
	}
}
