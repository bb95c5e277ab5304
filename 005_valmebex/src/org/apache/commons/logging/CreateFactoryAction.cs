/*
 * Packages a LogFactory.createFactory call and its class name and class loader as a
 * PrivilegedAction whose run returns the created factory.
 */
using ikvm.@internal;
using java.lang;
using java.security;
using org.apache.commons.logging;

namespace org.apache.commons.logging
{
	internal sealed class CreateFactoryAction : Object, PrivilegedAction
	{
		private string factoryClass;

		private ClassLoader classLoader;

		internal CreateFactoryAction(string factoryClass, ClassLoader classLoader)
		{
			this.factoryClass = factoryClass;
			this.classLoader = classLoader;
		}

		public object run()
		{
			return LogFactory.createFactory(factoryClass, classLoader);
		}
	}
}
