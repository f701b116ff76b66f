using DrasaVo.Core.MQ4;
using App.Security;
using DrasaVo.Support;

namespace AccountServices {
    public delegate void SignalHandler(NamedList val);

    public delegate int PriceSeries();

    /// <summary>
    /// The explicit values are powers of two, but without [Flags] a combined value prints as a
    /// plain number.
    /// </summary>
    public enum MovingAverageMethod {
    
        Long = 1,
    
        Short = 2,
    
        Hedged = 4,
        
        Mirrored = 4,

        Closed = 8,
    }

    public enum BarSelector {
        Open,
    
        Close,

        High,

        Low,

        /// <summary>
        /// FileOpen mode: MQL4's FILE_CSV | FILE_WRITE.
        /// </summary>
        CsvWrite = 10
    }

    public interface IndicatorHost {
        
        void ReserveBuffers(int count);
        
        int GetCurrentIndex();
        
        void SetStartIndex(int index);
        
        void SetIndicatorName(string name);
        
        void SetDrawDigits(int index, int digits);

        bool SetBuffer(int index, ref DrasaVo.Core.MQ4.Series<double> buffer);
        
        void SetFirstBar(int index, int bar);
        
        void SetEmptyValue(int index, double value);
        
        void SetLabel(int index, string label);

        void SetShiftBar(int index, int shift);

        /// <summary>
        /// Default arguments are copied into each call site at compile time, so changing
        /// BufferStyle.STYLE_EMPTY, -1 or LineSettings.CLR_NONE requires callers to be rebuilt.
        /// </summary>
        void SetDrawStyle(int index, DrawType drawType, BufferStyle lineStyle = BufferStyle.STYLE_EMPTY, int lineWidth = -1, LineSettings color = LineSettings.CLR_NONE);
        
        void SetStyleLevel(BufferStyle lineStyle, int lineWidth, LineSettings color = LineSettings.CLR_NONE);
        
        void SetLevelValue(int index, double value);
    }
    
    /// <summary>
    /// A buffer's draw type, as MQL4's DRAW_* numbers: DRAW_LINE, DRAW_SECTION, DRAW_HISTOGRAM,
    /// DRAW_ARROW, DRAW_ZIGZAG and DRAW_NONE. The indicators name them in several ways; the
    /// chart flags histograms and arrows and skips hidden buffers.
    /// </summary>
    public enum DrawType 
    {
        Above,
        
        Below,
        
        Crossing,

        Touching,
        
        Inside,
        
        /// <summary>
        /// Outside is fixed at 12, while Above to Inside take 0 to 4 from their order.
        /// </summary>
        Outside = 12,

        DRAW_LINE = Above,
        Line = Above,
        Section = Below,
        DRAW_HISTOGRAM = Crossing,
        Histogram = Crossing,
        DRAW_ARROW = Touching,
        DRAW_NONE = Outside,
        None = Outside,
        Hidden = Outside,
    }
    
    public enum IndicatorSource
    {
        Up,

        MODE_MAIN_ADX = Up,
        
        Down,
        
        Flat
    }
    
    public enum LogLevel
    {
        Equal,
        
        Greater,
        
        Less,

        /// <summary>
        /// FileSeek origin: MQL4's SEEK_END.
        /// </summary>
        End = Less
    }
    
    /// <summary>
    /// OrderSelect pool.
    /// </summary>
    public enum OrderFilter
    {
        MODE_TRADES = 0,
        Trades = MODE_TRADES,
        MODE_HISTORY = 1,
        History = MODE_HISTORY
    }

    /// <summary>
    /// TimeToStr parts, combined with |.
    /// </summary>
    [System.Flags]
    public enum AccountField
    {
        TIME_DATE = 1,
        Date = TIME_DATE,
        TIME_MINUTES = 2,
        Minutes = TIME_MINUTES,
        TIME_SECONDS = 4,
        Seconds = TIME_SECONDS
    }

    /// <summary>
    /// MarketInfo requests, numbered as MQL4's MODE_* (the Phase constants of IndicatorApi).
    /// </summary>
    public enum SymbolProperty
    {
        MODE_LOW = 1,
        MODE_HIGH = 2,
        MODE_TIME = 5,
        MODE_BID = 9,
        MODE_ASK = 10,
        MODE_POINT = 11,
        MODE_DIGITS = 12,
        MODE_SPREAD = 13,
        Spread = MODE_SPREAD,
        MODE_STOPLEVEL = 14,
        MODE_LOTSIZE = 15,
        MODE_TICKVALUE = 16,
        TickValue = MODE_TICKVALUE,
        MODE_TICKSIZE = 17,
        MODE_SWAPLONG = 18,
        MODE_SWAPSHORT = 19,
        MODE_TRADEALLOWED = 22,
        MODE_MINLOT = 23,
        MinLot = MODE_MINLOT,
        MODE_LOTSTEP = 24,
        MODE_MAXLOT = 25,
        MaxLot = MODE_MAXLOT,
        MODE_MARGINREQUIRED = 32
    }

    /// <summary>
    /// The bar series that iHighest and iLowest search, numbered as MQL4's MODE_OPEN to MODE_TIME.
    /// </summary>
    public enum SeriesType
    {
        MODE_OPEN = 0,
        MODE_LOW = 1,
        Low = MODE_LOW,
        MODE_HIGH = 2,
        High = MODE_HIGH,
        MODE_CLOSE = 3,
        MODE_VOLUME = 4,
        MODE_TIME = 5
    }

    /// <summary>
    /// iAlligator lines.
    /// </summary>
    public enum LineKind
    {
        MODE_GATORJAW = 1,
        MODE_GATORTEETH = 2,
        MODE_GATORLIPS = 3
    }

    /// <summary>
    /// iBands, iEnvelopes, iFractals and iGator lines.
    /// </summary>
    public enum BufferMode
    {
        MODE_MAIN = 0,
        MODE_UPPER = 1,
        MODE_LOWER = 2
    }

    /// <summary>
    /// iMACD, iRVI and iStochastic lines.
    /// </summary>
    public enum SignalMode
    {
        Main = 0,
        Signal = 1
    }

    /// <summary>
    /// iStochastic price field: Low/High or Close/Close.
    /// </summary>
    public enum PriceField
    {
        LowHigh = 0,
        CloseClose = 1
    }

    /// <summary>
    /// iIchimoku lines.
    /// </summary>
    public enum ComponentMode
    {
        MODE_TENKANSEN = 1,
        MODE_KIJUNSEN = 2,
        MODE_SENKOUSPANA = 3,
        MODE_SENKOUSPANB = 4,
        MODE_CHINKOUSPAN = 5
    }

    public enum ArrayFlag
    {
        Off,
        
        On
    }
    
    public static class SignalDefaults
    {
        private static BytePair defaultPair;
    }
}
