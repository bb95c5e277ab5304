/*
 * Defines the header element type codes that serialization and parsing compare against: 1 for
 * time-to-live, 2 for delivery attempts and 3 for connection ID, with any other code handled as an
 * unknown element.
 */
using System;
using IKVM.Attributes;

namespace valmebex.mitavik
{
	internal class DatamessageheaderType : java.lang.Object
	{
		[LineNumberTable(13)]
		public static byte getDeliveryAttempts()
		{
			return 2;
		}
		
		[LineNumberTable(9)]
		public static byte getConnectionId()
		{
			return 3;
		}
		
		[LineNumberTable(17)]
		public static byte getTimeToLive()
		{
			return 1;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159,
			141,
			98,
			105
		})]
		public DatamessageheaderType()
		{
		}
	}
}
