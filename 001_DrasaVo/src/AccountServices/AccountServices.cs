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

        Low
    }

    public interface IndicatorHost {
        
        void SetPeriod(int intParam);
        
        int GetPeriod();
        
        void SetLevel(int intParam);
        
        void SetSource(string name);
        
        void SetRange(int id, int startIndex);

        bool TryReadSeries(int id, ref DrasaVo.Core.MQ4.Series<double> seriesParam);
        
        void SetWindow(int id, int startIndex);
        
        void SetThreshold(int id, double doubleParam);
        
        void SetName(int id, string name);

        void ResetRange(int id, int startIndex);

        /// <summary>
        /// Default arguments are copied into each call site at compile time, so changing
        /// BufferStyle.A, -1 or LineSettings.A requires callers to be rebuilt.
        /// </summary>
        void ConfigureCondition(int id, DrawType iMAtype, BufferStyle ArglAppliedPrice = BufferStyle.A, int shift = -1, LineSettings arglVt = LineSettings.A);
        
        void ConfigureMode(BufferStyle ArglAppliedPrice, int shift, LineSettings arglVt = LineSettings.A);
        
        void SetMultiplier(int id, double digits);
    }
    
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
    }
    
    public enum IndicatorSource
    {
        Up,
        
        Down,
        
        Flat
    }
    
    public enum LogLevel
    {
        Equal,
        
        Greater,
        
        Less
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
