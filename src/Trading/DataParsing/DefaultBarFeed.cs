/*
 * Provides one lazily created shared instance whose GetDigits override always returns 0; the
 * constructor is private, so GetInstance is the only way to get it.
 */
using AccountServices;

namespace Trading.DataParsing
{
    public class DefaultBarFeed : Mql4FunctionBase
    {
        private static DefaultBarFeed instance;

        public static DefaultBarFeed GetInstance()
        {
            if (instance == null)
                instance = new DefaultBarFeed();
            return instance;
        }

        private DefaultBarFeed()
        {
        }

        public override int GetDigits()
        {
            return 0;
        }
    }
}
