/*
 * Abstract WSPayload subtype with no members. Device-sent payloads such as the auth payload derive
 * from it.
 */
using java.lang;
using IKVM.Attributes;
using System.Runtime.CompilerServices;

namespace com.evsazo.entities.ws
{
	public abstract class WSDevicePayload : WSPayload
	{
		[LineNumberTable(9)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public WSDevicePayload()
		{
		}
	}
}
