/*
 * Downloads a URL with an asynchronous HTTP GET and delivers the body as a DataBuffer through a
 * Promise. A response-header or file-name check decides whether to bzip2-decompress the body
 * first. The public one-argument overload creates the promise, and the private overload sends the
 * request with a ResponseAction that later resolves or rejects it. The two-argument overload
 * chains a SaveFileFunction that writes the resulting buffer to a file path.
 */
using IKVM.Attributes;
using System;
using System.Runtime.CompilerServices;
using valmebex.mitavik;
using ikvm.runtime;
using java.lang;

namespace valmebex.mitavik
{
  public class HttpFileTransfer : global::java.lang.Object
  {
    /// <summary>
    /// Returns the promise immediately while the request is still in flight. The promise settles
    /// only when ResponseAction.invoke runs.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    [Signature("(Lfm/mitavik/Promise<Lfm/mitavik/DataBuffer;>;Ljava/lang/String;)Lfm/mitavik/Future<Lfm/mitavik/DataBuffer;>;")]
    [LineNumberTable(new byte[] {159, 140, 130, 103, 108, 104, 243, 83})]
    private static Future downloadFile(Promise promise, string url)
    {
      HttpRequestArgs httpRequestArgs = new HttpRequestArgs();
      httpRequestArgs.setMethod(HttpMethod.Get);
      httpRequestArgs.setUrl(url);
      // The ResponseAction receives the same promise and the URL, because it must settle the
      // promise and check the URL's extension.
      HttpTransferFactory.getHttpTransfer().sendAsync(httpRequestArgs, new HttpFileTransfer.ResponseAction(promise, url));
      return promise;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    [Signature("(Ljava/lang/String;)Lfm/mitavik/Future<Lfm/mitavik/DataBuffer;>;")]
    [LineNumberTable(42)]
    public static Future downloadFile(string url)
    {
      return HttpFileTransfer.downloadFile(new Promise(), url);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    [Signature("(Ljava/lang/String;Ljava/lang/String;)Lfm/mitavik/Future<Ljava/lang/Object;>;")]
    [LineNumberTable(53)]
    public static Future downloadFile(string url, string filePath)
    {
      // The save step receives the DataBuffer the download future resolves with. The returned
      // future comes from that chained step rather than from the download itself.
      return HttpFileTransfer.downloadFile(url).then((IFunction1) new HttpFileTransfer.SaveFileFunction(filePath));
    }

    [LineNumberTable(new byte[] {159, 126, 98, 105})]
    [MethodImpl(MethodImplOptions.NoInlining)]
    public HttpFileTransfer()
    {
    }

    /// <summary>
    /// Callback run with the HTTP response. It rejects the promise on a transport exception and
    /// otherwise resolves it with the raw or decompressed body.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    [EnclosingMethod(null, "downloadFile", "(Lfm.mitavik.Promise;Ljava.lang.String;)Lfm.mitavik.Future;")]
    [Signature("Ljava/lang/Object;Lfm/mitavik/IAction1<Lfm/mitavik/HttpResponseArgs;>;")]
    internal sealed class ResponseAction : global::java.lang.Object, IAction1
    {
      [Modifiers(Modifiers.Final | Modifiers.Synthetic)]
      internal Promise CachedPromise;
      [Modifiers(Modifiers.Final | Modifiers.Synthetic)]
      internal string uri;

      [LineNumberTable(new byte[] {159, 139, 162, 105, 152, 127, 24, 114, 114, 108, 116, 43, 178, 115, 99, 184})]
      [MethodImpl(MethodImplOptions.NoInlining)]
      
      public void invoke(HttpResponseArgs response)
      {
        if (response.getException() != null)
        {
          this.CachedPromise.reject(response.getException());
        }
        else
        {
          // Decompression is chosen when the Content-Type header exactly equals
          // "application/x-bzip2" or the URL ends in ".bz2". Both checks are case-sensitive, so
          // "x.BZ2" or a Content-Type with added parameters does not match, and the body is
          // returned as is.
          if (Global.equals(HashMapExtensions.getItem(response.getHeaders()).get((object) "Content-Type"), (object) "application/x-bzip2") || this.uri.EndsWith(".bz2", global::System.StringComparison.Ordinal))
          {
            DataBufferStream dataBufferStream;
            try
            {
            Decompressor decompressor = new Decompressor(DataBuffer.wrap(response.getBinaryContent()));
            // The output stream starts with room equal to the compressed length. For example, a
            // 1,000-byte compressed body gives initial room for 1,000 bytes.
            dataBufferStream = new DataBufferStream(ArrayExtensions.getLength(response.getBinaryContent()));
            byte[] buffer = new byte[2048];
            int count = decompressor.read(buffer, 0, ArrayExtensions.getLength(buffer));
            // Reads run in chunks of up to 2048 bytes until read returns 0 or less. For example,
            // 5,000 decompressed bytes come through as 2048, 2048 and 904 before the loop stops.
            while (count > 0)
            {
              dataBufferStream.writeBytes(buffer, 0, count);
              count = decompressor.read(buffer, 0, ArrayExtensions.getLength(buffer));
            }
            }
            catch (global::System.Exception ex)
            {
              // Any failure while decompressing rejects the promise with the exception wrapped,
              // and the early return keeps resolve from also running.
              this.CachedPromise.reject(new global::java.lang.Exception(ex));
              return;
            }
            // Resolves with the stream's collected buffer only after the whole body has been read.
            this.CachedPromise.resolve((object) dataBufferStream.getBuffer());
          }
          else
            this.CachedPromise.resolve((object) DataBuffer.wrap(response.getBinaryContent()));
        }
      }

      [LineNumberTable(13)]
      [MethodImpl(MethodImplOptions.NoInlining)]
      internal ResponseAction(Promise p, string str)
      {
        this.CachedPromise = p;
        this.uri = str;
      }

      /// <summary>
      /// Satisfies the object-typed interface method by casting to HttpResponseArgs, which throws
      /// for any other argument type.
      /// </summary>
      [Modifiers(Modifiers.Public | Modifiers.Synthetic | Modifiers.Bridge)]
      [LineNumberTable(13)]
      [MethodImpl(MethodImplOptions.NoInlining)]
      public void invoke(object obj)
      {
        this.invoke((HttpResponseArgs) obj);
      }
    }

    [System.Runtime.CompilerServices.SpecialName]
    [EnclosingMethod(null, "downloadFile", "(Ljava.lang.String;Ljava.lang.String;)Lfm.mitavik.Future;")]
    [Signature("Ljava/lang/Object;Lfm/mitavik/IFunction1<Lfm/mitavik/DataBuffer;Lfm/mitavik/Future<Ljava/lang/Object;>;>;")]
    internal sealed class SaveFileFunction : global::java.lang.Object, IFunction1
    {
      /// <summary>
      /// Holds the destination path passed to the two-argument downloadFile.
      /// </summary>
      [Modifiers(Modifiers.Final | Modifiers.Synthetic)]
      internal string logfile;

      [LineNumberTable(53)]
      [MethodImpl(MethodImplOptions.NoInlining)]
      internal SaveFileFunction(string str)
      {
        this.logfile = str;
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      [Signature("(Lfm/mitavik/DataBuffer;)Lfm/mitavik/Future<Ljava/lang/Object;>;")]
      [LineNumberTable(new byte[] {159, 129, 162, 109, 108, 122, 103})]
      public Future invoke(DataBuffer buffer)
      {
        // Opens the file for writing and writes the buffer's slice from getIndex for getLength
        // bytes rather than the whole backing array. For example, index 4 and length 10 write
        // bytes 4 through 13.
        FileStream fileStream = new FileStream(this.logfile);
        fileStream.open(FileStreamAccess.Write);
        fileStream.write(buffer.getData(), buffer.getIndex(), buffer.getLength());
        fileStream.close();
        // Returns a future that is already resolved once the file has been closed.
        return PromiseBase.resolveNow();
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      [Modifiers(Modifiers.Public | Modifiers.Synthetic | Modifiers.Bridge)]
      [LineNumberTable(53)]
      public object invoke(object obj)
      {
        return (object) this.invoke((DataBuffer) obj);
      }
    }
  }
}
