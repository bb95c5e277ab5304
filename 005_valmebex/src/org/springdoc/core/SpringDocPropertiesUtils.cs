/*
 * Binds Spring's CollectionUtils.isEmpty overloads for collections and maps on first use, caching
 * each handle in a static field of the interface. As with the other dynamic bindings, a null field
 * triggers one lookup with the shared CallerId, and the cached handle is invoked directly after
 * that. __Methods exposes the static put overloads to .NET callers.
 */
namespace org.springdoc.core
{
	#pragma warning disable 1591

	public partial interface SpringDocPropertiesUtils
	{
		/// <summary>
		/// Handle for isEmpty(Collection); it stays null until the first IsEmpty(Collection) call.
		/// </summary>
		internal static IKVM.Runtime.MH<java.util.Collection, bool> isEmptyCollectionMethod;
		private static ikvm.@internal.CallerID callerId;
		/// <summary>
		/// Handle for isEmpty(Map), cached separately because it binds a different descriptor.
		/// </summary>
		internal static IKVM.Runtime.MH<java.util.Map, bool> isEmptyMapMethod;

		private static class DynamicBinder
		{
			private const int RefInvokeStatic = 6;

			internal static bool IsEmpty(java.util.Collection collection)
			{
				// The Map overload uses the same member name; only the descriptor's parameter type
				// selects the Collection version.
				if (SpringDocPropertiesUtils.isEmptyCollectionMethod == null) SpringDocPropertiesUtils.isEmptyCollectionMethod = IKVM.Runtime.ByteCodeHelper.DynamicBinderMemberLookup<IKVM.Runtime.MH<java.util.Collection, bool>>(RefInvokeStatic, "org.springframework.util.CollectionUtils", "isEmpty", "(Ljava.util.Collection;)Z", GetCallerId());
				return SpringDocPropertiesUtils.isEmptyCollectionMethod.Invoke(collection);
			}

			internal static ikvm.@internal.CallerID GetCallerId()
			{
				// Creates the shared CallerId on first request and returns the same instance
				// afterwards.
				if (SpringDocPropertiesUtils.callerId == null) SpringDocPropertiesUtils.callerId = new SpringDocPropertiesUtils.CallerId();
				return SpringDocPropertiesUtils.callerId;
			}

			internal static bool IsEmpty(java.util.Map map)
			{
				if (SpringDocPropertiesUtils.isEmptyMapMethod == null) SpringDocPropertiesUtils.isEmptyMapMethod = IKVM.Runtime.ByteCodeHelper.DynamicBinderMemberLookup<IKVM.Runtime.MH<java.util.Map, bool>>(RefInvokeStatic, "org.springframework.util.CollectionUtils", "isEmpty", "(Ljava.util.Map;)Z", GetCallerId());
				return SpringDocPropertiesUtils.isEmptyMapMethod.Invoke(map);
			}
		}

		private sealed class CallerId : ikvm.@internal.CallerID
		{
			internal CallerId()
			{
			}
		}

		[IKVM.Attributes.HideFromJava]
		public static class __Methods
		{
			/// <summary>
			/// The five put overloads differ only in the value's type (List, Integer, Boolean,
			/// string, Map). Each forwards name, value and the target map unchanged to the
			/// interface's static put.
			/// </summary>
			public static void put(string name, java.util.List value, java.util.Map @params) => SpringDocPropertiesUtils.put(name, value, @params);
			public static void put(string name, java.lang.Integer value, java.util.Map @params) => SpringDocPropertiesUtils.put(name, value, @params);
			public static void put(string name, java.lang.Boolean value, java.util.Map @params) => SpringDocPropertiesUtils.put(name, value, @params);
			public static void put(string name, string value, java.util.Map @params) => SpringDocPropertiesUtils.put(name, value, @params);
			public static void put(string name, java.util.Map value, java.util.Map @params) => SpringDocPropertiesUtils.put(name, value, @params);
		}
	}

	#pragma warning restore 1591
}
