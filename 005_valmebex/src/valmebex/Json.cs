/*
 * Static front for JSON conversion that forwards deserialize and serialize to one shared
 * JsonProvider. getProvider creates a NullJsonProvider lazily on first use; setProvider replaces
 * it, and passing null restores that default rather than leaving the field null.
 */
using System;
using IKVM.Attributes;
using ikvm.@internal;
using ikvm.runtime;

namespace valmebex
{
	public class Json : java.lang.Object
	{

        private static JsonProvider __provider;

        public static JsonProvider getProvider()
        {
            if (__provider == null)
            {
                __provider = getDefault();
            }

            return __provider;
        }

        private static JsonProvider getDefault()
        {
            return new NullJsonProvider();
        }

        /// <summary>
        /// The Signature attribute declares a Java generic return type T, while the .NET method
        /// returns plain object, so callers cast.
        /// </summary>
        [Signature("<T:Ljava/lang/Object;>(Ljava/lang/String;)TT;")]
        public static object deserialize(string valueJson)
        {
            return getProvider().deserialize(valueJson);
        }

        [Signature("<T:Ljava/lang/Object;>(TT;)Ljava/lang/String;")]
        public static string serialize(object value)
        {
            return getProvider().serialize(value);
        }
        public static void setProvider(JsonProvider value)
        {
            if (value == null)
            {
                value = getDefault();
            }
            __provider = value;
        }
        #pragma warning disable 109
    }

}
