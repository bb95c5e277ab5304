/*
 * Argument type for the send-failure callback. It has the same buffer, address and port fields as
 * the success and complete types, plus the exception that describes the failure. Fields start at
 * null or 0, and the setters store whatever they receive, including null.
 */
using IKVM.Attributes;
using System.Runtime.CompilerServices;

namespace valmebex
{
	public class UdpSendFailureArgs : UdpOutputArgs
	{
		private byte[] _buffer;

		private java.lang.Exception _exception;

		private string _ipAddress;

		private int _port;

		[LineNumberTable(16)]
		public virtual byte[] getBuffer()
		{
			return _buffer;
		}

		[LineNumberTable(23)]
		public virtual java.lang.Exception getException()
		{
			return _exception;
		}

		[LineNumberTable(30)]
		public virtual string getIPAddress()
		{
			return _ipAddress;
		}

		[LineNumberTable(37)]
		public virtual int getPort()
		{
			return _port;
		}

		[LineNumberTable(new byte[] { 159, 131, 66, 104 })]
		public virtual void setBuffer(byte[] value)
		{
			_buffer = value;
		}

		/// <summary>
		/// Typed as java.lang.Exception, the same exception type that the UdpSendArgs constructor
		/// throws for null arguments.
		/// </summary>
		[LineNumberTable(new byte[] { 159, 130, 162, 104 })]
		public virtual void setException(java.lang.Exception value)
		{
			_exception = value;
		}

		[LineNumberTable(new byte[] { 159, 128, 130, 104 })]
		public virtual void setIPAddress(string value)
		{
			_ipAddress = value;
		}

		[LineNumberTable(new byte[] { 159, 126, 98, 104 })]
		public virtual void setPort(int value)
		{
			_port = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 159, 125, 98, 105 })]
		public UdpSendFailureArgs()
		{
		}
	}
}
