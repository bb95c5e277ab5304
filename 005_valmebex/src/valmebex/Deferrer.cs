/*
 * Runs a callback after a delay by blocking the calling thread, with no scheduling or
 * cancellation.
 */
using IKVM.Attributes;
using System.Runtime.CompilerServices;

namespace valmebex
{
    public class Deferrer : java.lang.Object
    {
        [LineNumberTable(new byte[] {159, 139, 130, 103, 106})]
        [Throws(new string[] {"java.lang.Exception"})]
        [Signature("(Lfm/SingleAction<Ljava/lang/Object;>;ILjava/lang/Object;)V")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void defer(SingleAction callback, int timeout, object state)
        {
            // The callback runs on the caller's thread only after the sleep returns; an exception
            // from either call reaches the caller.
            ManagedThread.sleep(timeout);
            callback.invoke(state);
        }

        [LineNumberTable(new byte[] {159, 138, 162, 105})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Deferrer()
        {
        }
    }
}
