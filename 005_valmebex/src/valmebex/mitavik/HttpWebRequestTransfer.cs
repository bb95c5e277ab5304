/*
 * Sends HTTP requests over Java's HttpURLConnection and returns the status, headers and body in an
 * HttpResponseArgs. createRequest builds and configures the connection from the request arguments.
 * sendBinary hands the network work to a worker on the shared thread pool and waits up to the
 * request timeout for it to publish its result. sendText, sendBinaryAsync and sendTextAsync layer
 * UTF-8 text handling and callback delivery on top of sendBinary. Async calls occupy two pool
 * threads each: one runs sendBinary, and sendBinary submits the worker.
 */
using System;
using System.Text;
using java.io;
using java.net;
using java.util;
using java.util.concurrent;
using java.util.zip;

namespace valmebex.mitavik {
    public class HttpWebRequestTransfer : HttpTransfer {

        //##############################################################################
        //# FIELDS
        //##############################################################################
        private ExecutorService exec;

        //##############################################################################
        //# CONSTRUCTORS
        //##############################################################################
        public HttpWebRequestTransfer() {
            // A cached pool creates threads as needed and reuses idle ones, so concurrent requests
            // are not queued behind each other; shutdown stops it from taking new tasks.
            this.exec = Executors.newCachedThreadPool();
        }

        //##############################################################################
        //# METHODS
        //##############################################################################
        private static HttpURLConnection createRequest(HttpRequestArgs args) {
            HttpURLConnection request;

            try {
                request = (HttpURLConnection) new URL(args.getUrl()).openConnection();
                // POST is the default, so a method that matches none of the branches below is sent
                // as POST.
                request.setRequestMethod("POST");
                HttpMethod method = args.getMethod();
                if (method.equals(HttpMethod.Get)) {
                    request.setRequestMethod("GET");
                } else if (method.equals(HttpMethod.Head)) {
                    request.setRequestMethod("HEAD");
                } else if (method.equals(HttpMethod.Post)) {
                    request.setRequestMethod("POST");
                } else if (method.equals(HttpMethod.Put)) {
                    request.setRequestMethod("PUT");
                } else if (method.equals(HttpMethod.Patch)) {
                    request.setRequestMethod("PATCH");
                } else if (method.equals(HttpMethod.Delete)) {
                    request.setRequestMethod("DELETE");
                }
            } catch (Exception e) {
                Exception ex = e;
                // Checked failures from URL parsing or setting the method are rethrown unchecked,
                // so callers see one exception type.
                throw new java.lang.RuntimeException(ex);
            }            

            // Caller headers are copied one by one; a key and value must both be strings or the
            // casts fail.
            var headers = args.getHeaders().entrySet().iterator();
            while (headers.hasNext()) {
                Map.Entry header = (Map.Entry) headers.next();
                request.setRequestProperty((string) header.getKey(), (string) header.getValue());
            }
            // Set after the caller's headers, so it replaces any Accept-Encoding they gave; the
            // worker's gzip and deflate handling depends on the server honouring this.
            request.setRequestProperty("Accept-Encoding", "gzip,deflate");

            // The same timeout bounds connecting, each read, and the total wait in sendBinary.
            request.setConnectTimeout(args.getTimeout());
            request.setReadTimeout(args.getTimeout());
            request.setUseCaches(false);
            request.setDoInput(true);
            // Output is enabled only when there is a body, and the worker writes one only in that
            // same case.
            if (args.getBinaryContent() != null) {
                request.setDoOutput(true);
            }

            // The hook runs before any stream is opened, so a handler can still change request
            // properties.
            if (args.getOnRequestCreated() != null) {
                HttpRequestCreatedArgs requestCreatedArgs = new HttpRequestCreatedArgs();
                requestCreatedArgs.setSender(args.getSender());
                requestCreatedArgs.setRequest(request);
                requestCreatedArgs.setRequestArgs(args);
                args.getOnRequestCreated().invoke(requestCreatedArgs);
            }

            return request;
        }

