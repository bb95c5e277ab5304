/*
 * Binds the Spring ResolvableType and MethodParameter members used by ReturnTypeParser through
 * IKVM's dynamic member lookup, on first use. Each method handle or class literal is cached in a
 * static field of the interface. Each DynamicBinder helper checks its field, does the lookup once
 * if the field is null, then invokes the cached handle, so later calls skip the lookup. All
 * lookups pass one lazily created CallerId as the caller identity. __Methods exposes the static
 * resolveType to .NET callers.
 */
namespace org.springdoc.core
{
	#pragma warning disable 1591

	public partial interface ReturnTypeParser
	{
		/// <summary>
		/// Cached handles and class literals, one per bound member. Each starts null, is assigned
		/// by the matching DynamicBinder method on its first call, and is reused after that.
		/// </summary>
		internal static IKVM.Runtime.MH<java.lang.Class, object> forClassMethod;
		/// <summary>
		/// Caller identity shared by every lookup in this interface; filled on demand by
		/// GetCallerId.
		/// </summary>
		private static ikvm.@internal.CallerID callerId;
		internal static IKVM.Runtime.MH<object> noneField;
		internal static IKVM.Runtime.MH<object, java.lang.Class> resolveMethod;
		internal static IKVM.Runtime.MH<java.lang.reflect.Type, object> forTypeMethod;
		internal static IKVM.Runtime.MH<object, bool> hasUnresolvableGenericsMethod;
		internal static IKVM.Runtime.MH<object, java.lang.reflect.Type> getTypeMethod;
		internal static IKVM.Runtime.MH<object, bool> hasGenericsMethod;
		internal static IKVM.Runtime.MH<object, object> getGenericsMethod;
		internal static IKVM.Runtime.MH<object, java.lang.Class> getRawClassMethod;
		internal static IKVM.Runtime.MH<java.lang.Class, object, object> forClassWithGenericTypesMethod;
		internal static java.lang.Class resolvableTypeArrayClass;
		internal static java.lang.Class resolvableTypeClass;
		internal static IKVM.Runtime.MH<java.lang.Class, java.lang.Class[], object> forClassWithGenericClassesMethod;
		internal static IKVM.Runtime.MH<java.lang.reflect.Type, object, object> forTypeWithOwnerMethod;
		internal static IKVM.Runtime.MH<object, object> getSuperTypeMethod;
		internal static IKVM.Runtime.MH<object, object> getInterfacesMethod;
		internal static java.lang.Class methodParameterClass;
		internal static IKVM.Runtime.MH<object, java.lang.reflect.Type> getGenericParameterTypeMethod;
		internal static IKVM.Runtime.MH<object, java.lang.Class> getContainingClassMethod;
		internal static IKVM.Runtime.MH<object, java.lang.Class> getParameterTypeMethod;

		/// <summary>
		/// Implementers return the reflective type for a Spring MethodParameter, which is passed
		/// untyped as object because that type is only bound dynamically here.
		/// </summary>
		java.lang.reflect.Type getReturnType(object methodParameter);

		/// <summary>
		/// Every helper follows one pattern: if its cache field is null, look up the member by
		/// reference kind, declaring class name, member name and JVM descriptor, store the typed
		/// handle, then invoke it. The handle's generic arguments must line up with the
		/// descriptor's parameters and return type. ResolvableType and MethodParameter values
		/// travel as object.
		/// </summary>
		private static class DynamicBinder
		{
			/// <summary>
			/// JVM method handle reference kinds: 2 reads a static field, 5 calls an instance
			/// method, 6 calls a static method. They tell the lookup how the member is reached.
			/// </summary>
			private const int RefGetStatic = 2;
			private const int RefInvokeVirtual = 5;
			private const int RefInvokeStatic = 6;

			internal static object ForClass(java.lang.Class type)
			{
				// Static call, so the Class argument is passed straight through and the result is
				// a ResolvableType typed as object.
				if (ReturnTypeParser.forClassMethod == null) ReturnTypeParser.forClassMethod = IKVM.Runtime.ByteCodeHelper.DynamicBinderMemberLookup<IKVM.Runtime.MH<java.lang.Class, object>>(RefInvokeStatic, "org.springframework.core.ResolvableType", "forClass", "(Ljava.lang.Class;)Lorg.springframework.core.ResolvableType;", GetCallerId());
				return ReturnTypeParser.forClassMethod.Invoke(type);
			}

