/*
 * Defines an exception that carries a ClientSideTypes category beside the usual message and inner
 * exception, and can render itself and its inner chain as a plain-text report. The category is set
 * by the constructors that take one, or later through ExType. The other constructors leave it at
 * the enum's default value. GetAllDetails walks down the inner exceptions and writes one block per
 * exception.
 */
namespace DrasaVo.Core.Exceptions {
    using System;
    using System.Diagnostics;
    using System.Text;
    using Dortavik.Library.Extensions;

    /// <summary>
    /// DebuggerStepThrough makes the debugger step over these members instead of into them.
    /// </summary>
    [Serializable()]
    [DebuggerStepThrough]
    public class ClientSideException : Exception {
        protected ClientSideTypes m_exType;


        public ClientSideException()
            : base() {
        }

        public ClientSideException(string message)
            : base(message) {
        }

        public ClientSideException(string message, Exception inner)
            : base(message, inner) {
        }

        protected ClientSideException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context) {
        }


        public ClientSideException(ClientSideTypes exType) {
            m_exType = exType;
        }

        public ClientSideException(ClientSideTypes exType, string message)
            : base(message) {
            m_exType = exType;
        }

        /// <summary>
        /// Passing null as the message lets Exception supply its own default message text.
        /// </summary>
        public ClientSideException(ClientSideTypes exType, Exception inner)
            : base(null, inner) {
            m_exType = exType;
        }

        public ClientSideException(ClientSideTypes exType, string message, Exception inner)
            : base(message, inner) {
            m_exType = exType;
        }


        public ClientSideTypes ExType {
            get {
                return m_exType;
            }
            set {
                m_exType = value;
            }
        }


        /// <summary>Gets messages, extype, trace and inner exceptions.</summary>
        /// <param name="userInfo">Text about specific user.
        /// Usually an information about the package.</param>
        public string GetAllDetails(string userInfo = null) {
            // Each block lists type name, category, message, an optional user line, source and
            // stack trace, then a 50-asterisk separator; a null Source or StackTrace, as on an
            // exception never thrown, appends just an empty line.
            StringBuilder s = new StringBuilder();
            s.Append("Type: ");
            s.AppendLine(GetType().Name);
            s.Append("ExType: ");
            s.AppendLine(m_exType.ToString());
            s.Append("Messsage:\n");
            s.AppendLine(this.Message);
            if (!(string.IsNullOrEmpty(userInfo))) {
                s.Append("User: ");
                s.AppendLine(userInfo);
            }
            s.Append("Source: ");
            s.AppendLine(this.Source);
            s.Append("StackTrace:\n");
            s.AppendLine(this.StackTrace);
            s.Append('*', 50);
            s.AppendLine();
            if (this.InnerException != null) {
                // A nested ClientSideException recurses without userInfo, so the user line appears
                // only in the outermost block; other exception types go to the GetAllDetails
                // extension from Dortavik.Library.Extensions.
                if (this.InnerException is ClientSideException) {
                    s.Append((this.InnerException as ClientSideException).GetAllDetails());
                } else {
                    s.Append(this.InnerException.GetAllDetails(userInfo));
                }
            } else {
                // The end marker is written only by a ClientSideException that has no inner
                // exception.
                s.AppendLine("* End of Exceptions.");
            }
            return s.ToString();
        }


    }
}
