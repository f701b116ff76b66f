/*
 * Moving Average conditions numbered 0 to 6 by position, each with a Description attribute holding
 * its readable text.
 */
using System.ComponentModel;

namespace DrasaVo.BLL.Indicators
{
    public enum MA_Logics
    {
        [Description("The MA line rises")]
        MaRises,
        [Description("The MA line falls")]
        MaFalls,
        [Description("The Price is higher than the MA line")]
        PriceIsHigherThanMa,
        [Description("The Price is lower than the MA line")]
        PriceIsLowerThanMa,
        /// <summary>
        /// Value 4 sits between the price comparisons and the direction changes, so moving it
        /// renumbers values 4 to 6.
        /// </summary>
        [Description("Safe if the Price is in the area")]
        PriceIsInSafeArea,        
        [Description("The MA line changes its direction upward")]
        MaChangesItsDirectionUpward,
        [Description("The MA line changes its direction downward")]
        MaChangesItsDirectionDownward,
    }
}
