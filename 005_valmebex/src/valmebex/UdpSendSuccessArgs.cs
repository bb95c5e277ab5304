/*
 * Argument type for the send-success callback, with the same buffer, destination address and port
 * fields as UdpSendCompleteArgs but no exception. Each field keeps its default (null, null, 0)
 * until its setter runs, and setBuffer keeps the given array reference instead of copying it.
 */
using IKVM.Attributes;
using System.Runtime.CompilerServices;

namespace valmebex
{
	public class UdpSendSuccessArgs : UdpOutputArgs
	{
		private byte[] _buffer;

		private string _ipAddress;

		private int _port;

		[LineNumberTable(15)]
		public virtual byte[] getBuffer()
		{
			return _buffer;
		}

		[LineNumberTable(22)]
		public virtual string getIPAddress()
		{
			return _ipAddress;
		}

		[LineNumberTable(29)]
		public virtual int getPort()
		{
			return _port;
		}

		[LineNumberTable(new byte[] { 159, 133, 66, 104 })]
		public virtual void setBuffer(byte[] value)
		{
			_buffer = value;
		}

		[LineNumberTable(new byte[] { 159, 132, 162, 104 })]
		public virtual void setIPAddress(string value)
		{
			_ipAddress = value;
		}

		[LineNumberTable(new byte[] { 159, 130, 130, 104 })]
		public virtual void setPort(int value)
		{
			_port = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 159, 129, 130, 105 })]
		public UdpSendSuccessArgs()
		{
		}
	}
}
