/*
 * Abstract base that keeps a socket and an opaque state object for each of the connect, receive
 * and send Complete, Failure and Success classes. Subclasses add their own fields and inherit
 * these accessors unchanged.
 */
using IKVM.Attributes;
using IKVM.Runtime;
using System.Runtime.CompilerServices;
using java.lang;

namespace valmebex
{
	public abstract class TcpOutputArgs : Dynamic
	{
		[LineNumberTable(14)]
		public virtual TcpSocket getSocket()
		{
			return this._socket;
		}

		[LineNumberTable(21)]
		public virtual object getState()
		{
			return this._state;
		}

		[LineNumberTable(new byte[]
		{
			159,
			135,
			66,
			104
		})]
		public virtual void setSocket(TcpSocket value)
		{
			this._socket = value;
		}

		[LineNumberTable(new byte[]
		{
			159,
			134,
			162,
			104
		})]
		public virtual void setState(object value)
		{
			this._state = value;
		}

		/// <summary>
		/// Protected internal and on an abstract class, so only subclass constructors create
		/// instances.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			159,
			133,
			162,
			105
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal TcpOutputArgs() : base()
		{
		}

		private TcpSocket _socket;

		/// <summary>
		/// Any object, null included, is stored and returned without being inspected.
		/// </summary>
		private object _state;
	}
}
