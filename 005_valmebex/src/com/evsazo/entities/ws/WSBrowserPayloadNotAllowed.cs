/*
 * A WSBrowserPayload with no fields of its own, so only its type carries meaning.
 */
using java.lang;
using IKVM.Attributes;
using System.Runtime.CompilerServices;

namespace com.evsazo.entities.ws
{
	public class WSBrowserPayloadNotAllowed : WSBrowserPayload
	{
		[LineNumberTable(new byte[] { 159, 141, 162, 105 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public WSBrowserPayloadNotAllowed()
		{
		}
	}
}
