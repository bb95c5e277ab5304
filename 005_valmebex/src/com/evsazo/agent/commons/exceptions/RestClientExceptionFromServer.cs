using System;
using System.Runtime.Serialization;
namespace com.evsazo.agent.commons.exceptions
{
	/// <summary>
	/// Carries the server's error text both as the exception message and in its own field; the
	/// setter changes the field only.
	/// </summary>
	[Serializable]
	public class RestClientExceptionFromServer : java.lang.Exception
	{

		private string _exceptionFromServer;

		public RestClientExceptionFromServer() : base()
		{
			// Starts as "" so the getter does not return null after this constructor.
			_exceptionFromServer = "";
		}

		public RestClientExceptionFromServer(string exceptionFromServer) : base(exceptionFromServer)
		{
			_exceptionFromServer = "";
			_exceptionFromServer = exceptionFromServer;
		}

		/// <summary>
		/// Changes only the field; the exception message keeps the text given at construction.
		/// </summary>
		public virtual void set_exceptionFromServer(string _exceptionFromServer)
		{
			this._exceptionFromServer = _exceptionFromServer;
		}

		public virtual string get_exceptionFromServer()
		{
			return this._exceptionFromServer;
		}

		/// <summary>
		/// Required for .NET deserialization of this [Serializable] type.
		/// </summary>
		protected RestClientExceptionFromServer(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
