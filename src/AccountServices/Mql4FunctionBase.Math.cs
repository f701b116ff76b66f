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
        public override double MathAbs(double value)
        {
            return Math.Abs(value);
        }

        /// <summary>
        /// Calculates arccosine value.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public override double MathArccos(double value)
        {
            // Returns NaN for input outside -1 to 1 instead of throwing.
            return Math.Acos(value);
        }

        /// <summary>
        /// Calculates arcsine value.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public override double MathArcsin(double value)
        {
            // Returns NaN for input outside -1 to 1.
            return Math.Asin(value);
        }

        /// <summary>
        /// Calculates arctangend value.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public override double MathArctan(double value)
        {
            return Math.Atan(value);
        }

        /// <summary>
        /// Returns a numerical value - the smallest integer that is greater or equal to the specified numeric expression.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public override double MathCeil(double value)
        {
            return Math.Ceiling(value);
        }

        /// <summary>
        /// Calculates cosine value.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public override double MathCos(double value)
        {
            return Math.Cos(value);
        }

        /// <summary>
        /// Calculates exponent value.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public override double MathExp(double value)
        {
            return Math.Exp(value);
        }

        /// <summary>
        /// Returns the nearest integer value that is less than or equal to the specified value.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public override double MathFloor(double value)
        {
            return Math.Floor(value);
        }

        /// <summary>
        /// Calculates natural logarithm value.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public override double MathLog(double value)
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
        public override int MathMax(int val1, int val2)
        {
            return Math.Max(val1, val2);
        }

        /// <summary>
        /// Returns the largest number of the two given numbers.
        /// </summary>
        /// <param name="val1"></param>
        /// <param name="val2"></param>
        /// <returns>The largest number of the two given numbers.</returns>
        public override double MathMax(double val1, double val2)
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
        public override int MathMin(int val1, int val2)
        {
            return Math.Min(val1, val2);
        }

        /// <summary>
        /// Returns the smallest number of the two given numbers.
        /// </summary>
        /// <param name="val1"></param>
        /// <param name="val2"></param>
        /// <returns>The smallest number of the two given numbers.</returns>
        public override double MathMin(double val1, double val2)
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
        public override double MathPow(double val1, double val2)
        {
            return Math.Pow(val1, val2);
        }

        /// <summary>
        /// Returns a pseudorandom value.
        /// </summary>
        /// <returns>Pseudorandom inreger value.</returns>
        public override int MathRand()
        {
            // One generator serves every call, so calls made close together do not repeat a
            // value. The result is in MQL4's range, 0 to 32767.
            return random.Next(32768);
        }

        private static readonly Random random = new Random();

        /// <summary>
        /// Rounds off to integer value.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public override double MathRound(double value)
        {
            // Midpoints round away from zero, as in MQL4: 0.5 becomes 1 and -1.5 becomes -2.
            return Math.Round(value, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// Calculates sinus value.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public override double MathSin(double value)
        {
            return Math.Sin(value);
        }

        /// <summary>
        /// Returns  the square root of the specified value.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public override double MathSqrt(double value)
        {
            // Returns NaN for negative input.
            return Math.Sqrt(value);
        }

        /// <summary>
        /// Calculates tangent value.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public override double MathTan(double value)
        {
            return Math.Tan(value);
        }
    }
}
