using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace App.Security
{
    /// <summary>
    /// Callers branch on IsTransient, IsRetryable or IsFatal to decide how to react. An instance
    /// with none of them set gives no hint either way.
    /// </summary>
    [Serializable]
    public class FaultException : Exception
    {
        /// <summary>
        /// Only the Create factories below set these flags, and each sets exactly one, so at most
        /// one is true. Every public constructor leaves all three false.
        /// </summary>
        private Boolean isTransient;
        private Boolean isRetryable;
        private Boolean isFatal;

        /// <summary>
        /// General exception
        /// </summary>
        public FaultException() : base() { }
        /// <summary>
        /// Exception with userMessage
        /// </summary>
        /// <param name="userMessage">user message</param>
        public FaultException(String userMessage) : base(userMessage) { }
        /// <summary>
        /// Exception with userMessage and technicalMessage
        /// </summary>
        /// <param name="userMessage">user message</param>
        /// <param name="exceptionInstance">technical messsage</param>
        public FaultException(String userMessage, Exception exceptionInstance) : base(userMessage, exceptionInstance) { }
        /// <summary>
        /// deserialization - deserialize class
        /// </summary>
        /// <param name="serializationInfo">The System.Runtime.Serialization.SerializationInfo that stores the serialized object data.</param>
        /// <param name="streamingContext">The System.Runtime.Serialization.StreamingContext structure that contains contextual information about the source or destination.</param>
        protected FaultException(SerializationInfo serializationInfo, StreamingContext streamingContext) :  base(serializationInfo, streamingContext)
        {
            foreach (SerializationEntry entry in serializationInfo)
            {
                if (entry.Name == "FaultException.IsTransient") this.isTransient = Convert.ToBoolean(entry.Value);
                else if (entry.Name == "FaultException.IsRetryable") this.isRetryable = Convert.ToBoolean(entry.Value);
                else if (entry.Name == "FaultException.IsFatal") this.isFatal = Convert.ToBoolean(entry.Value);
            }
        }
        /// <summary>
        /// serialization - stores the flags along with the base exception data
        /// </summary>
        /// <param name="info">The System.Runtime.Serialization.SerializationInfo that holds the serialized object data.</param>
        /// <param name="context">The System.Runtime.Serialization.StreamingContext that contains contextual information about the source or destination.</param>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("FaultException.IsTransient", this.isTransient);
            info.AddValue("FaultException.IsRetryable", this.isRetryable);
            info.AddValue("FaultException.IsFatal", this.isFatal);
        }

        /// <summary>
        /// true when the fault is transient
        /// </summary>
        public Boolean IsTransient
        {
            // There is no setter, and no member changes a flag once the factory has returned it.
            get { return this.isTransient; }
        }
        /// <summary>
        /// true when the failed operation may be retried
        /// </summary>
        public Boolean IsRetryable
        {
            get { return this.isRetryable; }
        }
        /// <summary>
        /// true when the fault is fatal
        /// </summary>
        public Boolean IsFatal
        {
            get { return this.isFatal; }
        }
        /// <summary>
        /// creates a new FaultException marked as transient
        /// </summary>
        /// <param name="userMessage">user message</param>
        /// <returns>FaultException exception</returns>
        public static FaultException CreateTransient(String userMessage)
        {
            // This goes through the message-only constructor, so a fault from a factory never
            // carries an inner exception.
            FaultException exception = new FaultException(userMessage);
            exception.isTransient = true;
            return exception;
        }
        /// <summary>
        /// creates a new FaultException marked as retryable
        /// </summary>
        /// <param name="userMessage">user message</param>
        /// <returns>FaultException exception</returns>
        public static FaultException CreateRetryable(String userMessage)
        {
            FaultException exception = new FaultException(userMessage);
            exception.isRetryable = true;
            return exception;
        }
        /// <summary>
        /// creates a new FaultException marked as fatal
        /// </summary>
        /// <param name="userMessage">user message</param>
        /// <returns>FaultException exception</returns>
        public static FaultException CreateFatal(String userMessage)
        {
            FaultException exception = new FaultException(userMessage);
            exception.isFatal = true;
            return exception;
        }
    }
}
