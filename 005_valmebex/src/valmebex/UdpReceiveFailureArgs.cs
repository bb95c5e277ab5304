/*
 * Argument type for the receive-failure callback, adding one exception field to UdpOutputArgs. The
 * default constructor leaves the exception null until setException is called, and that setter also
 * accepts null.
 */
using IKVM.Attributes;
using System.Runtime.CompilerServices;

namespace valmebex
{
	public class UdpReceiveFailureArgs : UdpOutputArgs
	{
		private java.lang.Exception _exception;

		[LineNumberTable(13)]
		public virtual java.lang.Exception getException()
		{
			return _exception;
		}

		[LineNumberTable(new byte[] { 159, 137, 66, 104 })]
		public virtual void setException(java.lang.Exception value)
		{
			_exception = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 159, 136, 66, 105 })]
		public UdpReceiveFailureArgs()
		{
		}
	}
}
