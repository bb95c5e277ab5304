/*
 * Sends HTTP requests through Java's HttpURLConnection, running the network I/O on a cached thread
 * pool. sendBinary builds a connection with createRequest and hands it to a SendBinaryTask, which
 * writes the body, reads headers and body, and signals a shared ManagedCondition. The caller waits
 * on that condition for up to the request timeout and turns a missing signal into a timeout
 * exception. The text methods encode request text as UTF-8 before the binary path runs and may
 * decode the response body as UTF-8 afterwards. The async text path stores the caller's callback
 * on the request args under callbackKey and reads it back in sendTextAsyncCallback.
 */
using IKVM.Runtime;
using java.io;
using java.lang;
using java.net;
using java.util;
using java.util.concurrent;
using java.util.zip;

namespace valmebex {
	public partial class HttpWebRequestTransfer : HttpTransfer {
		/// <summary>
		/// Cached pool that creates threads as needed; an async send runs sendBinary on one pool
		/// thread, which submits the I/O task to another.
		/// </summary>
		private ExecutorService exec;
		/// <summary>
		/// Dynamic-value key under which sendTextAsync stores the caller's callback and
		/// sendTextAsyncCallback reads it back.
		/// </summary>
		private string callbackKey;
		
		public HttpWebRequestTransfer() : base() {
			this.exec = Executors.newCachedThreadPool();
			this.callbackKey = "valmebex.httpWebRequestTransfer.sendTextAsync.callback";
		}
		
		/// <summary>
		/// Decodes the body as UTF-8 when a body exists and the exact "Content-Type" lookup isn't
		/// octet-stream; a missing header yields null, which doesn't match, so that body is decoded
		/// too. Java-mapped decoding errors are swallowed and leave the text unset. The callback
		/// still runs afterwards.
		/// </summary>
		private void sendTextAsyncCallback(HttpResponseArgs responseArgs) {
			SingleAction callback = (SingleAction) responseArgs.getRequestArgs().getDynamicValue(this.callbackKey);
			if (responseArgs.getBinaryContent() != null && !"application/octet-stream".Equals((string) responseArgs.getHeaders().@get((object) "Content-Type"))) {
				try {
					responseArgs.setTextContent(Encoding.getUTF8().getString(responseArgs.getBinaryContent(), 0, responseArgs.getBinaryContent().Length));
				} catch (System.Exception ex) {
					Exception exc = ByteCodeHelper.MapException<Exception>(ex, ByteCodeHelper.MapFlags.None);
					if (exc == null)
						throw;
				}
			}
			callback.invoke(responseArgs);
		}
		
		/// <summary>
		/// The connection is only configured here and not yet connected, so the request-created
		/// hook can still change settings before the task opens it.
		/// </summary>
		private static HttpURLConnection createRequest(HttpRequestArgs args) {
			HttpURLConnection urlc;
			URL url = new URL(args.getUrl());
			urlc = (HttpURLConnection) url.openConnection();
			// POST is the fallback when the method matches none of the branches below.
			urlc.setRequestMethod("POST");
			HttpMethod method = args.getMethod();
			if (method == HttpMethod.Get) {
				urlc.setRequestMethod("GET");
			} else if (method == HttpMethod.Head) {
				urlc.setRequestMethod("HEAD");
			} else if (method == HttpMethod.Post) {
				urlc.setRequestMethod("POST");
			} else if (method == HttpMethod.Put) {
				urlc.setRequestMethod("PUT");
			} else if (method == HttpMethod.Patch) {
				urlc.setRequestMethod("PATCH");
			} else if (method == HttpMethod.Delete) {
				urlc.setRequestMethod("DELETE");
			}
			Iterator value = args.getHeaders().entrySet().iterator();
			while (value.hasNext()) {
				Map.Entry entry = (Map.Entry) value.next();
				urlc.setRequestProperty((string) entry.getKey(), (string) entry.getValue());
			}
			// Set after the caller's headers so that any caller value for this header is replaced,
			// which keeps the response in a form the task can decode.
			urlc.setRequestProperty("Accept-Encoding", "gzip,deflate");
			// The same value, in milliseconds, also bounds the caller's total wait in sendBinary.
			urlc.setConnectTimeout(args.getTimeout());
			urlc.setReadTimeout(args.getTimeout());
			urlc.setUseCaches(false);
			urlc.setDoInput(true);
			// The task writes a body only when one exists, which matches enabling output only in
			// that case.
			if (args.getBinaryContent() != null) {
				urlc.setDoOutput(true);
			}
			if (args.getOnRequestCreated() != null) {
				HttpRequestCreatedArgs hrca = new HttpRequestCreatedArgs();
				hrca.setSender(args.getSender());
				hrca.setRequest(urlc);
				hrca.setRequestArgs(args);
				args.getOnRequestCreated().invoke(hrca);
			}
			return urlc;
		}
		
