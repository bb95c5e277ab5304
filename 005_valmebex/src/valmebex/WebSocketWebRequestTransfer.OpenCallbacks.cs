/*
 * Four small action classes connect the events raised while opening a WebSocket to static handlers
 * on WebSocketWebRequestTransfer. Each class keeps the transfer it serves as target. When invoked
 * with an event argument, it passes that transfer and the argument to one static method: connect
 * success, connect failure, stream failure or receive. An untyped invoke(object) overload casts
 * its argument and forwards to the typed one, so callers holding only the base SingleAction type
 * reach the same path. Each typed invoke swallows exceptions that map to java.lang.Exception and
 * rethrows the rest.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
namespace valmebex
{
	public partial class WebSocketWebRequestTransfer : WebSocketTransfer
	{
		[Signature("Lfm/SingleAction<Lfm/WebSocketOpenSuccessArgs;>;")]
		[EnclosingMethod(null, "open", "(Ljava.util.HashMap;)V")]
		[SpecialName]
		internal partial class OpenSuccessAction : SingleAction
		{
			[LineNumberTable(new byte[]
			{
				159,
				132,
				130,
				byte.MaxValue,
				5,
				69,
				227,
				61,
				194
			})]
			[MethodImpl(MethodImplOptions.NoInlining)]
			public virtual void invoke(WebSocketOpenSuccessArgs e)
			{
				try
				{
					// The stored target is passed along with the event args, which go through
					// unchanged, so the static handler knows which transfer opened.
					WebSocketWebRequestTransfer.invokeConnectSuccess(this.target, e);
				}
				catch (global::System.Exception ex)
				{
					// MapException returns null when the caught exception does not map to
					// java.lang.Exception, and the bare throw then keeps the original stack. A
					// mapped exception ends here without being reported or logged.
					if (ByteCodeHelper.MapException<global::java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None) == null)
					{
						throw;
					}
				}
			}

			/// <summary>
			/// Both references are stored, but invoke in this class reads only target.
			/// </summary>
			[method: LineNumberTable(37)]
			[method: MethodImpl(MethodImplOptions.NoInlining)]
			internal OpenSuccessAction(WebSocketWebRequestTransfer outer, WebSocketWebRequestTransfer target)
			{
				this.outer = outer;
				this.target = target;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			[Modifiers(Modifiers.Public | Modifiers.Synthetic | Modifiers.Bridge)]
			[LineNumberTable(37)]
			public override void invoke(object x0)
			{
				// The cast throws InvalidCastException for an argument of another type, while a
				// null passes through to the typed overload unchanged.
				this.invoke((WebSocketOpenSuccessArgs)x0);
			}
		}

		[Signature("Lfm/SingleAction<Lfm/WebSocketOpenFailureArgs;>;")]
		[EnclosingMethod(null, "open", "(Ljava.util.HashMap;)V")]
		[SpecialName]
		internal partial class OpenFailureAction : SingleAction
		{
			/// <summary>
			/// Built the same way as OpenSuccessAction; only the static handler called from invoke
			/// differs.
			/// </summary>
			[LineNumberTable(52)]
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal OpenFailureAction(WebSocketWebRequestTransfer outer, WebSocketWebRequestTransfer target)
			{
				this.outer = outer;
				this.target = target;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			[LineNumberTable(new byte[]
			{
				159,
				128,
				98,
				byte.MaxValue,
				5,
				69,
				227,
				61,
				194
			})]
			public virtual void invoke(WebSocketOpenFailureArgs e)
			{
				try
				{
					WebSocketWebRequestTransfer.invokeConnectFailure(this.target, e);
				}
				catch (global::System.Exception ex)
				{
					// As in the success action, only exceptions that map to java.lang.Exception
					// are swallowed here.
					if (ByteCodeHelper.MapException<global::java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None) == null)
					{
						throw;
					}
				}
			}

			[Modifiers(Modifiers.Public | Modifiers.Synthetic | Modifiers.Bridge)]
			[LineNumberTable(52)]
			[MethodImpl(MethodImplOptions.NoInlining)]
			public override void invoke(object x0)
			{
				// Forwards an untyped failure event to the typed overload above.
				this.invoke((WebSocketOpenFailureArgs)x0);
			}
		}

		[SpecialName]
		[Signature("Lfm/SingleAction<Lfm/WebSocketStreamFailureArgs;>;")]
		[EnclosingMethod(null, "open", "(Ljava.util.HashMap;)V")]
		internal partial class StreamFailureAction : SingleAction
		{
			[LineNumberTable(67)]
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal StreamFailureAction(WebSocketWebRequestTransfer outer, WebSocketWebRequestTransfer target)
			{
				this.outer = outer;
				this.target = target;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			[LineNumberTable(new byte[]
			{
				159,
				124,
				66,
				byte.MaxValue,
				5,
				69,
				227,
				61,
				194
			})]
			public virtual void invoke(WebSocketStreamFailureArgs e)
			{
				try
				{
					// Stream failures reported after the connection is open are routed to the same
					// target transfer.
					WebSocketWebRequestTransfer.invokeStreamFailure(this.target, e);
				}
				catch (global::System.Exception ex)
				{
					// A stream-failure handler that throws a mapped exception leaves the caller
					// unaware of it.
					if (ByteCodeHelper.MapException<global::java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None) == null)
					{
						throw;
					}
				}
			}

			[LineNumberTable(67)]
			[Modifiers(Modifiers.Public | Modifiers.Synthetic | Modifiers.Bridge)]
			[MethodImpl(MethodImplOptions.NoInlining)]
			public override void invoke(object x0)
			{
				this.invoke((WebSocketStreamFailureArgs)x0);
			}
		}

		[EnclosingMethod(null, "open", "(Ljava.util.HashMap;)V")]
		[SpecialName]
		[Signature("Lfm/SingleAction<Lfm/WebSocketReceiveArgs;>;")]
		internal partial class ReceiveAction : SingleAction
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			[LineNumberTable(84)]
			internal ReceiveAction(WebSocketWebRequestTransfer outer, WebSocketWebRequestTransfer target)
			{
				this.outer = outer;
				this.target = target;
			}

			[LineNumberTable(new byte[]
			{
				159,
				120,
				98,
				byte.MaxValue,
				5,
				69,
				227,
				61,
				194
			})]
			[MethodImpl(MethodImplOptions.NoInlining)]
			public virtual void invoke(WebSocketReceiveArgs e)
			{
				try
				{
					// Each received message is handed on together with the transfer it belongs to.
					WebSocketWebRequestTransfer.invokeReceive(this.target, e);
				}
				catch (global::System.Exception ex)
				{
					if (ByteCodeHelper.MapException<global::java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None) == null)
					{
						throw;
					}
				}
			}

			[LineNumberTable(84)]
			[Modifiers(Modifiers.Public | Modifiers.Synthetic | Modifiers.Bridge)]
			[MethodImpl(MethodImplOptions.NoInlining)]
			public override void invoke(object x0)
			{
				// A non-null argument of any other type fails the cast before the handler runs.
				this.invoke((WebSocketReceiveArgs)x0);
			}
		}
	}
}
