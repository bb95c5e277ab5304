/*
 * Base class for HTTP senders: send and sendAsync raise process-wide start and finish events
 * around subclass-supplied transfers. Each dispatches to the binary or text variant depending on
 * whether binary content is set. For async sends, the caller's callback is stored on the request
 * itself under a fixed key, and a wrapper action routes completion back through sendAsyncCallback.
 * Static helpers build query strings and replace '*' in URLs with a random character.
 */
using System;
using java.io;
using java.lang;
using java.net;
using StringBuilder = java.lang.StringBuilder;

namespace valmebex
{
	public abstract partial class HttpTransfer : java.lang.Object
	{
		/// <summary>
		/// Static, so handlers added here fire for every HttpTransfer instance.
		/// </summary>
		private static SingleAction _onSendStart;

		private static SingleAction _onSendFinish;

		/// <summary>
		/// Pool that replaceWildcards draws from; the static constructor sets it to the 26
		/// lowercase letters.
		/// </summary>
		private static string __wildcardCharacters;
		/// <summary>
		/// Key under which sendAsync parks the caller's callback on the request's dynamic values.
		/// </summary>
		private string _httpTransferCallbackKey;

		public abstract HttpResponseArgs sendBinary(HttpRequestArgs hra);
		public abstract HttpResponseArgs sendText(HttpRequestArgs hra);
		public abstract void sendBinaryAsync(HttpRequestArgs requestArgs, SingleAction callback);
		public abstract void sendTextAsync(HttpRequestArgs requestArgs, SingleAction callback);
		public abstract void shutdown();

		/// <summary>
		/// Completion path for async sends: it takes back the stored callback and clears it from
		/// the request. It then raises the finish event before the caller sees the response.
		/// </summary>
		private void sendAsyncCallback(HttpResponseArgs responseArgs)
		{
			SingleAction action = (SingleAction) responseArgs.getRequestArgs().getDynamicValue(_httpTransferCallbackKey);
			responseArgs.getRequestArgs().unsetDynamicValue(_httpTransferCallbackKey);
			finishRequest(responseArgs);
			action.invoke(responseArgs);
		}

		/// <summary>
		/// Appends key=value, using '&amp;' if the URL already holds a '?' and '?' otherwise. With
		/// escaped forms k and v, "a" gives "a?k=v" and "a?b=1" gives "a?b=1&amp;k=v". An empty or
		/// null key returns the URL unchanged, and a null value becomes empty.
		/// </summary>
		public static string addQueryToUrl(string url, string key, string value)
		{
			if (StringExtensions.isNullOrEmpty(key))
				return url;
			if (value == null)
				value = StringExtensions.empty;
			key = UriExtensions.escapeDataString(key);
			value = UriExtensions.escapeDataString(value);
			return new StringBuilder(url).append(StringExtensions.indexOf(url, "?", StringComparison.Ordinal) != -1
				? "&"
				: "?").append(key).append("=").append(value)
				.toString();
		}

