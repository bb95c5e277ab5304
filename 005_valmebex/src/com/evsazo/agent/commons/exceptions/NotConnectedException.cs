using System;
using System.Runtime.Serialization;
namespace com.evsazo.agent.commons.exceptions
{
	/// <summary>
	/// Indicates that the web service is reachable but the login is not accepted.
	/// </summary>
	[Serializable]
	public class NotConnectedException : java.lang.Exception
	{

		/// <summary>
		/// Java serialization version; keep it stable while the serialized form is unchanged.
		/// </summary>
		private const long serialVersionUID = 1L;

		/// <summary>
		/// Per the class comment, this signals a reachable service that rejects the login, unlike
		/// MDMNetworkException for network errors.
		/// </summary>
		public NotConnectedException() : base()
		{
		}

		public NotConnectedException(string message) : base(message)
		{
		}

		public NotConnectedException(string message, Exception cause) : base(message, cause)
		{
		}

		public NotConnectedException(Exception cause) : base(cause)
		{
		}

		/// <summary>
		/// Required for .NET deserialization of this [Serializable] type.
		/// </summary>
		protected NotConnectedException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
