/*
 * Argument type for the receive-success callback, carrying the received bytes, a discarded packet
 * count, and the remote address and port on top of UdpOutputArgs. Every field starts at its
 * default (null or 0) and is filled only through the setters, which store values without checks.
 */
using IKVM.Attributes;
using System.Runtime.CompilerServices;

namespace valmebex
{
	public class UdpReceiveSuccessArgs : UdpOutputArgs
	{
		private byte[] _buffer;

		private int _discardedPacketCount;

		private string _remoteIPAddress;

		private int _remotePort;

		[LineNumberTable(16)]
		public virtual byte[] getBuffer()
		{
			return _buffer;
		}

		[LineNumberTable(24)]
		public virtual int getDiscardedPacketCount()
		{
			return _discardedPacketCount;
		}

		[LineNumberTable(31)]
		public virtual string getRemoteIPAddress()
		{
			return _remoteIPAddress;
		}

		[LineNumberTable(38)]
		public virtual int getRemotePort()
		{
			return _remotePort;
		}

		[LineNumberTable(new byte[] { 159, 131, 98, 104 })]
		public virtual void setBuffer(byte[] value)
		{
			_buffer = value;
		}

		[LineNumberTable(new byte[] { 159, 129, 98, 104 })]
		public virtual void setDiscardedPacketCount(int value)
		{
			_discardedPacketCount = value;
		}

		[LineNumberTable(new byte[] { 159, 127, 66, 104 })]
		public virtual void setRemoteIPAddress(string value)
		{
			_remoteIPAddress = value;
		}

		[LineNumberTable(new byte[] { 159, 126, 162, 104 })]
		public virtual void setRemotePort(int value)
		{
			_remotePort = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 159, 125, 162, 105 })]
		public UdpReceiveSuccessArgs()
		{
		}
	}
}
