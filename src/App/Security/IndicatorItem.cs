using DrasaVo.Support;

namespace App.Security
{
    /// <summary>
    /// An entry of an indicator list: IndicatorComparer sorts by Category and LongName, and
    /// ListTypeConverter shows each entry's text.
    /// </summary>
    public interface IndicatorItem
    {
        IndicatorCategory Category { get; }

        string LongName { get; }
    }
}
