/*
 * Supplies the part of the base indicator class that stores three handler slots, turns an
 * applied-price choice into one number for a bar, reports that no order is selected, and maps
 * numeric error codes to description texts. Each member either stores a value, reads bar prices
 * for one shift, or picks one text from StringTable, so none depends on any call order. The
 * DebuggerStepThrough attribute on the class makes the debugger step over its members unless a
 * breakpoint is set inside them.
 */
using System;
using App.Security;
using DrasaVo.BLL.MQLConstants;
using Text;

namespace AccountServices
{
    /// <summary>
    /// Represents base class for all Indicator functions.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    public abstract partial class Mql4FunctionBase : MqlContext
    {
        /// <summary>
        /// init handler.
        /// </summary>
        private PriceSeries initHandler;

        /// <summary>
        /// start handler, run on each tick.
        /// </summary>
        private PriceSeries startHandler;

        /// <summary>
        /// deinit handler.
        /// </summary>
        private PriceSeries deinitHandler;

        #region "Indicator Buffers"

        /// <summary>
        /// Gets or sets the init handler.
        /// </summary>
        public override PriceSeries InitHandler
        {
            // Getter and setter add no logic; derived classes may override these to supply their
            // own handlers.
            get { return initHandler; }
            // The setter stores whatever it is given, including null, without checks, so a caller
            // that reads this property must allow for an unset handler.
            set { initHandler = value; }
        }

        /// <summary>
        /// Gets or sets the start handler.
        /// </summary>
        public override PriceSeries StartHandler
        {
            // Returns the stored start handler, or null if none has been assigned.
            get { return startHandler; }
            // Replaces the start handler; assigning null clears it.
            set { startHandler = value; }
        }

        /// <summary>
        /// Gets or sets the deinit handler.
        /// </summary>
        public override PriceSeries DeinitHandler
        {
            // Returns the stored deinit handler, or null if none has been assigned.
            get { return deinitHandler; }
            // Replaces the deinit handler; assigning null clears it.
            set { deinitHandler = value; }
        }

        #endregion

        /// <summary>
        /// Returns the price of the bar at the given shift for the given applied price.
        /// </summary>
        /// <param name="shift"></param>
        /// <param name="appliedPrice"></param>
        public override double GetAppliedPrice(int shift, APPLY_PRICES appliedPrice)
        {
            // Each case reads the bar at the same shift and returns at once. For example, with
            // high 12, low 4 and close 11, median gives 8, typical gives 27 / 3 = 9, and weighted
            // gives 38 / 4 = 9.5.
            switch (appliedPrice)
            {
                case APPLY_PRICES.PRICE_OPEN:
                    return OpenAt(shift);
                case APPLY_PRICES.PRICE_HIGH:
                    return HighAt(shift);
                case APPLY_PRICES.PRICE_LOW:
                    return LowAt(shift);
                case APPLY_PRICES.PRICE_CLOSE:
                    return CloseAt(shift);
                case APPLY_PRICES.PRICE_MEDIAN:
                    // Median is the midpoint of the bar's range and ignores open and close.
                    return (HighAt(shift) + LowAt(shift)) / 2.0;
                case APPLY_PRICES.PRICE_TYPICAL:
                    return (HighAt(shift) + LowAt(shift) + CloseAt(shift)) / 3.0;
                case APPLY_PRICES.PRICE_WEIGHTED:
                    // Weighted counts the close twice, so the sum has four terms and is divided by
                    // 4. CloseAt is called once for each of those terms.
                    return (HighAt(shift) + LowAt(shift) + CloseAt(shift) + CloseAt(shift)) / 4.0;
            }

            // Reached only for an APPLY_PRICES value that no case names, such as an integer cast
            // to the enum. The caller gets an exception, not a default price.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Returns whether an order is selected.
        /// </summary>
        /// <returns></returns>
        public virtual bool IsSelected()
        {
            // The base class reports no selection for every call. Because the method is virtual, a
            // derived class can override it to track selection.
            return false;
        }

        /// <summary>
        /// Returns the description of the given error code.
        /// </summary>
        /// <param name="errorCode"></param>
        /// <returns></returns>
        public override string ErrorDescription(int errorCode)
        {
            // The switch is a fixed lookup with no arithmetic, so each listed code must appear as
            // its own case. Any code not listed, including negatives and the gaps between the
            // blocks, goes to the default text.
            switch (errorCode)
            {
                // Codes 0 and 1 are stacked labels and return the same text.
                case 0:
                case 1:
                    return StringTable.GetString290();
                // From code 2 on, each case uses the table entry one after the previous case. Code
                // 2 gets entry 291, right after the entry shared by 0 and 1.
                case 2:
                    return StringTable.GetString291();
                case 3:
                    return StringTable.GetString292();
                case 4:
                    return StringTable.GetString293();
                case 5:
                    return StringTable.GetString294();
                case 6:
                    return StringTable.GetString295();
                case 7:
                    return StringTable.GetString296();
                case 8:
                    return StringTable.GetString297();
                case 9:
                    return StringTable.GetString298();
                // Codes 10 to 63 have no case, so 64 and 65 continue the entry numbering straight
                // after code 9.
                case 64:
                    return StringTable.GetString299();
                case 65:
                    return StringTable.GetString300();
                // This block covers 128 through 150, with 142 to 144 left out, so those three
                // codes get the default text.
                case 128:
                    return StringTable.GetString301();
                case 129:
                    return StringTable.GetString302();
                case 130:
                    return StringTable.GetString303();
                case 131:
                    return StringTable.GetString304();
                case 132:
                    return StringTable.GetString305();
                case 133:
                    return StringTable.GetString306();
                case 134:
                    return StringTable.GetString307();
                case 135:
                    return StringTable.GetString308();
                case 136:
                    return StringTable.GetString309();
                case 137:
                    return StringTable.GetString310();
                case 138:
                    return StringTable.GetString311();
                case 139:
                    return StringTable.GetString312();
                case 140:
                    return StringTable.GetString313();
                case 141:
                    return StringTable.GetString314();
                // Code 145 takes the entry right after code 141 because no entries are used for
                // 142 to 144.
                case 145:
                    return StringTable.GetString315();
                case 146:
                    return StringTable.GetString316();
                case 147:
                    return StringTable.GetString317();
                case 148:
                    return StringTable.GetString318();
                case 149:
                    return StringTable.GetString319();
                case 150:
                    return StringTable.GetString320();
                // The codes 4000 to 4022 form one unbroken run mapped to consecutive entries 321
                // to 343.
                case 4000:
                    return StringTable.GetString321();
                case 4001:
                    return StringTable.GetString322();
                case 4002:
                    return StringTable.GetString323();
                case 4003:
                    return StringTable.GetString324();
                case 4004:
                    return StringTable.GetString325();
                case 4005:
                    return StringTable.GetString326();
                case 4006:
                    return StringTable.GetString327();
                case 4007:
                    return StringTable.GetString328();
                case 4008:
                    return StringTable.GetString329();
                case 4009:
                    return StringTable.GetString330();
                case 4010:
                    return StringTable.GetString331();
                case 4011:
                    return StringTable.GetString332();
                case 4012:
                    return StringTable.GetString333();
                case 4013:
                    return StringTable.GetString334();
                case 4014:
                    return StringTable.GetString335();
                case 4015:
                    return StringTable.GetString336();
                case 4016:
                    return StringTable.GetString337();
                case 4017:
                    return StringTable.GetString338();
                case 4018:
                    return StringTable.GetString339();
                case 4019:
                    return StringTable.GetString340();
                case 4020:
                    return StringTable.GetString341();
                case 4021:
                    return StringTable.GetString342();
                case 4022:
                    return StringTable.GetString343();
                // The run resumes at 4050; codes 4023 to 4049 go to the default text.
                case 4050:
                    return StringTable.GetString344();
                case 4051:
                    return StringTable.GetString345();
                case 4052:
                    return StringTable.GetString346();
                case 4053:
                    return StringTable.GetString347();
                case 4054:
                    return StringTable.GetString348();
                case 4055:
                    return StringTable.GetString349();
                case 4056:
                    return StringTable.GetString350();
                case 4057:
                    return StringTable.GetString351();
                case 4058:
                    return StringTable.GetString352();
                case 4059:
                    return StringTable.GetString353();
                case 4060:
                    return StringTable.GetString354();
                case 4061:
                    return StringTable.GetString355();
                case 4062:
                    return StringTable.GetString356();
                case 4063:
                    return StringTable.GetString357();
                case 4064:
                    return StringTable.GetString358();
                case 4065:
                    return StringTable.GetString359();
                case 4066:
                    return StringTable.GetString360();
                // Codes 4067 to 4098 are not listed. 4099 continues with the next entry after
                // 4066.
                case 4099:
                    return StringTable.GetString361();
                case 4100:
                    return StringTable.GetString362();
                case 4101:
                    return StringTable.GetString363();
                case 4102:
                    return StringTable.GetString364();
                case 4103:
                    return StringTable.GetString365();
                case 4104:
                    return StringTable.GetString366();
                case 4105:
                    return StringTable.GetString367();
                case 4106:
                    return StringTable.GetString368();
                case 4107:
                    return StringTable.GetString369();
                case 4108:
                    return StringTable.GetString370();
                case 4109:
                    return StringTable.GetString371();
                case 4110:
                    return StringTable.GetString372();
                case 4111:
                    return StringTable.GetString373();
                // The last block, 4200 to 4206, ends the listed codes; 4112 to 4199 and anything
                // above 4206 get the default text.
                case 4200:
                    return StringTable.GetString374();
                case 4201:
                    return StringTable.GetString375();
                case 4202:
                    return StringTable.GetString376();
                case 4203:
                    return StringTable.GetString377();
                case 4204:
                    return StringTable.GetString378();
                case 4205:
                    return StringTable.GetString379();
                case 4206:
                    return StringTable.GetString380();
                // The default always returns a text rather than throwing, so every int input gets
                // some description.
                default:
                    return StringTable.GetString381();
            }
        }
    }
}