        /// <summary>
        /// Blocks the calling thread and throws on failure or timeout, unlike sendBinaryAsync,
        /// which reports errors inside the response.
        /// </summary>
        public override HttpResponseArgs sendBinary(HttpRequestArgs requestArgs) {
            HttpResponseArgs responseArgs = new HttpResponseArgs(requestArgs);
            HttpURLConnection httpReq = HttpWebRequestTransfer.createRequest(requestArgs);

            ManagedCondition syncResponse = new ManagedCondition();
            ByteArrayOutputStream baos = new ByteArrayOutputStream();
            // Single-element arrays let the worker write its outcome into slots that this method
            // then reads.
            bool[] complete = new bool[] { false };
            java.lang.RuntimeException[] reException = new java.lang.RuntimeException[] { null };

            bool completeCopy;
            java.lang.RuntimeException reExceptionCopy;
            // The worker publishes its result under the same lock, so the copies read below are
            // consistent with each other.
            lock (syncResponse) {
                exec.submit(new RunnableAnonymousInnerClassHelper(this, requestArgs, httpReq, responseArgs, baos, syncResponse, complete, reException));
                // If the wait ends before the worker finishes, both copies stay false and null.
                // The connection is then closed and the caller gets a timeout exception.
                syncResponse.halt(requestArgs.getTimeout());
                reExceptionCopy = reException[0];
                completeCopy = complete[0];
            }
            if (!completeCopy && reExceptionCopy == null) {
                // Disconnecting here breaks a worker still blocked on the socket, so its thread is
                // released.
                httpReq.disconnect();
                reExceptionCopy = new java.lang.RuntimeException(new SocketTimeoutException("Request timed out"));
            }

            // The worker's failure is thrown as a RuntimeException wrapping the original cause.
            if (reExceptionCopy != null) {
                throw reExceptionCopy;
            } else {
                if (completeCopy) {
                    responseArgs.setBinaryContent(baos.toByteArray());
                }
                // The hook receives the live connection after the body has been fully read, so it
                // can inspect response metadata.
                if (requestArgs.getOnResponseReceived() != null) {
                    HttpResponseReceivedArgs resReceivedArgs = new HttpResponseReceivedArgs();
                    resReceivedArgs.setSender(requestArgs.getSender());
                    resReceivedArgs.setResponse(httpReq);
                    resReceivedArgs.setRequestArgs(requestArgs);
                    requestArgs.getOnResponseReceived().invoke(resReceivedArgs);
                }
                return responseArgs;
            }
        }

        public override void sendBinaryAsync(HttpRequestArgs requestArgs, IAction1 callback) {
            // Both constructor arguments are this instance.
            exec.submit(new RunnableAnonymousInnerClassHelper2(this, this, requestArgs, callback));
        }

        public static string getPlatformCode() {
            return "java";
        }

        /// <summary>
        /// Tasks already submitted still run; only new submissions are refused.
        /// </summary>
        public override void shutdown() {
            exec.shutdown();
        }

        public override HttpResponseArgs sendText(HttpRequestArgs requestArgs) {
            // Text content is encoded as UTF-8 and replaces any binary content already set.
            if (requestArgs.getTextContent() != null) {
                requestArgs.setBinaryContent(Encoding.getUTF8().getBytes(requestArgs.getTextContent()));
            }

            HttpResponseArgs responseArgs = this.sendBinary(requestArgs);

            string content_type_key = null;
            // Header names keep the server's casing, so the Content-Type key is found
            // case-insensitively.
            Iterator content_type_keys = responseArgs.getHeaders().keySet().iterator();
            while (content_type_keys.hasNext()) {
                string key = (string) content_type_keys.next();
                if (key.Equals("content-type", global::System.StringComparison.OrdinalIgnoreCase)) {
                    content_type_key = key;
                    break;
                }
            }
            // The comparison is exact, so a value such as one with parameters appended does not
            // match and the body is decoded. The body is read as UTF-8 whatever charset the header
            // names.
            if (responseArgs.getBinaryContent() != null &&
                content_type_key != null &&
                !((string) responseArgs.getHeaders().get(content_type_key)).Equals("application/octet-stream")
            ) {
                try {
                    // A decoding failure is swallowed, leaving text content unset while the binary
                    // content stays available.
                    responseArgs.setTextContent(Encoding.getUTF8().getString(responseArgs.getBinaryContent(), 0, responseArgs.getBinaryContent().Length));
                } catch (Exception) { }
            }

            return responseArgs;
        }