		/// <summary>
		/// Blocks the calling thread until the pool task finishes or the timeout passes. Errors are
		/// rethrown, and a late task's results are discarded.
		/// </summary>
		public override HttpResponseArgs sendBinary(HttpRequestArgs requestArgs) {
			HttpResponseArgs responseArgs = new HttpResponseArgs(requestArgs);
			HttpURLConnection urlc = HttpWebRequestTransfer.createRequest(requestArgs);
			ManagedCondition mc = new ManagedCondition();
			ByteArrayOutputStream baos = new ByteArrayOutputStream();
			// The one-element arrays let the task report whether it finished and what error it hit
			// back to this method.
			bool[] ret = new bool[1];
			Exception[] err = new Exception[1];
			ret[0] = false;
			err[0] = null;
			
			int value = 0;
			Exception exception = null;
			
			ManagedCondition managedCondition;
			
			// The lock is taken before submitting, and the task records its result under the same
			// lock, so that update cannot slip in before the wait begins.
			System.Threading.Monitor.Enter((object)(managedCondition = mc));
			
			try {
				this.exec.submit((Runnable) new HttpWebRequestTransfer.SendBinaryTask(this, requestArgs, urlc, responseArgs, baos, mc, ret, err));
				// If this wait ends before the task pulses, completed stays false and error null:
				// the connection is then closed and the caller gets a timeout exception.
				mc.halt(requestArgs.getTimeout());
				exception = err[0];
				value = ret[0] ? 1 : 0;
			}
			
			finally {
				System.Threading.Monitor.Exit((object)managedCondition);
			}
			// Neither completed nor error set means the wait expired; disconnecting stops the
			// task's pending I/O on this connection.
			if (value == 0 && exception == null) {
				urlc.disconnect();
				exception = new SocketTimeoutException("Request timed out");
			}
			if (exception != null) {
				throw ikvm.runtime.Util.unmapException(exception);
			}
			// Completion includes error statuses read from the error stream, so a 404 with a body
			// still gets its bytes here.
			if (value != 0) {
				responseArgs.setBinaryContent(baos.toByteArray());
			}
			// This runs after the body is fully read.
			if (requestArgs.getOnResponseReceived() != null) {
				HttpResponseReceivedArgs hrra = new HttpResponseReceivedArgs();
				hrra.setSender(requestArgs.getSender());
				hrra.setResponse(urlc);
				hrra.setRequestArgs(requestArgs);
				requestArgs.getOnResponseReceived().invoke(hrra);
			}
			return responseArgs;
		}
		
		/// <summary>
		/// Failures from sendBinary, including timeouts, reach the callback through the response
		/// args' exception and are not thrown to the caller.
		/// </summary>
		public override void sendBinaryAsync(HttpRequestArgs requestArgs, SingleAction callback) {
			HttpWebRequestTransfer tempThis = this;
			HttpRequestArgs requestArgs_ = requestArgs;
			SingleAction callback_ = callback;
			this.exec.submit((Runnable) new HttpWebRequestTransfer.SendBinaryAsyncTask(this, tempThis, requestArgs_, callback_));
		}
		
		public static string getPlatformCode() {
			return "java";
		}
		
		/// <summary>
		/// Stops accepting new sends; requests already submitted keep running.
		/// </summary>
		public override void shutdown() {
			this.exec.shutdown();
		}
		
