/*
 * Declares an interface, marked as a Java functional interface, for looking up BSON codecs through
 * getCodecFor, getCodecRegistry and hasCodecFor. It also carries a nested helper that calls
 * Spring's Assert.notNull through IKVM's dynamic binder. The helper resolves the method handle on
 * its first call and keeps it in a static field of the interface. It keeps a lazily made caller
 * identity in another static field the same way.
 */
#pragma warning disable 1591, 0612, 0915, 0108

namespace org.springframework.data.mongodb
{
    [global::java.lang.FunctionalInterfaceAttribute()]
    public interface CodecRegistryProvider
    {
        internal static global::IKVM.Runtime.MHV<object, string> assertNotNullHandle;

        [global::System.Runtime.CompilerServices.SpecialName]
        private static global::ikvm.@internal.CallerID callerId;

        /// <summary>
        /// The signature records the Java generics: getCodecFor takes Class&lt;T&gt; and returns
        /// Optional&lt;Codec&lt;T&gt;&gt;.
        /// </summary>
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public)]
        [global::IKVM.Attributes.SignatureAttribute("<T:Ljava/lang/Object;>(Ljava/lang/Class<TT;>;)Ljava/util/Optional<Lorg/bson/codecs/Codec<TT;>;>;")]
        global::java.util.Optional getCodecFor(global::java.lang.Class type);

        global::org.bson.codecs.configuration.CodecRegistry getCodecRegistry();

        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public)]
        [global::IKVM.Attributes.SignatureAttribute("(Ljava/lang/Class<*>;)Z")]
        bool hasCodecFor(global::java.lang.Class type);

        private static class AssertBinder
        {
            internal static void NotNull(object value, string message)
            {
                // Binds the handle only on the first call; later calls reuse the stored handle.
                if(assertNotNullHandle == null)
                    assertNotNullHandle = global::IKVM.Runtime.ByteCodeHelper.DynamicBinderMemberLookup<global::IKVM.Runtime.MHV<object, string>>(6, "org.springframework.util.Assert", "notNull", "(Ljava.lang.Object;Ljava.lang.String;)V", GetCallerId());
                assertNotNullHandle.Invoke(value, message);
            }

            internal static global::ikvm.@internal.CallerID GetCallerId()
            {
                // Creates the InterfaceCallerId once and returns the same instance on later calls.
                if(callerId == null)
                    callerId = new InterfaceCallerId();
                return callerId;
            }
        }

        private sealed class InterfaceCallerId : global::ikvm.@internal.CallerID
        {
            internal InterfaceCallerId()
            {
            }
        }
    }
}
#pragma warning restore 1591, 0612, 0915, 0108