        public override void sendTextAsync(HttpRequestArgs requestArgs, IAction1 callback) {
            if (requestArgs.getTextContent() != null) {
                requestArgs.setBinaryContent(Encoding.getUTF8().getBytes(requestArgs.getTextContent()));
            }

            // The wrapper decodes the body as text on the pool thread before calling the caller's
            // callback.
            this.sendBinaryAsync(requestArgs, new PAnonymousInnerClassHelper(this, callback));
        }

        //##############################################################################
        //# INNER CLASSES
        //##############################################################################
        internal class RunnableAnonymousInnerClassHelper : java.lang.Object, java.lang.Runnable {

            /// <summary>
            /// Performs the network exchange for sendBinary and reports the result through the
            /// shared lock, flag and exception slot.
            /// </summary>
            public virtual void run() {
                Exception ex = null;
                try {
                    byte[] body = requestArgs.getBinaryContent();
                    if (body != null) {
                        OutputStream os = httpReq.getOutputStream();
                        os.write(requestArgs.getBinaryContent());
                        os.flush();
                    }

                    InputStream isOut = null;
                    try {
                        // HttpURLConnection throws IOException from getInputStream for error
                        // statuses (400 and above), so the error stream is used to keep the
                        // server's error body.
                        isOut = httpReq.getInputStream();
                    } catch (IOException) {
                        try {
                            isOut = httpReq.getErrorStream();
                        } catch (Exception) { }
                    } catch (Exception) { }
                    // If neither stream opens, headers and status are still collected and the body
                    // stays empty.
                    if (isOut != null) {

                        //Handling compression
                        String encoding = httpReq.getContentEncoding();
                        if ("gzip".Equals(encoding, global::System.StringComparison.OrdinalIgnoreCase)) {
                            isOut = new GZIPInputStream(isOut);
                        } else if ("deflate".Equals(encoding, global::System.StringComparison.OrdinalIgnoreCase)) {
                            // The body is inflated as zlib-wrapped deflate data, with header and
                            // checksum.
                            Inflater inflater = new Inflater();
                            isOut = new InflaterInputStream(isOut, inflater);
                        }
                    }

                    // Reading the status here is what triggers the request when there was no body
                    // to write.
                    responseArgs.setStatusCode(httpReq.getResponseCode());

                    //Parse response
                    int i = 0;
                    while (true) {
                        // Index 0 is the status line, with a null key, so it is skipped; the loop
                        // ends at the first index where both key and value are null.
                        string key = httpReq.getHeaderFieldKey(i);
                        string headerValues = httpReq.getHeaderField(i);

                        if (key == null && headerValues == null) {
                            break;
                        }

                        if (key != null) {
                            // A later field with the same name replaces an earlier one in the map,
                            // so only the last value is kept.
                            responseArgs.getHeaders().put(key, headerValues);
                        }

                        i++;
                    }

                    if (isOut != null) {
                        //Read all bytes
                        byte[] buffer = new byte[16384];
                        int bytesRead;
                        while (true) {
                            bytesRead = isOut.read(buffer, 0, buffer.Length);
                            if (bytesRead == -1) {
                                break;
                            }
                            baos.write(buffer, 0, bytesRead);
                        }

                        baos.flush();
                    }
                } catch (Exception e) {
                    ex = e;
                }

                lock (syncResponse) {
                    // Complete is set even on error, so the caller tells failure from timeout by
                    // the exception slot.
                    complete[0] = true;
                    reException[0] = ex != null ? new java.lang.RuntimeException(ex) : null;
                    // If sendBinary has already timed out, these values are written but never
                    // read.
                    syncResponse.pulse();
                }
            }

