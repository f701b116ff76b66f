using DrasaVo.Core.Languages;

namespace DrasaVo.Core
{
    /// <summary>
    /// What the price panel's labels show before a bar's values are given.
    /// </summary>
    public static class PriceValues
    {
        public static string Date
        {
            get { return LangHelper.EmptyValue; }
        }

        public static string Price
        {
            get { return LangHelper.EmptyValue; }
        }
    }
}
