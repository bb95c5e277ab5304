/*
 * Starts an asynchronous lookup of a host name and reports through a callback that receives a
 * string array and the caller's state. Failures are logged here, and the callback is then invoked
 * at once with an empty array.
 */
using IKVM.Attributes;
using IKVM.Runtime;
using System;
using System.Runtime.CompilerServices;

namespace valmebex
{
    public abstract class Dns : java.lang.Object
    {
        [LineNumberTable(6)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Dns()
        {
        }

        [LineNumberTable(new byte[] {159, 139, 162, 255, 6, 69, 227, 61, 98, 114, 142})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Signature("(Ljava/lang/String;Lfm/DoubleAction<[Ljava/lang/String;Ljava/lang/Object;>;Ljava/lang/Object;)V")]
        public static void resolve(string name, DoubleAction callback, object state)
        {
            try
            {
                // Only errors raised while building or starting the request are caught here; on
                // success the callback is left to the request's own thread.
                new DnsRequest(name, callback, state).resolve();
            }
            catch (Exception ex)
            {
                java.lang.Exception log;
                // Exceptions that do not map to java.lang.Exception are rethrown without logging
                // or invoking the callback.
                if ((log = ByteCodeHelper.MapException<java.lang.Exception>(ex,
                        ByteCodeHelper.MapFlags.None)) == null)
                    throw;
                Log.error(StringExtensions.format("Could not resolve DNS name '{0}'.", (object)name), log);
                // Runs synchronously on the caller's thread, so in this case the caller sees the
                // empty result before resolve returns.
                callback.invoke(new string[0], state);
            }
        }
    }
}
