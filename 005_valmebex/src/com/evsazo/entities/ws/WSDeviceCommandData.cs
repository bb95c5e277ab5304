/*
 * Pairs a CommandData object with a props map on a WSBrowserToDevicePayload, so the target
 * deviceID is inherited. The map is created empty in the constructor, while commandData starts
 * null until setCommandData is called.
 */
using com.evsazo.entities.commands;
using java.lang;
using IKVM.Attributes;
using java.util;
using System.Runtime.CompilerServices;

namespace com.evsazo.entities.ws
{
	public class WSDeviceCommandData : WSBrowserToDevicePayload
	{
		internal HashMap props;

		internal CommandData commandData;

		/// <summary>
		/// Creates props up front so getProps returns a usable empty map instead of null. Only a
		/// later setProps(null) can make it null again.
		/// </summary>
		[LineNumberTable(new byte[] { 159, 140, 66, 169, 12 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public WSDeviceCommandData()
		{
			props = new HashMap();
		}

		[LineNumberTable(15)]
		public virtual CommandData getCommandData()
		{
			return commandData;
		}

		[LineNumberTable(new byte[] { 159, 138, 162, 104 })]
		public virtual void setCommandData(CommandData commandData)
		{
			this.commandData = commandData;
		}

		[LineNumberTable(23)]
		public virtual HashMap getProps()
		{
			return props;
		}

		/// <summary>
		/// Replaces the map rather than merging into it. Entries placed in the old map are no
		/// longer reachable through this payload.
		/// </summary>
		[LineNumberTable(new byte[] { 159, 136, 162, 104 })]
		public virtual void setProps(HashMap props)
		{
			this.props = props;
		}
	}
}
