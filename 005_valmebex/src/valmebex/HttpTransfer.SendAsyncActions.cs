/*
 * Two nested SingleAction callbacks used by sendAsync each keep an owning HttpTransfer and a
 * target transfer, and on a response pass the transfer and the response to the static
 * HttpTransfer.handleResponse. Each also has an object overload that casts its argument to
 * HttpResponseArgs and calls the typed invoke, so a call through the SingleAction base reaches the
 * same path.
 */
namespace valmebex
{
	using System;
	using System.Runtime.CompilerServices;
	using IKVM.Attributes;
	using IKVM.Runtime;
	using java.io;
	using java.lang;
	using System = global::System;
	
	public abstract partial class HttpTransfer : java.lang.Object
	{
		[SpecialName]
		[Signature("Lfm/SingleAction<Lfm/HttpResponseArgs;>;")]
		[EnclosingMethod(null, "sendAsync", "(Lfm.HttpRequestArgs;Lfm.SingleAction;)V")]
		internal partial class SendAsyncResponseAction : SingleAction
		{
			
			[LineNumberTable(new byte[]
			{
				159, 97, 130, 255, 5,
				69, 227, 61, 194
			})]
			[MethodImpl(MethodImplOptions.NoInlining)]
			public virtual void invoke(HttpResponseArgs responseArgs)
			{
				// An exception from handleResponse that maps to java.lang.Exception is caught and
				// dropped here, so the caller of invoke never sees it.
				try
				{
					HttpTransfer.handleResponse(transfer, responseArgs);
				}
				catch (System.Exception ex)
				{
					// MapException gives null when the exception does not map to
					// java.lang.Exception, and only that case is rethrown, keeping its original
					// stack.
					if (ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None) == null)
					{
						throw;
					}
				}
			}
			
			[LineNumberTable(177)]
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal SendAsyncResponseAction(HttpTransfer owner, HttpTransfer transfer)
			{
				// owner is stored, but the invoke shown here reads only transfer.
				this.owner = owner;
				this.transfer = transfer;
			}
			
			[Modifiers(Modifiers.Public | Modifiers.Bridge | Modifiers.Synthetic)]
			[LineNumberTable(177)]
			[MethodImpl(MethodImplOptions.NoInlining)]
			public override void invoke(object responseArgs)
			{
				// An argument that is not an HttpResponseArgs makes this cast throw
				// InvalidCastException; null passes through to the typed invoke.
				invoke((HttpResponseArgs)responseArgs);
			}
		}
		
		[SpecialName]
		[Signature("Lfm/SingleAction<Lfm/HttpResponseArgs;>;")]
		[EnclosingMethod(null, "sendAsync", "(Lfm.HttpRequestArgs;Lfm.SingleAction;)V")]
		internal partial class SendAsyncSecondResponseAction : SingleAction
		{
			[LineNumberTable(193)]
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal SendAsyncSecondResponseAction(HttpTransfer owner, HttpTransfer transfer)
			{
				this.owner = owner;
				this.transfer = transfer;
			}
			
			[LineNumberTable(new byte[]
			{
				159, 93, 130, 255, 5,
				69, 227, 61, 194
			})]
			[MethodImpl(MethodImplOptions.NoInlining)]
			public virtual void invoke(HttpResponseArgs responseArgs)
			{
				// Same handling as the first action: Java exceptions from handleResponse are
				// swallowed and all others are rethrown.
				try
				{
					HttpTransfer.handleResponse(transfer, responseArgs);
				}
				catch (System.Exception ex)
				{
					if (ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None) == null)
					{
						throw;
					}
				}
			}
			
			[LineNumberTable(193)]
			[Modifiers(Modifiers.Public | Modifiers.Bridge | Modifiers.Synthetic)]
			[MethodImpl(MethodImplOptions.NoInlining)]
			public override void invoke(object responseArgs)
			{
				invoke((HttpResponseArgs)responseArgs);
			}
		}
	}
}
