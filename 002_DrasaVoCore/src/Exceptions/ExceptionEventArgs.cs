using System;

namespace DrasaVo.Core.Exceptions
{
    public class ExceptionEventArgs : EventArgs
    {
        public ExceptionEventArgs(Exception ex)
        {
            Ex = ex;
        }

        public Exception Ex { get; private set; }
    }
}
