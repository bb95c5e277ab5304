/*
 * Records which request failed and why, as two strings on a WSBrowserPayload. Both can be given to
 * the constructor or set later. The getters return whatever was last stored.
 */
using java.lang;
using IKVM.Attributes;
using System.Runtime.CompilerServices;

namespace com.evsazo.entities.ws
{
	public class WSBrowserPayloadRequestFailed : WSBrowserPayload
	{
		/// <summary>
		/// Internal fields, so code in the same assembly can set request and failReason without the
		/// setters.
		/// </summary>
		internal string request;

		internal string failReason;

		/// <summary>
		/// Calls the parameterless constructor first, then stores both strings as given. Null or
		/// empty reasons are accepted.
		/// </summary>
		[LineNumberTable(new byte[] { 159, 140, 130, 105, 104, 104 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public WSBrowserPayloadRequestFailed(string request, string failReason)
			: this()
		{
			this.request = request;
			this.failReason = failReason;
		}

		[LineNumberTable(16)]
		public virtual string getRequest()
		{
			return request;
		}

		[LineNumberTable(new byte[] { 159, 137, 66, 104 })]
		public virtual void setRequest(string request)
		{
			this.request = request;
		}

		[LineNumberTable(24)]
		public virtual string getFailReason()
		{
			return failReason;
		}

		[LineNumberTable(new byte[] { 159, 135, 66, 104 })]
		public virtual void setFailReason(string failReason)
		{
			this.failReason = failReason;
		}

		[LineNumberTable(new byte[] { 159, 135, 162, 169 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public WSBrowserPayloadRequestFailed()
		{
		}
	}
}
