/*
 * Abstract base for the browser payload classes; it adds no state or behavior to WSPayload.
 */
namespace com.evsazo.entities.ws
{
	public abstract class WSBrowserPayload : global::com.evsazo.entities.ws.WSPayload
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining), global::IKVM.Attributes.LineNumberTable(9)]
		public WSBrowserPayload()
		{
		}
	}
}
