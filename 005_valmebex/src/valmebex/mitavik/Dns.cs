/*
 * Turns host names into lists of IP address strings, either through a callback with caller state
 * or through a returned Future. The callback form hands the work to DnsRequest. If starting that
 * request throws, the exception is logged and the callback gets an empty array. The Future form
 * wraps a Promise in a ResolveCallback that resolves it with a non-empty address list and rejects
 * it otherwise. A static logger, set up by the static constructor, is shared by all calls.
 */
using System;

using j = java;
using ji = java.io;
using jn = java.net;
using jt = java.text;
using jtc = java.util.concurrent;

namespace valmebex.mitavik
{
    /**
     * Use to resolve DNS names (blocking calls).
     * This class should not be used on the main thread as it can block the main thread and cause lockups.
     */
    public abstract class Dns : j.lang.Object
    {
        private static ILog __log;

        /**
         * Resolves the specified DNS name into one or more IP addresses.
         * @param name The dns name to resolve.
         * @param callback The <c>IAction2<string[]><c>that will be called once the name has been resolved or failure occurs. 
         * @param state State that is passed back into the callback.
         */
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTable(
            new byte[] {
                159, 131, 98, 255, 6, 69, 227, 61,
                98, 119, 142
            })]
        [IKVM.Attributes.Signature("(Ljava/lang/String;Lfm/mitavik/IAction2<[Ljava/lang/String;Ljava/lang/Object;>;Ljava/lang/Object;)V")]
        public static void resolve(string name, IAction2 callback, object state)
        {
            // The callback gets an answer either way: from the request when it completes, or here
            // with an empty array if starting it throws.
            try
            {
                new DnsRequest(name, callback, state).resolve();
            }
            catch (j.lang.Exception ex)
            {
                __log.error(StringExtensions.format("Could not resolve DNS name '{0}'.", name), ex);
                // The state is passed back unchanged, even on failure.
                callback.invoke(new string[0], state);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTable(
            new byte[] {
                159, 138, 66, 99, 100, 139, 100, 233,
                74, 139
            })]
        [IKVM.Attributes.Signature("(Lfm/mitavik/Promise<[Ljava/lang/String;>;Ljava/lang/String;)V")]
        private static void doResolve(Promise promise, string hostname)
        {
            Dns.ResolveCallback _9_onResolve = null;
            // A null hostname never starts a lookup, and the promise resolves with null instead of
            // being rejected.
            if (hostname == null)
            {
                promise.resolve(null);
            }
            else
            {
                // The adapter turns the callback result into promise settlement. The state
                // argument is null because the promise and hostname travel inside the adapter.
                _9_onResolve = new Dns.ResolveCallback(promise, hostname);
                resolve(hostname, _9_onResolve, null);
            }
        }

        [IKVM.Attributes.LineNumberTable(8)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Dns()
        {
        }

        [IKVM.Attributes.LineNumberTable(
            new byte[] {
                159, 127, 66, 103, 104
            })]
        [IKVM.Attributes.Signature("(Ljava/lang/String;)Lfm/mitavik/Future<[Ljava/lang/String;>;")]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Future resolve(string hostname)
        {
            Promise promise;
            // The promise is returned right after the lookup is started, and the caller sees the
            // addresses when it settles.
            doResolve(promise = new Promise(), hostname);
            return promise;
        }

        [IKVM.Attributes.LineNumberTable(
            new byte[] {
                159, 139, 66, 112
            })]
        static Dns()
        {
            // A C# static constructor runs before first use of any static member, so the logger
            // exists before resolve can log.
            __log = Log.getLogger(ikvm.@internal.ClassLiteral<Dns>.Value);
        }

        /// <summary>
        /// Its body is empty, so calling it only causes the static constructor to run if it has not
        /// run yet.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        protected internal static void ensureInitialized() { }

        [System.Runtime.CompilerServices.SpecialName]
        [IKVM.Attributes.Signature("Ljava/lang/Object;Lfm/mitavik/IAction2<[Ljava/lang/String;Ljava/lang/Object;>;")]
        [IKVM.Attributes.EnclosingMethod("fm.mitavik.Dns", "doResolve", "(Lfm.mitavik.Promise;Ljava.lang.String;)V")]
        internal sealed class ResolveCallback : j.lang.Object, IAction2
        {
            [IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Final | IKVM.Attributes.Modifiers.Synthetic)]
            internal Promise promise;
            [IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Final | IKVM.Attributes.Modifiers.Synthetic)]
            internal string hostname;

            [IKVM.Attributes.LineNumberTable(
                new byte[] {
                    159, 137, 162, 109, 144, 159, 3
                })]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void invoke(string[] ips, object state)
            {
                // Both null and zero-length arrays count as failure, which matches the empty array
                // that resolve and DnsRequest pass when a lookup fails.
                if ((ips != null) && (ArrayExtensions.getLength(ips) > 0))
                {
                    this.promise.resolve(ips);
                }
                else
                {
                    this.promise.reject(new j.lang.Exception(
                        StringExtensions.format(
                            "Hostname {0} could not be resolved.",
                            this.hostname)));
                }
            }

            [IKVM.Attributes.LineNumberTable(21)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal ResolveCallback(Promise p, string str)
            {
                promise = p;
                hostname = str;
            }

            /// <summary>
            /// Untyped IAction2 entry point; it casts the first argument to string[] and forwards
            /// to the typed overload.
            /// </summary>
            [IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Public | IKVM.Attributes.Modifiers.Bridge | IKVM.Attributes.Modifiers.Synthetic)]
            [IKVM.Attributes.LineNumberTable(21)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void invoke(object obj1, object obj2)
            {
                invoke((string[])obj1, obj2);
            }
        }
    }
}
