/*
 * Performs one name lookup off the calling thread and reports the result through an IAction2
 * callback. The constructor stores the name, callback and opaque state. resolve starts a
 * ManagedThread running ResolveTask. That task asks InetAddress.getAllByName for every address of
 * the name and collects each as a text address. It then invokes the callback with those strings
 * and the original state. A failed lookup is logged, and the callback is still invoked with an
 * empty array.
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
     * Resolves a DNS entry and stores the result in an <c>ArrayList<string></c>.
     */
    public class DnsRequest : j.lang.Object
    {
        private string _name;
        [IKVM.Attributes.Signature("Lfm/mitavik/IAction2<[Ljava/lang/String;Ljava/lang/Object;>;")]
        private IAction2 _callback;
        /// <summary>
        /// Opaque caller value that is never read here, only handed back to the callback.
        /// </summary>
        private object _state;

        /**
         * Creates a new DNS lookup request.
         * @param name The name to lookup.
         * @param callback The callback to fire once the name has been resolved or failure has occured.
         */
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTable(
            new byte[] {
                159, 138, 162, 105, 104, 104, 104
            })]
        [IKVM.Attributes.Signature("(Ljava/lang/String;Lfm/mitavik/IAction2<[Ljava/lang/String;Ljava/lang/Object;>;Ljava/lang/Object;)V")]
        public DnsRequest(string name, IAction2 callback, object state)
        {
            _name = name;
            _callback = callback;
            _state = state;
        }

        /**
         * Initiates the DNS lookup.
         */
        [IKVM.Attributes.LineNumberTable(
            new byte[] {
                159, 129, 130, 241, 85, 104
            })]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void resolve()
        {
            // Makes sure ManagedThread's static initialization has run before the thread object is
            // built.
            ManagedThread.ensureInitialized();
            // resolve returns as soon as the thread is started, so the callback arrives later on
            // that thread, not on the caller's.
            new ManagedThread(new DnsRequest.ResolveTask(this)).start();
        }

        /// <summary>
        /// Static accessors that let the nested ResolveTask read the request's private fields.
        /// </summary>
        [IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Synthetic)]
        [IKVM.Attributes.LineNumberTable(6)]
        internal static string accessName(DnsRequest x0)
        {
            return x0._name;
        }

        [IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Synthetic)]
        [IKVM.Attributes.LineNumberTable(6)]
        internal static IAction2 accessCallback(DnsRequest x0)
        {
            return x0._callback;
        }

        [IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Synthetic)]
        [IKVM.Attributes.LineNumberTable(6)]
        internal static object accessState(DnsRequest x0)
        {
            return x0._state;
        }

        /**
         * Gets the name being resolved.
         * @return The name.
         */
        [IKVM.Attributes.LineNumberTable(30)]
        public virtual string getName()
        {
            return _name;
        }

        [IKVM.Attributes.Signature("()Lfm/mitavik/IAction2<[Ljava/lang/String;Ljava/lang/Object;>;")]
        [IKVM.Attributes.LineNumberTable(38)]
        public virtual IAction2 getCallback()
        {
            return _callback;
        }

        [IKVM.Attributes.LineNumberTable(46)]
        public virtual object getState()
        {
            return _state;
        }

        [System.Runtime.CompilerServices.SpecialName]
        [IKVM.Attributes.Signature("Ljava/lang/Object;Lfm/mitavik/IAction1<Lfm/mitavik/ManagedThread;>;")]
        [IKVM.Attributes.EnclosingMethod("fm.mitavik.DnsRequest", "resolve", "()V")]
        internal class ResolveTask : j.lang.Object, IAction1
        {
            [IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Final | IKVM.Attributes.Modifiers.Synthetic)]
            internal DnsRequest request;

            [IKVM.Attributes.LineNumberTable(
                new byte[] {
                    159, 128, 162, 167, 114, 148, 15, 255,
                    1, 72, 227, 61, 131, 189, 127, 14
                })]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public virtual void invoke(ManagedThread p)
            {
                // The list is created outside the try, so the callback still has an array to send
                // when the lookup throws.
                java.util.ArrayList value = new java.util.ArrayList();
                try
                {
                    // getAllByName can return several addresses for one name, for example both an
                    // IPv4 and an IPv6 address, and each becomes one entry.
                    jn.InetAddress[] allByName = jn.InetAddress.getAllByName(DnsRequest.accessName(request));
                    int count = allByName.Length;
                    for (int i = 0; i < count; i++)
                    {
                        jn.InetAddress inetAddress = allByName[i];
                        string hostAddress = inetAddress.getHostAddress();
                        value.add(hostAddress);
                    }
                }
                catch (j.lang.Exception ex)
                {
                    // If getAllByName throws, nothing has been added, so the callback below
                    // receives an empty array.
                    Log.error(StringExtensions.format("Could not resolve DNS name '{0}'.", DnsRequest.accessName(request)), ex);
                }
                // Runs on both paths, so the callback is invoked once per run. The sized array
                // lets toArray return a string[] of exactly the collected length.
                DnsRequest.accessCallback(request).invoke((string[])value.toArray(new string[value.size()]), DnsRequest.accessState(request));
            }

            [IKVM.Attributes.LineNumberTable(55)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal ResolveTask(DnsRequest a)
            {
                this.request = a;
            }

            /// <summary>
            /// Untyped IAction1 entry point used by ManagedThread; it casts to ManagedThread and
            /// forwards to the typed overload.
            /// </summary>
            [IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Public | IKVM.Attributes.Modifiers.Bridge | IKVM.Attributes.Modifiers.Synthetic)]
            [IKVM.Attributes.LineNumberTable(55)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public virtual void invoke(object obj) => invoke((ManagedThread)obj);
        }
    }
}
