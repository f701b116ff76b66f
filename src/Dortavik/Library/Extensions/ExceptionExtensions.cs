using System;
using System.Text;

namespace Dortavik.Library.Extensions
{
    public static class ExceptionExtensions
    {
        /// <summary>
        /// Type, message, user, source and stack trace of the exception and each inner one, in
        /// blocks split by 50 asterisks; the user line appears only in the outermost block.
        /// </summary>
        public static string GetAllDetails(this Exception ex, string userInfo = null)
        {
            StringBuilder s = new StringBuilder();
            s.Append("Type: ");
            s.AppendLine(ex.GetType().Name);
            s.Append("Messsage:\n");
            s.AppendLine(ex.Message);
            if (!string.IsNullOrEmpty(userInfo))
            {
                s.Append("User: ");
                s.AppendLine(userInfo);
            }
            s.Append("Source: ");
            s.AppendLine(ex.Source);
            s.Append("StackTrace:\n");
            s.AppendLine(ex.StackTrace);
            s.Append('*', 50);
            s.AppendLine();
            if (ex.InnerException != null)
                s.Append(ex.InnerException.GetAllDetails());
            else
                s.AppendLine("* End of Exceptions.");
            return s.ToString();
        }
    }
}
