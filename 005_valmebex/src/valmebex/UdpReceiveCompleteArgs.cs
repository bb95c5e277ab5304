/*
 * Empty argument type for the receive-complete callback that adds nothing to UdpOutputArgs.
 */
using IKVM.Attributes;
using System.Runtime.CompilerServices;

namespace valmebex
{
	public class UdpReceiveCompleteArgs : UdpOutputArgs
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 159, 140, 66, 105 })]
		public UdpReceiveCompleteArgs()
		{
		}
	}
}