			internal static ikvm.@internal.CallerID GetCallerId()
			{
				// Creates the single CallerId on first request. Every lookup below passes this
				// same instance, so all bindings report the same caller.
				if (ReturnTypeParser.callerId == null) ReturnTypeParser.callerId = new ReturnTypeParser.CallerId();
				return ReturnTypeParser.callerId;
			}

			internal static object None()
			{
				// Uses RefGetStatic to read the static NONE field rather than calling a method, so
				// the handle takes no argument and just returns the field's value.
				if (ReturnTypeParser.noneField == null) ReturnTypeParser.noneField = IKVM.Runtime.ByteCodeHelper.DynamicBinderMemberLookup<IKVM.Runtime.MH<object>>(RefGetStatic, "org.springframework.core.ResolvableType", "NONE", "Lorg.springframework.core.ResolvableType;", GetCallerId());
				return ReturnTypeParser.noneField.Invoke();
			}

			internal static java.lang.Class Resolve(object resolvableType)
			{
				// Instance method: the ResolvableType passed in is the handle's only argument and
				// acts as the receiver of resolve().
				if (ReturnTypeParser.resolveMethod == null) ReturnTypeParser.resolveMethod = IKVM.Runtime.ByteCodeHelper.DynamicBinderMemberLookup<IKVM.Runtime.MH<object, java.lang.Class>>(RefInvokeVirtual, "org.springframework.core.ResolvableType", "resolve", "()Ljava.lang.Class;", GetCallerId());
				return ReturnTypeParser.resolveMethod.Invoke(resolvableType);
			}

			internal static object ForType(java.lang.reflect.Type type)
			{
				if (ReturnTypeParser.forTypeMethod == null) ReturnTypeParser.forTypeMethod = IKVM.Runtime.ByteCodeHelper.DynamicBinderMemberLookup<IKVM.Runtime.MH<java.lang.reflect.Type, object>>(RefInvokeStatic, "org.springframework.core.ResolvableType", "forType", "(Ljava.lang.reflect.Type;)Lorg.springframework.core.ResolvableType;", GetCallerId());
				return ReturnTypeParser.forTypeMethod.Invoke(type);
			}

			internal static bool HasUnresolvableGenerics(object resolvableType)
			{
				if (ReturnTypeParser.hasUnresolvableGenericsMethod == null) ReturnTypeParser.hasUnresolvableGenericsMethod = IKVM.Runtime.ByteCodeHelper.DynamicBinderMemberLookup<IKVM.Runtime.MH<object, bool>>(RefInvokeVirtual, "org.springframework.core.ResolvableType", "hasUnresolvableGenerics", "()Z", GetCallerId());
				return ReturnTypeParser.hasUnresolvableGenericsMethod.Invoke(resolvableType);
			}

			internal static java.lang.reflect.Type GetTypeOf(object resolvableType)
			{
				if (ReturnTypeParser.getTypeMethod == null) ReturnTypeParser.getTypeMethod = IKVM.Runtime.ByteCodeHelper.DynamicBinderMemberLookup<IKVM.Runtime.MH<object, java.lang.reflect.Type>>(RefInvokeVirtual, "org.springframework.core.ResolvableType", "getType", "()Ljava.lang.reflect.Type;", GetCallerId());
				return ReturnTypeParser.getTypeMethod.Invoke(resolvableType);
			}

			internal static bool HasGenerics(object resolvableType)
			{
				if (ReturnTypeParser.hasGenericsMethod == null) ReturnTypeParser.hasGenericsMethod = IKVM.Runtime.ByteCodeHelper.DynamicBinderMemberLookup<IKVM.Runtime.MH<object, bool>>(RefInvokeVirtual, "org.springframework.core.ResolvableType", "hasGenerics", "()Z", GetCallerId());
				return ReturnTypeParser.hasGenericsMethod.Invoke(resolvableType);
			}

			internal static object GetGenerics(object resolvableType)
			{
				// The result is a ResolvableType array, typed as object to match the array
				// descriptor used in the lookup.
				if (ReturnTypeParser.getGenericsMethod == null) ReturnTypeParser.getGenericsMethod = IKVM.Runtime.ByteCodeHelper.DynamicBinderMemberLookup<IKVM.Runtime.MH<object, object>>(RefInvokeVirtual, "org.springframework.core.ResolvableType", "getGenerics", "()[Lorg.springframework.core.ResolvableType;", GetCallerId());
				return ReturnTypeParser.getGenericsMethod.Invoke(resolvableType);
			}

