/*
 * An abstract base class for HTTP transports. Subclasses supply synchronous and asynchronous
 * binary and text sending, plus shutdown. The send and sendAsync methods wrap those calls and
 * choose the binary path whenever the request has binary content; otherwise they use the text
 * path. Around each request they raise global start and finish hooks, kept as static listener
 * lists; a dispatcher for each list is created on the first add and cleared when that list
 * empties. A .NET exception thrown while sending that maps to java.lang.Exception becomes a
 * response carrying it instead of propagating. Static helpers append escaped query parameters and
 * replace "*" in URLs with a random character from a configurable set.
 */
using System;
using IKVM.Attributes;
using IKVM.Runtime;

namespace valmebex.mitavik
{
	public abstract class HttpTransfer : java.lang.Object
	{
		/// <summary>
		/// Static, so finish listeners are shared by every transfer instance; SendFinishDispatcher
		/// reads it through getOnSendFinishList.
		/// </summary>
		[Signature("Ljava/util/List<Lfm/mitavik/IAction1<Lfm/mitavik/HttpSendFinishArgs;>;>;")]
		private static java.util.List __onSendFinish = new java.util.ArrayList();
		[Signature("Ljava/util/List<Lfm/mitavik/IAction1<Lfm/mitavik/HttpSendStartArgs;>;>;")]
		private static java.util.List __onSendStart = new java.util.ArrayList();

		/// <summary>
		/// Pool that getRandomWildcardCharacter draws from; the static constructor fills it, and
		/// setWildcardCharacters can replace it for all instances.
		/// </summary>
		private static string __wildcardCharacters;

		/// <summary>
		/// Non-null exactly while __onSendFinish has entries, so raiseOnSendFinish can skip
		/// building args when nobody listens.
		/// </summary>
		[Signature("Lfm/mitavik/IAction1<Lfm/mitavik/HttpSendFinishArgs;>;")]
		private static IAction1 _onSendFinish = null;
		[Signature("Lfm/mitavik/IAction1<Lfm/mitavik/HttpSendStartArgs;>;")]
		private static IAction1 _onSendStart = null;

		/// <summary>
		/// send calls sendBinary when the request's getBinaryContent() is non-null, and sendText
		/// otherwise.
		/// </summary>
		public abstract HttpResponseArgs sendBinary(HttpRequestArgs hra);
		public abstract HttpResponseArgs sendText(HttpRequestArgs hra);

		/// <summary>
		/// The IAction1 passed in by sendAsync is a response handler that raises the finish hooks
		/// before calling the caller's callback.
		/// </summary>
		[Signature("(Lfm/mitavik/HttpRequestArgs;Lfm/mitavik/IAction1<Lfm/mitavik/HttpResponseArgs;>;)V")]
		public abstract void sendBinaryAsync(HttpRequestArgs hra, IAction1 ia);
		[Signature("(Lfm/mitavik/HttpRequestArgs;Lfm/mitavik/IAction1<Lfm/mitavik/HttpResponseArgs;>;)V")]
		public abstract void sendTextAsync(HttpRequestArgs hra, IAction1 ia);

		public abstract void shutdown();

		/// <summary>
		/// Raises the start hooks, then hands off to the binary or text async send with a wrapping
		/// handler. If the hand-off itself throws a mappable exception, the callback is invoked
		/// directly with an error response, without passing through the finish hooks.
		/// </summary>
		[Signature("(Lfm/mitavik/HttpRequestArgs;Lfm/mitavik/IAction1<Lfm/mitavik/HttpResponseArgs;>;)V")]
		public virtual void sendAsync(HttpRequestArgs requestArgs, IAction1 callback)
		{
			this.startRequest(requestArgs);
			try
			{
				if (requestArgs.getBinaryContent() != null)
				{
					this.sendBinaryAsync(requestArgs, new BinaryResponseHandler(this, callback));
				}
				else
				{
					this.sendTextAsync(requestArgs, new TextResponseHandler(this, callback));
				}
			}
			catch (global::System.Exception ex)
			{
				// MapException gives the java.lang.Exception form of the .NET exception; null
				// means it does not map to one, so the original is rethrown unchanged.
				java.lang.Exception mapped = ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
				if (mapped == null)
				{
					throw;
				}
				// The error response is built from the request, so the callback still sees which
				// request failed.
				HttpResponseArgs responseArgs = new HttpResponseArgs(requestArgs);
				responseArgs.setException(mapped);
				callback.invoke(responseArgs);
			}
		}

