/*
 * Extension methods on System.Random that give a coin-flip boolean and a string of random decimal
 * digits.
 */
using System;

namespace Dortavik.Library.Extensions
{
    public static class RandomExtensions
    {
        public static bool NextBool(this Random random)
        {
            // Next(2) returns 0 or 1, so true and false are equally likely.
            return (random.Next(2) == 1);
        }

        public static string NextIntString(this Random random, int charLength)
        {
            var builder = new System.Text.StringBuilder();

            for (int i = 0; i < charLength; i++)
            {
                // Each Next(10) adds one digit from 0 to 9, and leading zeros are kept; a
                // charLength of zero or less gives an empty string.
                builder.Append(random.Next(10));
            }

            return builder.ToString();
        }
    }
}
