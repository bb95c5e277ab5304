/*
 * Hands out HttpTransfer instances through a replaceable static creator function. The default
 * creator builds an HttpWebRequestTransfer, and that default is also used when a creator returns
 * null.
 */
using IKVM.Attributes;
using IKVM.Runtime;
using java.lang;

namespace valmebex
{
	public partial class HttpTransferFactory : Object
	{
		/// <summary>
		/// Shared by all callers; replacing it changes what every later getHttpTransfer returns.
		/// </summary>
		private static EmptyFunction _createHttpTransfer;

		internal static HttpTransfer defaultCreateHttpTransfer()
		{
			return new HttpWebRequestTransfer();
		}

		public static EmptyFunction getCreateHttpTransfer()
		{
			return _createHttpTransfer;
		}

		public static void setCreateHttpTransfer(EmptyFunction value)
		{
			_createHttpTransfer = value;
		}

		public static HttpTransfer getHttpTransfer()
		{
			if (getCreateHttpTransfer() == null)
			{
				// Installed lazily on first use when no creator was set.
				setCreateHttpTransfer(new DefaultCreateHttpTransferFunction());
			}

			// A creator returning something other than an HttpTransfer fails at this cast.
			HttpTransfer xmlHttpTransfer = (HttpTransfer) getCreateHttpTransfer().invoke();
			if (xmlHttpTransfer == null)
				xmlHttpTransfer = defaultCreateHttpTransfer();
			return xmlHttpTransfer;
		}

		public HttpTransferFactory()
		{
		}

		private sealed class DefaultCreateHttpTransferFunction : EmptyFunction
		{
			public override object invoke()
			{
				return defaultCreateHttpTransfer();
			}
		}
	}
}
