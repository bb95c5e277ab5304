/*
 * Provides one static logging entry point. It forwards messages to a shared AsyncLogger created
 * with the tag "FM" and keeps level and provider settings in LogConfiguration. Each "is enabled"
 * check compares the default level's assigned value with a fixed level, so a smaller assigned
 * value means more output. Registering a provider can lower the default level but never raise it.
 * Tagged loggers are new AsyncLogger instances, and a level passed with a tag is stored as that
 * tag's override only if none exists yet.
 */
namespace valmebex.mitavik {
    using System;
    using java.lang;

    public class Log : java.lang.Object {
        /// <summary>
        /// All static message methods share this instance and its tag "FM". Loggers returned by
        /// getLogger are separate objects.
        /// </summary>
        private static ILog __staticLogger = new AsyncLogger("FM");

        public static void debug(string message) {
            __staticLogger.debug(message);
        }

        public static void error(string message, java.lang.Exception ex) {
            __staticLogger.error(message, ex);
        }

        public static void error(string message) {
            __staticLogger.error(message);
        }

        public static void warn(string message) {
            __staticLogger.warn(message);
        }

        public static bool getIsDebugEnabled() {
            // The check is true when the default level's assigned value is at or below Debug's
            // value. With a default of Info, it holds only if Info's value does not exceed
            // Debug's.
            return LogConfiguration.getDefaultLogLevel().getAssignedValue() <= LogLevel.Debug.getAssignedValue();
        }

        public static bool getIsInfoEnabled() {
            return LogConfiguration.getDefaultLogLevel().getAssignedValue() <= LogLevel.Info.getAssignedValue();
        }

        public static void info(string message) {
            __staticLogger.info(message);
        }

        public static ILog getLogger(Class type) {
            return getLogger(ClassExtensions.getFullName(type));
        }

        public static ILog getLogger(string tag, LogLevel level) {
            // An existing override is never replaced here, so the first level given for a tag
            // stays in force; setTagOverride is the way to change it.
            if (!LogConfiguration.getTagOverrides().containsKey(tag)) {
                setTagOverride(tag, level);
            }

            return getLogger(tag);
        }

        public static void debug(string message, java.lang.Exception ex) {
            __staticLogger.debug(message, ex);
        }

        public static void warn(string message, java.lang.Exception ex) {
            __staticLogger.warn(message, ex);
        }

        public static bool getIsWarnEnabled() {
            return LogConfiguration.getDefaultLogLevel().getAssignedValue() <= LogLevel.Warn.getAssignedValue();
        }

        public static void registerProvider(LogProvider provider) {
            LogConfiguration.addLogProvider(provider);

            // The default level moves only when the provider's level has a smaller assigned value,
            // so after registration it never ends up above the provider's level.
            if (provider.getLevel().getAssignedValue() < LogConfiguration.getDefaultLogLevel().getAssignedValue()) {
                LogConfiguration.setDefaultLogLevel(provider.getLevel());
            }
        }

        public static void registerProvider(LogProvider provider, LogLevel level) {
            // The level is stored on the provider before registration, so the default-level
            // comparison sees the new level.
            provider.setLevel(level);
            registerProvider(provider);
        }

        public static ILog getLogger(string tag) {
            // Each call builds a fresh AsyncLogger, so repeated calls with one tag return distinct
            // objects.
            return new AsyncLogger(tag);
        }

        public static void setTagOverride(string tag, LogLevel level) {
            HashMapExtensions.set(HashMapExtensions.getItem(LogConfiguration.getTagOverrides()), tag, level);
        }

        public static bool unregisterProvider(LogProvider provider) {
            return LogConfiguration.removeLogProvider(provider);
        }

        public static void unregisterProviders() {
            LogConfiguration.clearLogProviders();
        }

        public static void addProvider(LogProvider provider) {
            registerProvider(provider);
        }

        public static void addProvider(LogProvider provider, LogLevel level) {
            registerProvider(provider, level);
        }

        public static void fatal(string message, java.lang.Exception ex) {
            __staticLogger.fatal(message, ex);
        }

        public static void fatal(string message) {
            __staticLogger.fatal(message);
        }

        public static void flush() {
            __staticLogger.flush();
        }

        public static bool getIsErrorEnabled() {
            return LogConfiguration.getDefaultLogLevel().getAssignedValue() <= LogLevel.Error.getAssignedValue();
        }

        public static bool getIsFatalEnabled() {
            return LogConfiguration.getDefaultLogLevel().getAssignedValue() <= LogLevel.Fatal.getAssignedValue();
        }

        public static bool getIsVerboseEnabled() {
            return LogConfiguration.getDefaultLogLevel().getAssignedValue() <= LogLevel.Verbose.getAssignedValue();
        }

        public static ILog getLogger(Class type, LogLevel level) {
            return getLogger(ClassExtensions.getFullName(type), level);
        }

        public static LogLevel getLogLevel() {
            return LogConfiguration.getDefaultLogLevel();
        }

        public static LogProvider getProvider() {
            LogProvider[] providers = LogConfiguration.getLogProviders();
            // Returns the first registered provider, or null when none are registered.
            return ArrayExtensions.getLength(providers) > 0 ? providers[0] : null;
        }

        public static LogProvider[] getProviders() {
            return LogConfiguration.getLogProviders();
        }

        public static void info(string message, java.lang.Exception ex) {
            __staticLogger.info(message, ex);
        }

        public static bool removeProvider(LogProvider provider) {
            return unregisterProvider(provider);
        }

        public static void removeProviders() {
            unregisterProviders();
        }

        public static void setLogLevel(LogLevel value) {
            LogConfiguration.setDefaultLogLevel(value);
        }

        public static void setProvider(LogProvider value) {
            // Only the provider list is cleared. The default level is not reset, so a more verbose
            // level from an earlier provider stays in effect.
            LogConfiguration.clearLogProviders();
            registerProvider(value);
        }

        public static void verbose(string message, java.lang.Exception ex) {
            __staticLogger.verbose(message, ex);
        }

        public static void verbose(string message) {
            __staticLogger.verbose(message);
        }

        public static void writeLine(string text) {
            // Text goes through the logger's log method rather than one of the level-specific
            // methods.
            __staticLogger.log(text);
        }
    }
}
