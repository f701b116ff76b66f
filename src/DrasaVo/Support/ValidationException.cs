using System;

namespace DrasaVo.Support
{
    /// <summary>
    /// An indicator's settings that cannot be run; the message says which.
    /// </summary>
    public class ValidationException : Exception
    {
        public ValidationException(string message)
            : base(message)
        {
        }
    }
}
