/*
 * Describes one UDP send request: the bytes to send, the destination address and port, a caller
 * state object, and the three callbacks for success, failure and completion. Only the constructor
 * enforces rules: buffer and ipAddress must be non-null, while port and state are stored as given.
 * The callbacks are not constructor parameters, so they start null and are attached afterwards
 * through their setters.
 */
using IKVM.Attributes;
using System.Runtime.CompilerServices;

namespace valmebex
{
	public partial class UdpSendArgs : Dynamic
	{
		private SingleAction _onSuccess;

		private SingleAction _onFailure;

		private SingleAction _onComplete;

		private byte[] _buffer;

		private string _ipAddress;

		private int _port;

		private object _state;

		[LineNumberTable(new byte[] { 159, 125, 66, 104 })]
		public virtual void setBuffer(byte[] value)
		{
			_buffer = value;
		}

		[LineNumberTable(new byte[] { 159, 124, 162, 104 })]
		public virtual void setIPAddress(string value)
		{
			_ipAddress = value;
		}

		[LineNumberTable(new byte[] { 159, 117, 162, 104 })]
		public virtual void setPort(int value)
		{
			_port = value;
		}

		[LineNumberTable(new byte[] { 159, 115, 130, 104 })]
		public virtual void setState(object value)
		{
			_state = value;
		}

		[LineNumberTable(19)]
		public virtual byte[] getBuffer()
		{
			return _buffer;
		}

		[LineNumberTable(26)]
		public virtual string getIPAddress()
		{
			return _ipAddress;
		}

		[Signature("()Lfm/SingleAction<Lfm/UdpSendCompleteArgs;>;")]
		[LineNumberTable(33)]
		public virtual SingleAction getOnComplete()
		{
			return _onComplete;
		}

		[Signature("()Lfm/SingleAction<Lfm/UdpSendFailureArgs;>;")]
		[LineNumberTable(40)]
		public virtual SingleAction getOnFailure()
		{
			return _onFailure;
		}

		[Signature("()Lfm/SingleAction<Lfm/UdpSendSuccessArgs;>;")]
		[LineNumberTable(47)]
		public virtual SingleAction getOnSuccess()
		{
			return _onSuccess;
		}

		[LineNumberTable(54)]
		public virtual int getPort()
		{
			return _port;
		}

		[LineNumberTable(61)]
		public virtual object getState()
		{
			return _state;
		}

		[Signature("(Lfm/SingleAction<Lfm/UdpSendCompleteArgs;>;)V")]
		[LineNumberTable(new byte[] { 159, 122, 130, 104 })]
		public virtual void setOnComplete(SingleAction value)
		{
			_onComplete = value;
		}

		[Signature("(Lfm/SingleAction<Lfm/UdpSendFailureArgs;>;)V")]
		[LineNumberTable(new byte[] { 159, 120, 98, 104 })]
		public virtual void setOnFailure(SingleAction value)
		{
			_onFailure = value;
		}

		[Signature("(Lfm/SingleAction<Lfm/UdpSendSuccessArgs;>;)V")]
		[LineNumberTable(new byte[] { 159, 118, 66, 104 })]
		public virtual void setOnSuccess(SingleAction value)
		{
			_onSuccess = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159, 112, 98, 105, 100, 145, 100, 145, 104, 104,
			104, 107
		})]
		[Throws(new string[] { "java.lang.Exception" })]
		public UdpSendArgs(byte[] buffer, string ipAddress, int port, object state)
		{
			if (buffer == null)
			{
				string text = "buffer cannot be null.";
				throw new java.lang.Exception(text);
			}
			if (ipAddress == null)
			{
				string text = "ipAddress cannot be null.";
				throw new java.lang.Exception(text);
			}
			// Fields are assigned only after both checks pass, but the setters themselves accept
			// null, so a later setBuffer or setIPAddress call can still store null. The setters
			// are virtual, so subclass overrides run here before the subclass constructor body.
			setBuffer(buffer);
			setIPAddress(ipAddress);
			setPort(port);
			setState(state);
		}
	}
}