            internal HttpRequestArgs requestArgs;
            internal HttpURLConnection httpReq;
            internal HttpResponseArgs responseArgs;
            internal ByteArrayOutputStream baos;
            internal ManagedCondition syncResponse;
            internal bool[] complete;
            internal java.lang.RuntimeException[] reException;
            internal HttpWebRequestTransfer outerInstance;
            public RunnableAnonymousInnerClassHelper(HttpWebRequestTransfer outerInstance, HttpRequestArgs hra1, HttpURLConnection hurlc, HttpResponseArgs hra2, ByteArrayOutputStream baos, ManagedCondition mc, bool[] barr, java.lang.RuntimeException[] rearr) {
                this.outerInstance = outerInstance;
                this.requestArgs = hra1;
                this.httpReq = hurlc;
                this.responseArgs = hra2;
                this.baos = baos;
                this.syncResponse = mc;
                this.complete = barr;
                this.reException = rearr;
            }

        }

        internal class PAnonymousInnerClassHelper : java.lang.Object, IAction1 {

            public virtual void invoke(HttpResponseArgs responseArgs) {
                string contentType = null;
                Iterator content_type_keys = responseArgs.getHeaders().keySet().iterator();
                while (content_type_keys.hasNext()) {
                    string key = (string) content_type_keys.next();
                    if (key.Equals("content-type", global::System.StringComparison.OrdinalIgnoreCase)) {
                        contentType = (string) responseArgs.getHeaders().get(key);
                        break;
                    }
                }
                if (responseArgs.getBinaryContent() != null &&
                    contentType != null &&
                    !contentType.Equals("application/octet-stream")
                ) {
                    try {
                        responseArgs.setTextContent(Encoding.getUTF8().getString(responseArgs.getBinaryContent(), 0, responseArgs.getBinaryContent().Length));
                    } catch (Exception) { }
                }

                this.callback.invoke(responseArgs);
            }

            /// <summary>
            /// The untyped entry point casts its argument, so anything other than HttpResponseArgs
            /// fails here.
            /// </summary>
            public virtual void invoke(object obj) {
                this.invoke((HttpResponseArgs)obj);
            }

            internal IAction1 callback;
            internal HttpWebRequestTransfer outerInstance;
            public PAnonymousInnerClassHelper(HttpWebRequestTransfer outerInstance, IAction1 ia) {
                this.outerInstance = outerInstance;
                this.callback = ia;
            }
        }

        internal class RunnableAnonymousInnerClassHelper2 : java.lang.Object, java.lang.Runnable {
            /// <summary>
            /// Runs sendBinary on a pool thread and always calls the callback, either with the
            /// response or with one carrying the exception.
            /// </summary>
            public virtual void run() {
                try {
                    HttpResponseArgs response = outerInstance.sendBinary(requestArgs);
                    callback.invoke(response);
                } catch (java.lang.Exception e) {
                    java.lang.Exception ex = e;
                    // Failed responses have no binary content, so the text-decoding wrapper skips
                    // decoding for them.
                    HttpResponseArgs response = new HttpResponseArgs(requestArgs);
                    response.setException(ex);

                    callback.invoke(response);
                }
            }

            /// <summary>
            /// Only outerInstance is read in run; both fields receive the same instance.
            /// </summary>
            internal HttpWebRequestTransfer outerInstance2;
            internal HttpWebRequestTransfer outerInstance;
            internal HttpRequestArgs requestArgs;
            internal IAction1 callback;
            public RunnableAnonymousInnerClassHelper2(HttpWebRequestTransfer outerInstance2, HttpWebRequestTransfer hwrt, HttpRequestArgs hra, IAction1 ia) {
                this.outerInstance2 = outerInstance2;
                this.outerInstance = hwrt;
                this.requestArgs = hra;
                this.callback = ia;
            }
        }
    }
}
