/*
 * An exception that can be carried across a SOAP boundary: every field that SoapExceptionHelper
 * writes, including the timestamp and stack trace, can be set outside the normal throw path. Each
 * constructor stamps the current local time. Any inner exception passed in is turned into a
 * SoapableException so the whole chain can be serialised. Create rebuilds an instance from parsed
 * values, and Message and StackTrace fall back to generated or runtime values when no text was
 * stored.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Text;
using DrasaVo.Core.Enums;
using DrasaVo.Core.Languages;

namespace DrasaVo.Core.Exceptions
{
    [Serializable]
    [DebuggerStepThrough]
    public class SoapableException : ClientSideException
    {
        private DateTime m_dateTime;
        private string m_basicType;
        private readonly object[] m_args;
        private string m_message;
        private string m_stackTrace;
        private SoapableException m_innerEx;

        public SoapableException(string message)
        {
            m_dateTime = DateTime.Now;
            this.m_exType = ClientSideTypes.Undefined;
            this.m_message = message;
        }

        public SoapableException(string message, Exception inner)
        {
            this.m_dateTime = DateTime.Now;
            this.m_exType = ClientSideTypes.Undefined;
            this.m_message = message;

            SetInnerEx(inner);
        }

        public SoapableException(ClientSideTypes exType)
        {
            this.m_dateTime = DateTime.Now;
            this.m_exType = exType;
        }

        public SoapableException(ClientSideTypes exType, Exception inner)
        {
            this.m_dateTime = DateTime.Now;
            this.m_exType = exType;
            SetInnerEx(inner);
        }

        public SoapableException(ClientSideTypes exType, Exception inner, params object[] args)
        {
            this.m_dateTime = DateTime.Now;
            this.m_exType = exType;
            this.m_args = args;

            SetInnerEx(inner);
        }

        public SoapableException(ClientSideTypes exType, string message)
        {
            this.m_dateTime = DateTime.Now;
            this.m_exType = exType;
            this.m_message = message;
        }

        public SoapableException(ClientSideTypes exType, string message, Exception inner)
        {
            this.m_dateTime = DateTime.Now;
            this.m_exType = exType;
            this.m_message = message;

            SetInnerEx(inner);
        }

        public DateTime DateTime
        {
            get { return m_dateTime; }
        }

        public string BasicType
        {
            get { return m_basicType; }
        }

        /// <summary>
        /// When no message was given, LangHelper.ExceptionMsg produces the text on the first read.
        /// It is cached in m_message, so later reads return the same string.
        /// </summary>
        public override string Message
        {
            get
            {
                if (string.IsNullOrEmpty(m_message))
                {
                    m_message = LangHelper.ExceptionMsg(this);
                }
                return m_message;
            }
        }

        /// <summary>
        /// Traces that were copied or deserialised are kept in m_stackTrace; an exception without
        /// one reports the runtime trace from the base class.
        /// </summary>
        public override string StackTrace
        {
            get
            {
                if (String.IsNullOrEmpty(m_stackTrace))
                    return base.StackTrace;

                return m_stackTrace;
            }
        }

        /// <summary>
        /// Returns the converted chain held in m_innerEx, typed as SoapableException so callers and
        /// the XML writer can walk it.
        /// </summary>
        public SoapableException InnerException
        {
            get { return m_innerEx; }
        }

        /// <summary>
        /// Builds a text report of this exception and, recursively, of each inner one, separating
        /// entries with a row of 50 asterisks and ending with "* End of Exceptions." after the
        /// last. BasicType is added in parentheses only when it is set.
        /// </summary>
        public string GetAllDetails
        {
            get
            {
                StringBuilder result = new StringBuilder();
                result.Append("Type: ");
                result.Append(ExType.ToString());
                if (!String.IsNullOrEmpty(m_basicType))
                    result.AppendFormat(" ({0})", m_basicType);
                result.AppendLine();

                result.Append("DateTime: ");
                result.AppendLine(DateTime.ToString());

                result.Append("Messsage:\n");
                result.AppendLine(Message);

                result.Append("Source: ");
                result.AppendLine(Source);

                result.Append("StackTrace:\n");
                result.AppendLine(StackTrace);

                result.Append('*', 50); result.AppendLine();

                if (InnerException != null)
                {
                    result.Append(InnerException.GetAllDetails);
                }
                else
                {
                    result.Append("* End of Exceptions.");
                }

                return result.ToString();
            }
        }

        /// <summary>
        /// A null inner is ignored, and a SoapableException is kept as it is. Any other exception
        /// becomes an Undefined SoapableException carrying its type name as BasicType, plus its
        /// message, source and trace. Passing its own inner exception to the constructor repeats
        /// this down the chain, so an IOException wrapping a FormatException becomes two entries,
        /// with BasicType "IOException" and then "FormatException".
        /// </summary>
        private void SetInnerEx(Exception ex)
        {
            if (ex == null)
                return;

            if (ex is SoapableException)
            {
                m_innerEx = (SoapableException)ex;
            }
            else
            {
                SoapableException result = new SoapableException(ClientSideTypes.Undefined, ex.InnerException);
                result.m_basicType = ex.GetType().Name;
                result.m_message = ex.Message;
                result.Source = ex.Source;
                result.m_stackTrace = ex.StackTrace;

                m_innerEx = result;
            }
        }

        /// <summary>
        /// Restores every field from serialised values, replacing the constructor's DateTime.Now
        /// with the original timestamp.
        /// </summary>
        internal static SoapableException Create(ClientSideTypes exType, string basicType, string msg, string source, string stackTrace, SoapableException innerEx, DateTime dateTime)
        {
            return new SoapableException(exType)
            {
                m_basicType = basicType,
                m_message = msg,
                Source = source,
                m_stackTrace = stackTrace,
                m_innerEx = innerEx,
                m_dateTime = dateTime,
            };
        }
    }
}
