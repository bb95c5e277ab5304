using System;
using System.Linq;
using System.Runtime.Serialization;
namespace com.evsazo.agent.commons.exceptions
{
	/// <summary>
	/// Indicates error in the query (or response from server).
	/// Ideally none of these exceptions should appear because we are using well defined REST calls done in java
	/// we should not see any of these exceptions but just in case any of these exceptions are seen they
	/// will indicate a non recoverable error, calling code should catch this error and not try again
	///
	/// i.e. these are considered permament failures which do not make sense to try again, for instance ClientProtocolException
	/// </summary>
	[Serializable]
	public class MDMCommandFailedException : java.lang.Exception
	{

		/// <summary>
		/// Java serialization version; keep it stable while the serialized form is unchanged.
		/// </summary>
		private const long serialVersionUID = 1L;

		public MDMCommandFailedException() : base()
		{
		}

		/// <summary>
		/// Keeps the underlying cause attached. Per the class comment, callers treat any instance
		/// as permanent and do not retry.
		/// </summary>
		public MDMCommandFailedException(string detailMessage, Exception throwable) : base(detailMessage, throwable)
		{
		}

		public MDMCommandFailedException(string detailMessage) : base(detailMessage)
		{
		}

		public MDMCommandFailedException(Exception throwable) : base(throwable)
		{
		}

		/// <summary>
		/// Required for .NET deserialization of this [Serializable] type.
		/// </summary>
		protected MDMCommandFailedException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
