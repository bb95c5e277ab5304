/*
 * Holds process-wide logging settings in static state: a default level, a map of per-tag level
 * overrides, and the registered log providers. getTagLogLevel finds a tag's effective level by
 * checking the override map first and falling back to the default. addLogProvider,
 * removeLogProvider and clearLogProviders take __lock and update the provider array and count
 * together. The getters read the fields without taking the lock.
 */
namespace valmebex.mitavik
{
    using System;
    using System.Runtime.CompilerServices;
	using IKVM.Attributes;
	
	internal class LogConfiguration : global::java.lang.Object
	{
		/// <summary>
		/// Monitor held by the three provider-changing methods, so that the array and the count
		/// change as one step.
		/// </summary>
		private static   object __lock;
		private static   valmebex.mitavik.LogProvider[] __logProviders;
		/// <summary>
		/// Kept equal to the length of __logProviders by each locked method; getHasProviders reads
		/// this count instead of the array.
		/// </summary>
		private static   int __providerCount;
		private static   valmebex.mitavik.LogLevel _defaultLogLevel;
		[IKVM.Attributes.SignatureAttribute("Ljava/util/HashMap<Ljava/lang/String;Lfm/mitavik/LogLevel;>;")]
		private static   global::java.util.HashMap _tagOverrides;
		
		[LineNumberTable(new byte[] { 159, 133, 162, 103, 110, 151 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static valmebex.mitavik.LogLevel getTagLogLevel(string tag)
		{
			// Example: with the default at Info and an override mapping "net" to Debug, tag "net"
			// yields Debug and any other tag yields Info.
			valmebex.mitavik.LogLevel result = LogConfiguration.getDefaultLogLevel();
			if (LogConfiguration.getTagOverrides().containsKey(tag)) {
				result = (valmebex.mitavik.LogLevel) valmebex.mitavik.HashMapExtensions.getItem(LogConfiguration.getTagOverrides()).@get(tag);
			}
			return result;
		}
		
		[LineNumberTable(31)]
		public static bool getHasProviders()
		{
			return __providerCount > 0;
		}
		
		[LineNumberTable(35)]
		public static valmebex.mitavik.LogProvider[] getLogProviders()
		{
			return __logProviders;
		}
		
		[LineNumberTable(27)]
		public static valmebex.mitavik.LogLevel getDefaultLogLevel()
		{
			return _defaultLogLevel;
		}
		
		[Signature("()Ljava/util/HashMap<Ljava/lang/String;Lfm/mitavik/LogLevel;>;")]
		[LineNumberTable(47)]
		public static global::java.util.HashMap getTagOverrides()
		{
			// Returns the live map, not a copy, so callers add overrides by putting entries into
			// it; setTagOverrides is private and is only used by the static constructor.
			return _tagOverrides;
		}
		
		[LineNumberTable(new byte[] { 159, 140, 162, 109, 108, 105, 109, 119, 112 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void addLogProvider(valmebex.mitavik.LogProvider provider)
		{
			object lockObject;
			global::System.Threading.Monitor.Enter(lockObject = LogConfiguration.__lock);
			try {
				// The list is built from the current array and turned back into a new array by
				// toArray, so the field is reassigned rather than edited in place. Adding the same
				// provider twice stores it twice and raises the count to 2.
				global::java.util.ArrayList providers = valmebex.mitavik.ArrayListExtensions.createArray((object[]) LogConfiguration.__logProviders);
				{
					providers.@add(provider);
					LogConfiguration.__providerCount++;
					LogConfiguration.__logProviders = (valmebex.mitavik.LogProvider[]) (object[]) providers.toArray(new valmebex.mitavik.LogProvider[0]);
				}
			} finally {
				global::System.Threading.Monitor.Exit(lockObject);
			}
		}
		
		[LineNumberTable(new byte[] { 159, 124, 130, 103 })]
		public static void setDefaultLogLevel(valmebex.mitavik.LogLevel value)
		{
			_defaultLogLevel = value;
		}
		
		[LineNumberTable(new byte[] { 159, 137, 66, 109, 108, 103, 112 })]
		public static void clearLogProviders()
		{
			object lockObject;
			global::System.Threading.Monitor.Enter(lockObject = LogConfiguration.__lock);
			try {
				// A fresh empty array, not null, so getLogProviders callers can iterate it without
				// a null check.
				LogConfiguration.__logProviders = new valmebex.mitavik.LogProvider[0];
				LogConfiguration.__providerCount = 0;
			} finally {
				global::System.Threading.Monitor.Exit(lockObject);
			}
		}
		
		[LineNumberTable(new byte[] { 159, 127, 130, 109, 108, 106, 139, 109, 119, 120 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool removeLogProvider(valmebex.mitavik.LogProvider provider)
		{
			object lockObject;
			global::System.Threading.Monitor.Enter(lockObject = LogConfiguration.__lock);
			try {
				global::java.util.ArrayList providers = valmebex.mitavik.ArrayListExtensions.createArray((object[]) LogConfiguration.__logProviders);
				// ArrayList.remove drops only the first equal entry, so a provider added twice
				// needs two calls. A provider that is not present returns false and leaves both
				// the array and the count unchanged.
				if (!providers.@remove((object) provider)) {
					return false;
				}
				LogConfiguration.__providerCount--;
				LogConfiguration.__logProviders = (valmebex.mitavik.LogProvider[]) (object[]) providers.toArray(new valmebex.mitavik.LogProvider[0]);
				return true;
			} finally {
				global::System.Threading.Monitor.Exit(lockObject);
			}
		}
		
		[Signature("(Ljava/util/HashMap<Ljava/lang/String;Lfm/mitavik/LogLevel;>;)V")]
		[LineNumberTable(new byte[] { 159, 123, 130, 103 })]
		private static void setTagOverrides(global::java.util.HashMap value)
		{
			LogConfiguration._tagOverrides = value;
		}
		
		[LineNumberTable(new byte[] { 159, 130, 162, 105 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public LogConfiguration()
		{
		}
		
		[LineNumberTable(new byte[] { 159, 129, 162, 107, 107, 108, 109 })]
		static LogConfiguration() {
			// The default level starts at Info and the provider array starts empty; since every
			// writer assigns a non-null array, getLogProviders never returns null.
			__lock = new global::java.lang.Object();
			LogConfiguration.setDefaultLogLevel(valmebex.mitavik.LogLevel.Info);
			__logProviders = new valmebex.mitavik.LogProvider[0];
			LogConfiguration.setTagOverrides(new global::java.util.HashMap());
		}
	}
}