		internal static java.util.List getOnSendFinishList()
		{
			return HttpTransfer.__onSendFinish;
		}

		private void finishRequest(HttpResponseArgs responseArgs)
		{
			this.raiseOnSendFinish(responseArgs);
		}

		public static string addQueryToUrl(string url, string key, string value)
		{
			if (StringExtensions.isNullOrEmpty(key))
			{
				return url;
			}
			if (value == null)
			{
				value = StringExtensions.empty;
			}
			key = UriExtensions.escapeDataString(key);
			value = UriExtensions.escapeDataString(value);
			return StringExtensions.concat(new string[]
			{
				url,
				StringExtensions.indexOf(url, "?", StringComparison.Ordinal) != -1 ? "&" : "?",
				key,
				"=",
				value
			});
		}

		/// <summary>
		/// Copies the request's sender and content and the response's content and headers into
		/// fresh args for the dispatcher; nothing is built when no listener is registered.
		/// </summary>
		private void raiseOnSendFinish(HttpResponseArgs responseArgs)
		{
			IAction1 onSendFinish = HttpTransfer._onSendFinish;
			if (onSendFinish != null)
			{
				HttpSendFinishArgs args = new HttpSendFinishArgs();
				args.setSender(responseArgs.getRequestArgs().getSender());
				args.setRequestBinaryContent(responseArgs.getRequestArgs().getBinaryContent());
				args.setRequestTextContent(responseArgs.getRequestArgs().getTextContent());
				args.setResponseBinaryContent(responseArgs.getBinaryContent());
				args.setResponseTextContent(responseArgs.getTextContent());
				args.setResponseHeaders(responseArgs.getHeaders());
				onSendFinish.invoke(args);
			}
		}

		[LineNumberTable(111)]
		public static string getWildcardCharacters()
		{
			return HttpTransfer.__wildcardCharacters;
		}

		/// <summary>
		/// Picks an index from Randomizer.next with the pool's length and returns the one-character
		/// substring there; with the default 26 letters, one of "a" to "z".
		/// </summary>
		public static string getRandomWildcardCharacter()
		{
			string characters = HttpTransfer.getWildcardCharacters();
			int index = new Randomizer().next(StringExtensions.getLength(characters));
			return StringExtensions.substring(characters, index, 1);
		}

		private void startRequest(HttpRequestArgs requestArgs)
		{
			this.raiseOnSendStart(requestArgs);
		}

		private void raiseOnSendStart(HttpRequestArgs requestArgs)
		{
			IAction1 onSendStart = HttpTransfer._onSendStart;
			if (onSendStart != null)
			{
				HttpSendStartArgs args = new HttpSendStartArgs();
				args.setSender(requestArgs.getSender());
				args.setRequestBinaryContent(requestArgs.getBinaryContent());
				args.setRequestTextContent(requestArgs.getTextContent());
				onSendStart.invoke(args);
			}
		}

		/// <summary>
		/// Null is ignored. The first add creates the dispatcher, and the list accepts the same
		/// listener more than once.
		/// </summary>
		[Signature("(Lfm/mitavik/IAction1<Lfm/mitavik/HttpSendFinishArgs;>;)V")]
		public static void addOnSendFinish(IAction1 value)
		{
			if (value != null)
			{
				if (HttpTransfer._onSendFinish == null)
				{
					HttpTransfer._onSendFinish = new SendFinishDispatcher();
				}
				HttpTransfer.__onSendFinish.add(value);
			}
		}

