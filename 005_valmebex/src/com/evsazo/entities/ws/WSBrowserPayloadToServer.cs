/*
 * Carries a single HashMap of props on a WSBrowserPayload. The map starts null, and the setter
 * keeps the caller's map by reference.
 */
using java.lang;
using IKVM.Attributes;
using java.util;
using System.Runtime.CompilerServices;

namespace com.evsazo.entities.ws
{
	public class WSBrowserPayloadToServer : WSBrowserPayload
	{
		internal HashMap props;

		[LineNumberTable(9)]
		public virtual HashMap getProps()
		{
			return props;
		}

		[LineNumberTable(new byte[] { 159, 139, 98, 104 })]
		public virtual void setProps(HashMap props)
		{
			this.props = props;
		}

		[LineNumberTable(new byte[] { 159, 138, 66, 105 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public WSBrowserPayloadToServer()
		{
		}
	}
}
