using System;

namespace AccountServices
{
    /// <summary>
    /// Represents base class for all Indicator functions.
    /// </summary>
    public abstract partial class Mql4FunctionBase
    {
        /// <summary>
        /// Returns the absolute value.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public double Abs(double value)
        {
            return Math.Abs(value);
        }

        /// <summary>
        /// Calculates arccosine value.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public double ArcCos(double value)
        {
            // Returns NaN for input outside -1 to 1 instead of throwing.
            return Math.Acos(value);
        }

        /// <summary>
        /// Calculates arcsine value.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public double ArcSin(double value)
        {
            // Returns NaN for input outside -1 to 1.
            return Math.Asin(value);
        }

        /// <summary>
        /// Calculates arctangend value.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public double ArcTan(double value)
        {
            return Math.Atan(value);
        }

        /// <summary>
        /// Returns a numerical value - the smallest integer that is greater or equal to the specified numeric expression.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public double Ceil(double value)
        {
            return Math.Ceiling(value);
        }

        /// <summary>
        /// Calculates cosine value.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public double Cos(double value)
        {
            return Math.Cos(value);
        }

        /// <summary>
        /// Calculates exponent value.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public double Exp(double value)
        {
            return Math.Exp(value);
        }

        /// <summary>
        /// Returns the nearest integer value that is less than or equal to the specified value.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public double Floor(double value)
        {
            return Math.Floor(value);
        }

        /// <summary>
        /// Calculates natural logarithm value.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public double Ln(double value)
        {
            // Returns NaN for negative input and negative infinity for zero.
            return Math.Log(value);
        }

        /// <summary>
        /// Returns the largest number of the two given numbers.
        /// </summary>
        /// <param name="val1"></param>
        /// <param name="val2"></param>
        /// <returns>The largest number of the two given numbers.</returns>
        public int MaxInt(int val1, int val2)
        {
            return Math.Max(val1, val2);
        }

        /// <summary>
        /// Returns the largest number of the two given numbers.
        /// </summary>
        /// <param name="val1"></param>
        /// <param name="val2"></param>
        /// <returns>The largest number of the two given numbers.</returns>
        public double MaxDouble(double val1, double val2)
        {
            // Math.Max returns NaN if either argument is NaN.
            return Math.Max(val1, val2);
        }

        /// <summary>
        /// Returns the smallest number of the two given numbers.
        /// </summary>
        /// <param name="val1"></param>
        /// <param name="val2"></param>
        /// <returns>The smallest number of the two given numbers.</returns>
        public int MinInt(int val1, int val2)
        {
            return Math.Min(val1, val2);
        }

        /// <summary>
        /// Returns the smallest number of the two given numbers.
        /// </summary>
        /// <param name="val1"></param>
        /// <param name="val2"></param>
        /// <returns>The smallest number of the two given numbers.</returns>
        public double MinDouble(double val1, double val2)
        {
            // Math.Min returns NaN if either argument is NaN.
            return Math.Min(val1, val2);
        }

        /// <summary>
        /// Calculates the value of the expression base_numeral^exponent.
        /// </summary>
        /// <param name="val1"></param>
        /// <param name="val2"></param>
        /// <returns>The first number raised to the power of the second.</returns>
        public double Power(double val1, double val2)
        {
            return Math.Pow(val1, val2);
        }

        /// <summary>
        /// Returns a pseudorandom value.
        /// </summary>
        /// <returns>Pseudorandom inreger value.</returns>
        public int RandomInt()
        {
            // A new generator is created on every call. Calls made close together can share a seed
            // and repeat the same value.
            Random r = new Random();
            // The result is in the range 0 up to, but not including, int.MaxValue.
            return r.Next();
        }

        /// <summary>
        /// Rounds off to integer value.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public double Round(double value)
        {
            // Math.Round rounds midpoints to even, so 0.5 becomes 0 and 1.5 becomes 2.
            return Math.Round(value);
        }

        /// <summary>
        /// Calculates sinus value.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public double Sin(double value)
        {
            return Math.Sin(value);
        }

        /// <summary>
        /// Returns  the square root of the specified value.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public double Sqrt(double value)
        {
            // Returns NaN for negative input.
            return Math.Sqrt(value);
        }

        /// <summary>
        /// Calculates tangent value.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public double Tan(double value)
        {
            return Math.Tan(value);
        }
    }
}
