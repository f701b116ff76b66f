/*
 * Defines a serializable exception whose three static Create overloads build the message from
 * string-table entries and set one private flag each, exposed through read-only properties.
 * Exceptions built with the public constructors directly leave all three flags false.
 */
using System;
using System.Text;

namespace Trading.DataParsing
{
	[Serializable()]
	[System.Diagnostics.DebuggerStepThrough]
	public class AppException : Exception
	{
		/// <summary>
		/// Set only by Create(string) and read through IsPlainMessage.
		/// </summary>
		private bool _isForFunction;
		/// <summary>
		/// Set only by Create(string, string) and read through IsDetailed.
		/// </summary>
		private bool _isForObject;
		/// <summary>
		/// Set only by Create(Exception) and read through IsWrapped.
		/// </summary>
		private bool _isAdmin;

		#region "Constructors"
		public AppException()
		{
		}

		public AppException(string message) : base(message)
		{
		}

		public AppException(string message, Exception inner) : base(message, inner)
		{
		}

		//This constructor is needed for serialization.
		protected AppException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
		}
		#endregion

		#region "Properties"
		public bool IsPlainMessage
		{
			get { return this._isForFunction; }
		}

		public bool IsDetailed
		{
			get { return this._isForObject; }
		}

		public bool IsWrapped
		{
			get { return this._isAdmin; }
		}
		#endregion

		#region "Helper Functions"
		public static AppException Create(string functionCode)
		{
			string message = string.Format(Text.StringTable.GetString575(), functionCode);
			AppException exception = new AppException(message);
			exception._isForFunction = true;
			return exception;
		}

		public static AppException Create(string code, string name)
		{
			// Builds two lines: a table string, then the code substituted into its own format.
			System.Text.StringBuilder sbMessage = new System.Text.StringBuilder();
			sbMessage.AppendLine(Text.StringTable.GetString576());
			sbMessage.AppendFormat(Text.StringTable.GetString577(), code);
			sbMessage.AppendLine();
			// No line break follows, so the name's format ends the message.
			sbMessage.AppendFormat(Text.StringTable.GetString578(), name);

			string message = sbMessage.ToString();

			AppException exception = new AppException(message);
			exception._isForObject = true;
			return exception;
		}

		public static AppException Create(Exception innerException)
		{
			// The caught exception becomes InnerException, and the message is a fixed table
			// string.
			AppException exception = new AppException(Text.StringTable.GetString579(), innerException);
			exception._isAdmin = true;
			return exception;
		}
		#endregion
	}
}