			internal static java.lang.Class GetRawClass(object resolvableType)
			{
				if (ReturnTypeParser.getRawClassMethod == null) ReturnTypeParser.getRawClassMethod = IKVM.Runtime.ByteCodeHelper.DynamicBinderMemberLookup<IKVM.Runtime.MH<object, java.lang.Class>>(RefInvokeVirtual, "org.springframework.core.ResolvableType", "getRawClass", "()Ljava.lang.Class;", GetCallerId());
				return ReturnTypeParser.getRawClassMethod.Invoke(resolvableType);
			}

			/// <summary>
			/// This overload takes generics already wrapped as a ResolvableType array. It binds the
			/// forClassWithGenerics descriptor with a ResolvableType[] parameter and has its own
			/// cache field, separate from the Class[] overload below.
			/// </summary>
			internal static object ForClassWithGenerics(java.lang.Class type, object generics)
			{
				if (ReturnTypeParser.forClassWithGenericTypesMethod == null) ReturnTypeParser.forClassWithGenericTypesMethod = IKVM.Runtime.ByteCodeHelper.DynamicBinderMemberLookup<IKVM.Runtime.MH<java.lang.Class, object, object>>(RefInvokeStatic, "org.springframework.core.ResolvableType", "forClassWithGenerics", "(Ljava.lang.Class;[Lorg.springframework.core.ResolvableType;)Lorg.springframework.core.ResolvableType;", GetCallerId());
				return ReturnTypeParser.forClassWithGenericTypesMethod.Invoke(type, generics);
			}

			internal static java.lang.Class ResolvableTypeArrayClass()
			{
				// Obtains the ResolvableType[] class literal by name and caches it; the leading [
				// marks an array type in the JVM class name.
				if (ReturnTypeParser.resolvableTypeArrayClass == null) ReturnTypeParser.resolvableTypeArrayClass = IKVM.Runtime.ByteCodeHelper.DynamicClassLiteral("[Lorg.springframework.core.ResolvableType;", GetCallerId());
				return ReturnTypeParser.resolvableTypeArrayClass;
			}

			internal static java.lang.Class ResolvableTypeClass()
			{
				if (ReturnTypeParser.resolvableTypeClass == null) ReturnTypeParser.resolvableTypeClass = IKVM.Runtime.ByteCodeHelper.DynamicClassLiteral("org.springframework.core.ResolvableType", GetCallerId());
				return ReturnTypeParser.resolvableTypeClass;
			}

			/// <summary>
			/// This Class[] overload of forClassWithGenerics is cached in
			/// forClassWithGenericClassesMethod, so binding one overload never fills the other's
			/// field.
			/// </summary>
			internal static object ForClassWithGenerics(java.lang.Class type, java.lang.Class[] generics)
			{
				if (ReturnTypeParser.forClassWithGenericClassesMethod == null) ReturnTypeParser.forClassWithGenericClassesMethod = IKVM.Runtime.ByteCodeHelper.DynamicBinderMemberLookup<IKVM.Runtime.MH<java.lang.Class, java.lang.Class[], object>>(RefInvokeStatic, "org.springframework.core.ResolvableType", "forClassWithGenerics", "(Ljava.lang.Class;[Ljava.lang.Class;)Lorg.springframework.core.ResolvableType;", GetCallerId());
				return ReturnTypeParser.forClassWithGenericClassesMethod.Invoke(type, generics);
			}

			internal static object ForType(java.lang.reflect.Type type, object owner)
			{
				// The two-argument forType also takes an owner ResolvableType. Its handle is
				// cached apart from the one-argument ForType.
				if (ReturnTypeParser.forTypeWithOwnerMethod == null) ReturnTypeParser.forTypeWithOwnerMethod = IKVM.Runtime.ByteCodeHelper.DynamicBinderMemberLookup<IKVM.Runtime.MH<java.lang.reflect.Type, object, object>>(RefInvokeStatic, "org.springframework.core.ResolvableType", "forType", "(Ljava.lang.reflect.Type;Lorg.springframework.core.ResolvableType;)Lorg.springframework.core.ResolvableType;", GetCallerId());
				return ReturnTypeParser.forTypeWithOwnerMethod.Invoke(type, owner);
			}

