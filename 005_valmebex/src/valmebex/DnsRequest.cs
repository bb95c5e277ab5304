/*
 * Holds one lookup's name, callback and state, all set in the constructor and never changed.
 * resolve hands the request to a ResolveAction on a new ManagedThread and returns at once. The
 * static nameOf, callbackOf and stateOf read the same private fields as the getters, taking the
 * request as an argument, and are visible within the assembly. Each call to resolve starts its own
 * thread, so two calls launch two separate lookups for the same request.
 */
using IKVM.Attributes;
using System.Runtime.CompilerServices;

namespace valmebex
{
    public partial class DnsRequest : java.lang.Object
    {
        private DoubleAction _callback;

        private string _name;
        private object _state;

        /// <summary>
        /// None of the arguments is checked for null; they are stored as given.
        /// </summary>
        [LineNumberTable(new byte[] {159, 137, 162, 105, 104, 104, 104})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Signature("(Ljava/lang/String;Lfm/DoubleAction<[Ljava/lang/String;Ljava/lang/Object;>;Ljava/lang/Object;)V")]
        public DnsRequest(string name, DoubleAction callback, object state)
        {
            _name = name;
            _callback = callback;
            _state = state;
        }

        [LineNumberTable(new byte[] {159, 128, 130, 243, 86})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void resolve() => new ManagedThread(new ResolveAction(this)).start();

        [Modifiers(Modifiers.Static | Modifiers.Synthetic)]
        [LineNumberTable(10)]
        internal static string nameOf(DnsRequest request) => request._name;

        [LineNumberTable(10)]
        [Modifiers(Modifiers.Static | Modifiers.Synthetic)]
        internal static DoubleAction callbackOf(DnsRequest request) => request._callback;

        [LineNumberTable(10)]
        [Modifiers(Modifiers.Static | Modifiers.Synthetic)]
        internal static object stateOf(DnsRequest request) => request._state;

        [LineNumberTable(34)]
        public virtual string getName() => _name;

        [LineNumberTable(42)]
        [Signature("()Lfm/DoubleAction<[Ljava/lang/String;Ljava/lang/Object;>;")]
        public virtual DoubleAction getCallback() => _callback;

        [LineNumberTable(50)]
        public virtual object getState() => _state;
    }
}
