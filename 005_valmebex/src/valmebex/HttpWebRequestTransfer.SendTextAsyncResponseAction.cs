/*
 * SendTextAsyncResponseAction is the SingleAction callback used by sendTextAsync; it hands each
 * response, together with the HttpWebRequestTransfer it was built with, to the static
 * handleTextResponse.
 */
namespace valmebex
{
	using System.Runtime.CompilerServices;
	using IKVM.Attributes;
	using IKVM.Runtime;
	using java.io;
	using java.lang;
	using File = java.io.File;
	
	public partial class HttpWebRequestTransfer : HttpTransfer
	{
		[SpecialName]
		[Signature("Lfm/SingleAction<Lfm/HttpResponseArgs;>;")]
		[EnclosingMethod(null, "sendTextAsync", "(Lfm.HttpRequestArgs;Lfm.SingleAction;)V")]
		internal partial class SendTextAsyncResponseAction : SingleAction
		{
			[LineNumberTable(271)]
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal SendTextAsyncResponseAction(HttpWebRequestTransfer owner, HttpWebRequestTransfer transfer)
			{
				this.owner = owner;
				this.transfer = transfer;
			}
			
			[LineNumberTable(new byte[]
			{
				159, 74, 130, 111
			})]
			[MethodImpl(MethodImplOptions.NoInlining)]
			public virtual void invoke(HttpResponseArgs responseArgs)
			{
				// Unlike the HttpTransfer response actions, no try/catch wraps this call, so any
				// exception from handleTextResponse propagates to whoever invoked the action.
				HttpWebRequestTransfer.handleTextResponse(transfer, responseArgs);
			}
			
			[LineNumberTable(271)]
			[Modifiers(Modifiers.Public | Modifiers.Bridge | Modifiers.Synthetic)]
			[MethodImpl(MethodImplOptions.NoInlining)]
			public override void invoke(object responseArgs)
			{
				// The object overload casts and forwards here, so invoking through SingleAction
				// lands in the typed method.
				invoke((HttpResponseArgs)responseArgs);
			}
		}
	}
}
