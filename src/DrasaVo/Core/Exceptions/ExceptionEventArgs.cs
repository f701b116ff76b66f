/*
 * Carries one exception through an event; set by the constructor, read-only to other classes.
 */
using System;

namespace DrasaVo.Core.Exceptions
{
    public class ExceptionEventArgs : EventArgs
    {
        public ExceptionEventArgs(Exception ex)
        {
            Exception = ex;
        }

        public Exception Exception { get; private set; }
    }
}
