using System;
using System.Runtime.Serialization;
using com.evsazo.entities;
namespace com.evsazo.agent.commons.exceptions
{
	/// <summary>
	/// Indicates that there was a network error on the REST call.
	/// </summary>
	[Serializable]
	public class MDMNetworkException : java.lang.Exception
	{

		/// <summary>
		/// Metadata of the failed response as passed by the thrower; nothing here checks it, so it
		/// may be null.
		/// </summary>
		public ResponseMetaData responseMetaData;

		/// <summary>
		/// Every public constructor takes the metadata, so callers must pass it explicitly even
		/// when there is no response.
		/// </summary>
		public MDMNetworkException(ResponseMetaData responseMetaData) : base()
		{
			this.responseMetaData = responseMetaData;
		}

		public MDMNetworkException(string message, ResponseMetaData responseMetaData) : base(message)
		{
			this.responseMetaData = responseMetaData;
		}

		public MDMNetworkException(string message, Exception cause, ResponseMetaData responseMetaData) : base(message, cause)
		{
			this.responseMetaData = responseMetaData;
		}

		public MDMNetworkException(Exception cause, ResponseMetaData responseMetaData) : base(cause)
		{
			this.responseMetaData = responseMetaData;
		}

		/// <summary>
		/// Required for .NET deserialization of this [Serializable] type.
		/// </summary>
		protected MDMNetworkException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