		[Signature("(Lfm/mitavik/IAction1<Lfm/mitavik/HttpSendStartArgs;>;)V")]
		public static void addOnSendStart(IAction1 value)
		{
			if (value != null)
			{
				if (HttpTransfer._onSendStart == null)
				{
					HttpTransfer._onSendStart = new SendStartDispatcher();
				}
				HttpTransfer.__onSendStart.add(value);
			}
		}

		[LineNumberTable(85)]
		public static string addQueryToUrl(string url, string key)
		{
			return HttpTransfer.addQueryToUrl(url, key, null);
		}

		protected internal HttpTransfer()
		{
		}

		/// <summary>
		/// For an IActionDelegate1, the stored entry with the same id is looked up first, so a
		/// different instance carrying that id still removes it. remove drops one matching entry,
		/// and an emptied list clears the dispatcher so finish args stop being built.
		/// </summary>
		[Signature("(Lfm/mitavik/IAction1<Lfm/mitavik/HttpSendFinishArgs;>;)V")]
		public static void removeOnSendFinish(IAction1 value)
		{
			if (value is IActionDelegate1)
			{
				IAction1 action = Global.findIActionDelegate1WithId(HttpTransfer.__onSendFinish, ((IActionDelegate1)value).getId());
				if (action != null)
				{
					value = action;
				}
			}
			HttpTransfer.__onSendFinish.remove(value);
			if (HttpTransfer.__onSendFinish.size() == 0)
			{
				HttpTransfer._onSendFinish = null;
			}
		}

		/// <summary>
		/// Same lookup and clearing rules as removeOnSendFinish, applied to the start listeners.
		/// </summary>
		[Signature("(Lfm/mitavik/IAction1<Lfm/mitavik/HttpSendStartArgs;>;)V")]
		public static void removeOnSendStart(IAction1 value)
		{
			if (value is IActionDelegate1)
			{
				IAction1 action = Global.findIActionDelegate1WithId(HttpTransfer.__onSendStart, ((IActionDelegate1)value).getId());
				if (action != null)
				{
					value = action;
				}
			}
			HttpTransfer.__onSendStart.remove(value);
			if (HttpTransfer.__onSendStart.size() == 0)
			{
				HttpTransfer._onSendStart = null;
			}
		}

		/// <summary>
		/// One random character is chosen per call, so every "*" in the url gets the same one:
		/// "*.x.*" may become "q.x.q".
		/// </summary>
		[LineNumberTable(191)]
		public static string replaceWildcards(string url)
		{
			string wildcard = "*";
			string replacement = HttpTransfer.getRandomWildcardCharacter();
			return url.Replace(wildcard, replacement);
		}

		/// <summary>
		/// Start hooks run first, and finish hooks run on both success and mapped-error paths
		/// before returning. An unmappable exception is rethrown before finish is raised.
		/// </summary>
		[Signature("(Lfm/mitavik/HttpRequestArgs;)Lfm/mitavik/HttpResponseArgs;")]
		public virtual HttpResponseArgs send(HttpRequestArgs requestArgs)
		{
			this.startRequest(requestArgs);
			HttpResponseArgs responseArgs;
			try
			{
				if (requestArgs.getBinaryContent() != null)
				{
					responseArgs = this.sendBinary(requestArgs);
				}
				else
				{
					responseArgs = this.sendText(requestArgs);
				}
			}
			catch (global::System.Exception ex)
			{
				java.lang.Exception mapped = ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
				if (mapped == null)
				{
					throw;
				}
				HttpResponseArgs errorArgs = new HttpResponseArgs(requestArgs);
				errorArgs.setException(mapped);
				responseArgs = errorArgs;
			}
			this.finishRequest(responseArgs);
			return responseArgs;
		}

		public static void setWildcardCharacters(string value)
		{
			HttpTransfer.__wildcardCharacters = value;
		}

		internal static java.util.List getOnSendStartList()
		{
			return HttpTransfer.__onSendStart;
		}