		private void raiseOnSendFinish(HttpResponseArgs responseArgs)
		{
			// Copy to a local so the null check and the invoke use the same delegate.
			SingleAction onSendFinish = _onSendFinish;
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

		public static string getWildcardCharacters()
		{
			return __wildcardCharacters;
		}

		public static string getRandomWildcardCharacter()
		{
			string chars = getWildcardCharacters();
			// Picks one character at a random index within the pool's length.
			int index = new Randomizer().next(StringExtensions.getLength(chars));
			return StringExtensions.substring(chars, index, 1);
		}

		private void startRequest(HttpRequestArgs requestArgs)
		{
			raiseOnSendStart(requestArgs);
		}

		private void finishRequest(HttpResponseArgs responseArgs)
		{
			raiseOnSendFinish(responseArgs);
		}

		private void raiseOnSendStart(HttpRequestArgs requestArgs)
		{
			SingleAction onSendStart = _onSendStart;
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
		/// Returns the handler passed in, not the combined delegate.
		/// </summary>
		public static SingleAction addOnSendFinish(SingleAction value)
		{
			_onSendFinish = (SingleAction) Delegate.combine(_onSendFinish, value);
			return value;
		}

		public static SingleAction addOnSendStart(SingleAction value)
		{
			_onSendStart = (SingleAction) Delegate.combine(_onSendStart, value);
			return value;
		}

		public static string addQueryToUrl(string url, string key)
		{
			return addQueryToUrl(url, key, null);
		}

		protected internal HttpTransfer()
		{
			_httpTransferCallbackKey = "fm.httpTransfer.callback";
		}

		public static void removeOnSendFinish(SingleAction value)
		{
			_onSendFinish = (SingleAction) Delegate.@remove(_onSendFinish, value);
		}

		public static void removeOnSendStart(SingleAction value)
		{
			_onSendStart = (SingleAction) Delegate.@remove(_onSendStart, value);
		}

		/// <summary>
		/// Only one character is drawn, so every '*' gets the same one: "**.x" might become "qq.x".
		/// </summary>
		public static string replaceWildcards(string url)
		{
			return url.Replace("*", getRandomWildcardCharacter());
		}

		public virtual HttpResponseArgs send(HttpRequestArgs requestArgs)
		{
			startRequest(requestArgs);
			HttpResponseArgs argsw;
			try
			{
				// Binary content takes precedence; text is sent only when no binary content is
				// set.
				if (requestArgs.getBinaryContent() != null)
				{
					argsw = sendBinary(requestArgs);
				}
				else
				{
					argsw = sendText(requestArgs);
				}
			}
			catch (System.Exception ex)
			{
				// The .NET exception is mapped to a java.lang.Exception. If no mapping exists it
				// is rethrown; otherwise it is returned inside a response rather than thrown.
				java.lang.Exception mapped = IKVM.Runtime.ByteCodeHelper.MapException<java.lang.Exception>(ex, IKVM.Runtime.ByteCodeHelper.MapFlags.None);
				if (mapped == null)
					throw;
				java.lang.Exception exception = mapped;
				HttpResponseArgs response = new HttpResponseArgs(requestArgs);
				response.setException(exception);
				argsw = response;
			}
			finishRequest(argsw);
			return argsw;
		}

		public virtual void sendAsync(HttpRequestArgs requestArgs, SingleAction callback)
		{
			startRequest(requestArgs);
			// Must be stored before dispatch, because sendAsyncCallback reads it back from the
			// request.
			requestArgs.setDynamicValue(_httpTransferCallbackKey, callback);
			try
			{
				if (requestArgs.getBinaryContent() != null)
				{
					sendBinaryAsync(requestArgs, new SendAsyncCallbackAction(this));
				}
				else
				{
					sendTextAsync(requestArgs, new SendAsyncCallbackAction(this));
				}
			}
			catch (System.Exception ex)
			{
				// On a synchronous failure the caller's callback is invoked directly with a
				// response carrying the exception.
				java.lang.Exception mapped = IKVM.Runtime.ByteCodeHelper.MapException<java.lang.Exception>(ex, IKVM.Runtime.ByteCodeHelper.MapFlags.None);
				if (mapped == null)
					throw;
				java.lang.Exception exception = mapped;
				HttpResponseArgs response = new HttpResponseArgs(requestArgs);
				response.setException(exception);
				callback.invoke(response);
			}
		}

		public static void setWildcardCharacters(string value)
		{
			__wildcardCharacters = value;
		}

		static HttpTransfer()
		{
			__wildcardCharacters = "abcdefghijklmnopqrstuvwxyz";
		}

		internal partial class SendAsyncResponseAction { private HttpTransfer owner; private HttpTransfer transfer; }

		internal partial class SendAsyncSecondResponseAction { private HttpTransfer owner; private HttpTransfer transfer; }

		/// <summary>
		/// Static entry that lets other code complete an async send for a given transfer.
		/// </summary>
		internal static void handleResponse(HttpTransfer transfer, HttpResponseArgs responseArgs) => transfer.sendAsyncCallback(responseArgs);

		/// <summary>
		/// Adapter handed to sendBinaryAsync/sendTextAsync; it casts the object it receives to
		/// HttpResponseArgs and forwards it to sendAsyncCallback.
		/// </summary>
		private sealed class SendAsyncCallbackAction : SingleAction
		{
			private readonly HttpTransfer _transfer;

			internal SendAsyncCallbackAction(HttpTransfer transfer)
			{
				_transfer = transfer;
			}

			public override void invoke(object responseArgs)
			{
				_transfer.sendAsyncCallback((HttpResponseArgs) responseArgs);
			}
		}
	}
}