		/// <summary>
		/// Replaces any binary content already on requestArgs when text is present. The
		/// Content-Type search ignores case, unlike the exact lookup in the async path.
		/// </summary>
		public override HttpResponseArgs sendText(HttpRequestArgs requestArgs) {
			if (requestArgs.getTextContent() != null) {
				requestArgs.setBinaryContent(Encoding.getUTF8().getBytes(requestArgs.getTextContent()));
			}
			HttpResponseArgs responseArgs = this.sendBinary(requestArgs);
			string contentType = null;
			Iterator value = responseArgs.getHeaders().keySet().iterator();
			while (value.hasNext()) {
				
				string str;
				str = (string) value.next();
				// The status line is stored under a null key; it is skipped here.
				if (str == null || !String.instancehelper_equalsIgnoreCase(str, "content-type")) {
					continue;
				}
				contentType = str;
				break;
			}
			// The body is decoded only when a Content-Type header was found and its value isn't
			// octet-stream; otherwise only the raw bytes are returned.
			if (responseArgs.getBinaryContent() != null && contentType != null && !"application/octet-stream".Equals((string) responseArgs.getHeaders().@get((object) contentType))) {
				try {
					responseArgs.setTextContent(Encoding.getUTF8().getString(responseArgs.getBinaryContent(), 0, responseArgs.getBinaryContent().Length));
				} catch (System.Exception ex) {
					Exception exc = ByteCodeHelper.MapException<Exception>(ex, ByteCodeHelper.MapFlags.None);
					if (exc == null)
						throw;
				}
			}
			return responseArgs;
		}
		
		/// <summary>
		/// The caller's callback is kept on requestArgs, and the wrapper passed to the binary path
		/// finds it there after the response arrives.
		/// </summary>
		public override void sendTextAsync(HttpRequestArgs requestArgs, SingleAction callback) {
			if (requestArgs.getTextContent() != null) {
				requestArgs.setBinaryContent(Encoding.getUTF8().getBytes(requestArgs.getTextContent()));
			}
			requestArgs.setDynamicValue(this.callbackKey, (object) callback);
			HttpWebRequestTransfer tempThis = this;
			this.sendBinaryAsync(requestArgs, (SingleAction) new HttpWebRequestTransfer.TextResponseCallback(this, tempThis));
		}
		
		internal partial class SendTextAsyncResponseAction { private HttpWebRequestTransfer owner; private HttpWebRequestTransfer transfer; }

		/// <summary>
		/// Static entry point that forwards a response to the transfer's text-decoding callback.
		/// </summary>
		internal static void handleTextResponse(HttpWebRequestTransfer transfer, HttpResponseArgs responseArgs) => transfer.sendTextAsyncCallback(responseArgs);

		internal class SendBinaryAsyncTask : Object, Runnable {
			internal HttpWebRequestTransfer transfer;
			internal HttpRequestArgs requestArgs;
			internal SingleAction callback;
			internal HttpWebRequestTransfer outer;
			
			internal SendBinaryAsyncTask(HttpWebRequestTransfer outer, HttpWebRequestTransfer transfer, HttpRequestArgs requestArgs, SingleAction callback) {
				this.outer = outer;
				this.transfer = transfer;
				this.requestArgs = requestArgs;
				this.callback = callback;
			}
			
			/// <summary>
			/// Converts any Java-mapped failure into response args carrying the exception, so the
			/// callback runs on failure as well as on success.
			/// </summary>
			public virtual void run() {
				try {
					HttpResponseArgs httpResponseArgs = this.transfer.sendBinary(this.requestArgs);
					this.callback.invoke(httpResponseArgs);
				} catch (System.Exception ex) {
					Exception exc = ByteCodeHelper.MapException<Exception>(ex, ByteCodeHelper.MapFlags.None);
					if (exc == null)
						throw;
					Exception exception = exc;
					HttpResponseArgs httpResponseArgs = new HttpResponseArgs(this.requestArgs);
					httpResponseArgs.setException(exception);
					this.callback.invoke(httpResponseArgs);
				}
			}
		}
		
		/// <summary>
		/// Its flag, error and output buffer are shared with the sendBinary call waiting on the
		/// condition.
		/// </summary>
		internal class SendBinaryTask : Object, Runnable {
			internal HttpRequestArgs requestArgs;
			internal HttpURLConnection connection;
			internal HttpResponseArgs responseArgs;
			internal ByteArrayOutputStream output;
			internal ManagedCondition condition;
			internal bool[] completed;
			internal Exception[] error;
			internal HttpWebRequestTransfer outer;
			
