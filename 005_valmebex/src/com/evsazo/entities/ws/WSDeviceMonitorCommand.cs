/*
 * Holds a props map on a WSBrowserToDevicePayload, together with the inherited deviceID. The map
 * is created empty when the object is built.
 */
using java.lang;
using IKVM.Attributes;
using java.util;
using System.Runtime.CompilerServices;
using System.Security.Permissions;

namespace com.evsazo.entities.ws
{
	public class WSDeviceMonitorCommand : WSBrowserToDevicePayload
	{
		internal HashMap props;

		[LineNumberTable(new byte[] { 159, 141, 130, 169, 12 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public WSDeviceMonitorCommand()
		{
			// Ensures getProps never returns null on a new instance, so callers can add entries
			// right away.
			props = new HashMap();
		}

		[LineNumberTable(12)]
		public virtual HashMap getProps()
		{
			return props;
		}

		[LineNumberTable(new byte[] { 159, 138, 66, 104 })]
		public virtual void setProps(HashMap props)
		{
			this.props = props;
		}
	}
}
