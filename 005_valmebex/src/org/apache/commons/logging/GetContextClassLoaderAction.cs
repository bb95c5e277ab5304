/*
 * Exposes LogFactory.directGetContextClassLoader as a PrivilegedAction whose run returns that
 * method's result.
 */
using ikvm.@internal;
using java.lang;
using java.security;

namespace org.apache.commons.logging
{
	internal sealed class GetContextClassLoaderAction : Object, PrivilegedAction
	{
		internal GetContextClassLoaderAction()
		{
		}

		public object run()
		{
			return LogFactory.directGetContextClassLoader();
		}
	}
}