		/// <summary>
		/// Static bridge that the response handler classes use to raise the finish hooks for the
		/// transfer that sent the request.
		/// </summary>
		internal static void finishRequestOf(HttpTransfer transfer, HttpResponseArgs responseArgs)
		{
			transfer.finishRequest(responseArgs);
		}

		static HttpTransfer()
		{
			HttpTransfer.__wildcardCharacters = "abcdefghijklmnopqrstuvwxyz";
		}

		/// <summary>
		/// Invokes each finish listener in order over a copy of the list, so adds or removes during
		/// dispatch do not disturb the loop. A listener that throws stops the ones after it.
		/// </summary>
		[Signature("Ljava/lang/Object;Lfm/mitavik/IAction1<Lfm/mitavik/HttpSendFinishArgs;>;")]
		internal sealed class SendFinishDispatcher : java.lang.Object, IAction1
		{
			public void invoke(HttpSendFinishArgs args)
			{
				java.util.Iterator iterator = new java.util.ArrayList(HttpTransfer.getOnSendFinishList()).iterator();
				while (iterator.hasNext())
				{
					IAction1 action = (IAction1)iterator.next();
					action.invoke(args);
				}
			}

			internal SendFinishDispatcher()
			{
			}

			/// <summary>
			/// Untyped IAction1 entry point; an argument that is not HttpSendFinishArgs throws on
			/// the cast.
			/// </summary>
			public void invoke(object obj)
			{
				this.invoke((HttpSendFinishArgs)obj);
			}
		}

		/// <summary>
		/// Start-hook counterpart of SendFinishDispatcher, also iterating a snapshot copy of the
		/// listener list.
		/// </summary>
		[Signature("Ljava/lang/Object;Lfm/mitavik/IAction1<Lfm/mitavik/HttpSendStartArgs;>;")]
		internal sealed class SendStartDispatcher : java.lang.Object, IAction1
		{
			internal SendStartDispatcher()
			{
			}

			public void invoke(HttpSendStartArgs args)
			{
				java.util.Iterator iterator = new java.util.ArrayList(HttpTransfer.getOnSendStartList()).iterator();
				while (iterator.hasNext())
				{
					IAction1 action = (IAction1)iterator.next();
					action.invoke(args);
				}
			}

			public void invoke(object obj)
			{
				this.invoke((HttpSendStartArgs)obj);
			}
		}

		/// <summary>
		/// Runs the finish hooks before the caller's callback, so listeners see the response first.
		/// </summary>
		[Signature("Ljava/lang/Object;Lfm/mitavik/IAction1<Lfm/mitavik/HttpResponseArgs;>;")]
		internal class BinaryResponseHandler : java.lang.Object, IAction1
		{
			internal IAction1 callback;
			internal HttpTransfer transfer;

			internal BinaryResponseHandler(HttpTransfer transfer, IAction1 callback)
			{
				this.transfer = transfer;
				this.callback = callback;
			}

			public virtual void invoke(HttpResponseArgs responseArgs)
			{
				HttpTransfer.finishRequestOf(this.transfer, responseArgs);
				this.callback.invoke(responseArgs);
			}

			public virtual void invoke(object obj)
			{
				this.invoke((HttpResponseArgs)obj);
			}
		}

		/// <summary>
		/// Same order as BinaryResponseHandler: finish hooks first, then the caller's callback.
		/// </summary>
		[Signature("Ljava/lang/Object;Lfm/mitavik/IAction1<Lfm/mitavik/HttpResponseArgs;>;")]
		internal class TextResponseHandler : java.lang.Object, IAction1
		{
			internal IAction1 callback;
			internal HttpTransfer transfer;

			internal TextResponseHandler(HttpTransfer transfer, IAction1 callback)
			{
				this.transfer = transfer;
				this.callback = callback;
			}

			public virtual void invoke(HttpResponseArgs responseArgs)
			{
				HttpTransfer.finishRequestOf(this.transfer, responseArgs);
				this.callback.invoke(responseArgs);
			}

			public virtual void invoke(object obj)
			{
				this.invoke((HttpResponseArgs)obj);
			}
		}
	}
}
