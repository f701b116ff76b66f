/*
 * Orders Instrument objects by ascending ListOrder through one comparer instance that ByListOrder
 * creates on first access and returns on every later call. Both arguments must be non-null, since
 * Compare reads ListOrder from each of them.
 */
using DrasaVo.Core.Models;
using System;
using System.Collections.Generic;

namespace DrasaVo.Core
{
    [global::System.Diagnostics.DebuggerStepThrough()]
    public class InstrumentComparer : IComparer<Instrument>
    {
        #region IComparer<Instrument> Members

        public int Compare(Instrument x, Instrument y)
        {
            return x.ListOrder.CompareTo(y.ListOrder);
        }

        #endregion

        private static InstrumentComparer sm_byListOrder;
        public static InstrumentComparer ByListOrder
        {
            get
            {
                if (sm_byListOrder == null)
                    sm_byListOrder = new InstrumentComparer();
                return sm_byListOrder;
            }
        }
    }
}