			internal SendBinaryTask(HttpWebRequestTransfer outer, HttpRequestArgs requestArgs, HttpURLConnection connection, HttpResponseArgs responseArgs, ByteArrayOutputStream output, ManagedCondition condition, bool[] completed, Exception[] error) {
				this.outer = outer;
				this.requestArgs = requestArgs;
				this.connection = connection;
				this.responseArgs = responseArgs;
				this.output = output;
				this.condition = condition;
				this.completed = completed;
				this.error = error;
			}
			
			/// <summary>
			/// Every Java-mapped failure is caught and stored, so the completion signal at the end
			/// is always reached for such errors.
			/// </summary>
			public virtual void run() {
				Exception exception = null;
				
				try {
					byte[] bodyContent = this.requestArgs.getBinaryContent();
					if (bodyContent != null) {
						java.io.OutputStream os = this.connection.getOutputStream();
						os.write(this.requestArgs.getBinaryContent());
						os.flush();
					}

					InputStream @is = null;
					
					// HttpURLConnection throws IOException from getInputStream for error statuses,
					// and the error stream then supplies the body. That stream can be null, for
					// example when there is no body.
					try {
						@is = this.connection.getInputStream();
					} catch (java.io.IOException) {
						try {
							@is = this.connection.getErrorStream();
						} catch (System.Exception ex) {
							Exception exc = ByteCodeHelper.MapException<Exception>(ex, ByteCodeHelper.MapFlags.None);
							if (exc == null)
								throw;
						}
					} catch (System.Exception ex) {
						Exception exc = ByteCodeHelper.MapException<Exception>(ex, ByteCodeHelper.MapFlags.None);
						if (exc == null)
							throw;
					}
					
					// The decompressing wrapper is chosen from the Content-Encoding header; any
					// other or absent encoding leaves the raw stream.
					if (@is != null) {
						string contentEncoding = this.connection.getContentEncoding();
						if (String.instancehelper_equalsIgnoreCase("gzip", contentEncoding)) {
							@is = (InputStream) new GZIPInputStream(@is);
						} else {
							if (String.instancehelper_equalsIgnoreCase("deflate", contentEncoding)) {
								// The deflate body is read as zlib-wrapped deflate data, with header
								// and checksum.
								Inflater inflater = new Inflater();
								@is = (InputStream) new InflaterInputStream(@is, inflater);
							}
						}
					}
					this.responseArgs.setStatusCode(this.connection.getResponseCode());
					
					// Headers are walked by index until an index returns neither a key nor a
					// value.
					int i = 0;
					while (true) {
						string key;
						string value;
						
						key = this.connection.getHeaderFieldKey(i);
						value = this.connection.getHeaderField(i);
						
						if (key == null && value == null) {
							break;
						}
						this.responseArgs.getHeaders().put((object) key, (object) value);
						i++;
					}
					if (@is != null) {
						// The body is copied in 16 KB chunks until read reports end of stream with
						// -1.
						byte[] bytes = new byte[16384];
						while (true) {
							
							int count;
							count = @is.read(bytes, 0, bytes.Length);
							if (count == -1) {
								break;
							}
							this.output.write(bytes, 0, count);
						}
						this.output.flush();
					}
				} catch (System.Exception ex) {
					Exception exc = ByteCodeHelper.MapException<Exception>(ex, ByteCodeHelper.MapFlags.None);
					if (exc == null)
						throw;
					exception = exc;
				}
				
				ManagedCondition managedCondition;
				
				// Completion, any error and the pulse are set together under the lock that the
				// waiting caller holds around its wait.
				System.Threading.Monitor.Enter((object)(managedCondition = this.condition));
				
				try {
					this.completed[0] = true;
					this.error[0] = exception;
					this.condition.pulse();
				}
				
				finally {
					System.Threading.Monitor.Exit((object)managedCondition);
				}
			}
		}
		
		/// <summary>
		/// Adapts the binary-path callback so that async text responses are decoded before reaching
		/// the caller's stored callback.
		/// </summary>
		internal class TextResponseCallback : SingleAction {
			internal HttpWebRequestTransfer outer;
			internal HttpWebRequestTransfer transfer;
			
			internal TextResponseCallback(HttpWebRequestTransfer outer, HttpWebRequestTransfer transfer) {
				this.outer = outer;
				this.transfer = transfer;
			}
			
			public override void invoke(object httpResponseArgs) {
				this.transfer.sendTextAsyncCallback((HttpResponseArgs) httpResponseArgs);
			}
		}
	}
}