			internal static object GetSuperType(object resolvableType)
			{
				if (ReturnTypeParser.getSuperTypeMethod == null) ReturnTypeParser.getSuperTypeMethod = IKVM.Runtime.ByteCodeHelper.DynamicBinderMemberLookup<IKVM.Runtime.MH<object, object>>(RefInvokeVirtual, "org.springframework.core.ResolvableType", "getSuperType", "()Lorg.springframework.core.ResolvableType;", GetCallerId());
				return ReturnTypeParser.getSuperTypeMethod.Invoke(resolvableType);
			}

			internal static object GetInterfaces(object resolvableType)
			{
				if (ReturnTypeParser.getInterfacesMethod == null) ReturnTypeParser.getInterfacesMethod = IKVM.Runtime.ByteCodeHelper.DynamicBinderMemberLookup<IKVM.Runtime.MH<object, object>>(RefInvokeVirtual, "org.springframework.core.ResolvableType", "getInterfaces", "()[Lorg.springframework.core.ResolvableType;", GetCallerId());
				return ReturnTypeParser.getInterfacesMethod.Invoke(resolvableType);
			}

			internal static java.lang.Class MethodParameterClass()
			{
				// Class literal for MethodParameter, cached the same way as the ResolvableType
				// literals.
				if (ReturnTypeParser.methodParameterClass == null) ReturnTypeParser.methodParameterClass = IKVM.Runtime.ByteCodeHelper.DynamicClassLiteral("org.springframework.core.MethodParameter", GetCallerId());
				return ReturnTypeParser.methodParameterClass;
			}

			internal static java.lang.reflect.Type GetGenericParameterType(object methodParameter)
			{
				// Returns the generic parameter type, which may be parameterized, as opposed to
				// GetParameterType's raw Class.
				if (ReturnTypeParser.getGenericParameterTypeMethod == null) ReturnTypeParser.getGenericParameterTypeMethod = IKVM.Runtime.ByteCodeHelper.DynamicBinderMemberLookup<IKVM.Runtime.MH<object, java.lang.reflect.Type>>(RefInvokeVirtual, "org.springframework.core.MethodParameter", "getGenericParameterType", "()Ljava.lang.reflect.Type;", GetCallerId());
				return ReturnTypeParser.getGenericParameterTypeMethod.Invoke(methodParameter);
			}

			internal static java.lang.Class GetContainingClass(object methodParameter)
			{
				// Returns the class that holds the parameter's method, bound as an instance call
				// on the MethodParameter.
				if (ReturnTypeParser.getContainingClassMethod == null) ReturnTypeParser.getContainingClassMethod = IKVM.Runtime.ByteCodeHelper.DynamicBinderMemberLookup<IKVM.Runtime.MH<object, java.lang.Class>>(RefInvokeVirtual, "org.springframework.core.MethodParameter", "getContainingClass", "()Ljava.lang.Class;", GetCallerId());
				return ReturnTypeParser.getContainingClassMethod.Invoke(methodParameter);
			}

			internal static java.lang.Class GetParameterType(object methodParameter)
			{
				// Returns the raw Class of the parameter, bound through the same instance-call
				// pattern as GetContainingClass.
				if (ReturnTypeParser.getParameterTypeMethod == null) ReturnTypeParser.getParameterTypeMethod = IKVM.Runtime.ByteCodeHelper.DynamicBinderMemberLookup<IKVM.Runtime.MH<object, java.lang.Class>>(RefInvokeVirtual, "org.springframework.core.MethodParameter", "getParameterType", "()Ljava.lang.Class;", GetCallerId());
				return ReturnTypeParser.getParameterTypeMethod.Invoke(methodParameter);
			}
		}

		/// <summary>
		/// Empty CallerID subclass. GetCallerId creates one instance and shares it across every
		/// lookup in this interface.
		/// </summary>
		private sealed class CallerId : ikvm.@internal.CallerID
		{
			internal CallerId()
			{
			}
		}

		/// <summary>
		/// The attribute hides this class from Java. It lets .NET code call the interface's static
		/// resolveType, forwarding the type and context class unchanged.
		/// </summary>
		[IKVM.Attributes.HideFromJava]
		public static class __Methods
		{
			public static java.lang.reflect.Type resolveType(java.lang.reflect.Type type, java.lang.Class contextClass) => ReturnTypeParser.resolveType(type, contextClass);
		}
	}

	#pragma warning restore 1591
}
