/*
 * Keeps key/value preferences in a concurrent in-memory map that is mirrored to a JSON file, with
 * one file per postfix. The constructor makes sure the file exists and loads it. It then calls
 * setDefaults, which adds entries from defaults.json for any key that is not already stored. Every
 * put method goes through valuesPut, which updates the map and then rewrites the whole file as
 * pretty-printed JSON. Getters return the caller's default when a key is absent; otherwise they
 * cast the stored object to the requested type. The identity getters return fixed values, or
 * values built from the host name and the postfix.
 */
namespace com.evsazo.agent.commons.mock
{
	using System;
	using System.Collections.Generic;
	
	using org.slf4j;
	using java.io;
	using IKVM.Attributes;
	using System.Runtime.CompilerServices;
	
	
	/// <summary>
	/// The postfix passed to the constructor keeps instances apart: each one gets its own prefs
	/// file, ID and email account string.
	/// </summary>
	public class MockConfigManager : ConfigManagerCommon
	{
		
		
		/// <summary>
		/// Assigned in the static constructor, after the base class has been initialised.
		/// </summary>
		internal static Logger log;
		
		/// <summary>
		/// Backing file for the map, named postfix + "prefs.json" relative to the working
		/// directory; valuesPut rewrites it on every put.
		/// </summary>
		private File file;

		/// <summary>
		/// In-memory source of truth for all getters. As a ConcurrentHashMap it rejects null keys
		/// and values with a NullPointerException, and valuesPut does not catch that.
		/// </summary>
		[Signature("Ljava/util/concurrent/ConcurrentHashMap<Ljava/lang/String;Ljava/lang/Object;>;")]
		internal java.util.concurrent.ConcurrentHashMap values;

		/// <summary>
		/// Set once in the constructor. It is prefixed to the prefs file name, appended to getID's
		/// result and prefixed to getEmailAccount's result.
		/// </summary>
		private string postfix;
		
		/// <summary>
		/// Calling any static member runs the static constructor first, so calling this empty
		/// method forces the logger to be set up.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public static void EnsureClassInitialized()
		{
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] {
			159, 128, 98, 147, 210, 172, 104, 151, 109, 105, 
			110, 159, 24, 122, 213, 3, 99, 178
		})]
		private void  setDefaults()
		{
			// Checked before defaults.json is read, so a group value that defaults.json would
			// supply does not stop "debug_build" from being stored as true.
			if (!values.containsKey(GROUP_KEY))
			{
				valuesPut("debug_build", java.lang.Boolean.valueOf(true));
			}
			try
			{
				// Read from the working directory. If the file is missing, readFileToString throws
				// an IOException, which is logged below; the values loaded from the prefs file
				// stay as they are.
				File file = new File("defaults.json");
				string json = org.apache.commons.io.FileUtils.readFileToString(file);
				java.util.HashMap map = (java.util.HashMap) com.evsazo.agent.commons.tools.JsonTools.get().StrToObj(json, ikvm.@internal.ClassLiteral<java.util.HashMap>.Value);
				java.util.Iterator iterator = map.entrySet().iterator();
				while (iterator.hasNext())
				{
					java.util.Map.Entry entry = (java.util.Map.Entry) iterator.next();
					// Prints every default entry to standard output, including those skipped below
					// because the key is already stored.
					java.lang.System.@out.println((new java.lang.StringBuilder()).append(entry.getKey()).append(" = ").append(entry.getValue()).toString());
					// Each default entry whose key is not already stored goes through valuesPut, so
					// n such defaults rewrite the prefs file n times. Keys must be strings or the cast throws.
					if (!values.containsKey(entry.getKey()))
						valuesPut((string) entry.getKey(), entry.getValue());
				}
			}
			catch (IOException defaultsFail)
			{
				// Only IOException is caught here; a parse failure from JsonTools reaches the
				// constructor's catch instead.
				log.error("", (System.Exception) defaultsFail);
			}
		}
		
		/// <summary>
		/// The map is updated before the file is written. If the write fails, the map still holds
		/// the new value and the file lags behind until a later put writes successfully. For
		/// example, putInt("a", 5) on a map holding {b: true} stores Integer 5 and then rewrites
		/// the file with both entries.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] {
			159, 95, 98, 111, 114, 191, 0, 3, 98, 145
		})]
		public virtual void valuesPut(string key, object defVal)
		{
			try
			{
				values.put(key, defVal);
				string json = com.evsazo.agent.commons.tools.JsonTools.get().toPrityJson(values);
				org.apache.commons.io.FileUtils.writeStringToFile(file, json);
			}
			catch (IOException putFail)
			{
				log.error("", (System.Exception) putFail);
			}
		}
		
		/// <summary>
		/// Returns defVal only when the key is absent; a stored value of another type makes the
		/// cast fail instead of falling back to defVal.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] {
			159, 104, 130, 111, 131
		})]
		public override string getString(string key, string defVal)
		{
			if (!values.containsKey(key))
				return defVal;
			return (string) values.get(key);
		}
		
		/// <summary>
		/// Succeeds only when the stored object really is a java.util.Set, such as one put through
		/// putStringSet; any other stored type fails the cast.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Signature("(Ljava/lang/String;Ljava/util/Set<Ljava/lang/String;>;)Ljava/util/Set<Ljava/lang/String;>;"
			)]
		[LineNumberTable(new byte[] {
			159, 82, 66, 111, 131
		})]
		public override java.util.Set getStringSet(string key, java.util.Set defValue)
		{
			if (!values.containsKey(key))
				return defValue;
			return (java.util.Set) values.get(key);
		}
		
		/// <summary>
		/// Order matters: the map is created first because valuesPut and the getters need it, and
		/// the file field is set before any read so that later puts have a target. Any exception is
		/// logged and swallowed, leaving the instance with whatever was loaded up to that point.
		/// For example, postfix "a" uses the file "aprefs.json".
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] {
			159, 134, 130, 233, 51, 236, 78, 168, 127, 12, 
			174, 177, 109, 119, 141, 222, 3, 99, 146
		})]
		public MockConfigManager(string postfix)
		{
			this.values = new java.util.concurrent.ConcurrentHashMap();
			this.postfix = postfix;
            try
			{
				this.file = new File(postfix + "prefs.json");
				if(!this.file.exists())
				{
                  // A new file gets an empty JSON object, so the read and parse below produce an
                  // empty map instead of failing on the first run.
                  org.apache.commons.io.FileUtils.writeStringToFile(file, "{}");
				}
				string json = org.apache.commons.io.FileUtils.readFileToString(this.file);
				java.util.HashMap map = (java.util.HashMap) com.evsazo.agent.commons.tools.JsonTools.get().StrToObj(json, ikvm.@internal.ClassLiteral<java.util.HashMap>.Value);
				// Loaded values go in before setDefaults runs, so any key also present in
				// defaults.json keeps its stored value and the default is skipped.
				this.values.putAll(map);

				this.setDefaults();
			}
			catch (Exception mockConfigManagerError)
			{
				log.error("", mockConfigManagerError);
			}
		}
		
		/// <summary>
		/// Uses the stored "base_uri" when there is one, otherwise a fixed local default.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(85)]
		public override string getBaseUri()
		{
			return getString("base_uri", "http://localhost:8080/rest/");
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] {
			159, 120, 129, 67, 112
		})]
		public override void  putBoolean(string key, bool value)
		{
			// Stores a boxed java.lang.Boolean, which is the type getBoolean casts to.
			valuesPut(key, java.lang.Boolean.valueOf(value));
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] {
			159, 119, 162, 107
		})]
		public override void  putString(string key, string value)
		{
			valuesPut(key, value);
		}
		
		[LineNumberTable(101)]
		public override void  putSecuredString(string key, string value)
		{
		}
		
		[LineNumberTable(105)]
		public override string getSecuredString(string key, string defVal)
		{
			return null;
		}
		
		/// <summary>
		/// Built from the local host name, "-mock" and the postfix; for example, host "box" with
		/// postfix "2" gives "box-mock2".
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] {
			159, 114, 98, 103, 104, 127, 29, 99
		})]
		public override string getID()
		{
			try
			{
				java.net.InetAddress localhost = java.net.InetAddress.getLocalHost();
				string hostname = localhost.getHostName();
				return hostname + "-mock" + this.postfix;
			}
			catch (java.net.UnknownHostException)
			{
				// The fallback leaves out both the host name and the postfix, so every instance
				// that cannot resolve the host returns the same ID.
				return "mock";
			}
		}
		
		/// <summary>
		/// Fixed value; nothing is read from the stored preferences.
		/// </summary>
		[LineNumberTable(125)]
		public override string getVersion()
		{
			return "1";
		}
		
		/// <summary>
		/// The postfix is prefixed to a fixed mailbox string, so each postfix gets its own account
		/// string.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(130)]
		public override string getEmailAccount()
		{
			return this.postfix + "mock@gmail.com";
		}
		
		/// <summary>
		/// Returns an empty string when GROUP_KEY is absent, the same condition under which
		/// setDefaults stores "debug_build".
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(135)]
		public override string getGroup_tag()
		{
			return getString(GROUP_KEY,"");
		}
		
		[LineNumberTable(140)]
		public override string getImei()
		{
			return "mockimei";
		}
		
		/// <summary>
		/// The stored object must be a java.lang.Boolean, as putBoolean stores it; any other stored
		/// type fails the cast.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] {
			159, 106, 97, 67, 111, 131
		})]
		public override bool getBoolean(string key, bool defaultValue)
		{
			if (!values.containsKey(key))
				return defaultValue;
			return ((java.lang.Boolean) values.get(key)).booleanValue();
		}
		
		/// <summary>
		/// Turns the string set stored under TAGS into a list of DeviceTag objects. It returns null
		/// when no set is stored and an empty list for an empty set; each element is cast to
		/// string, and the list follows the set's iteration order.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Signature("()Ljava/util/List<Lcom/evsazo/entities/DeviceTag;>;")]
		[LineNumberTable(new byte[] {
			159, 102, 130, 110, 100, 131, 103, 119, 110, 106, 
			99
		})]
		public override java.util.List getTags()
		{
			java.util.Set stringSet = getStringSet(TAGS, null);
			if (stringSet == null)
				return null;
			java.util.ArrayList tags = new java.util.ArrayList();
			java.util.Iterator iterator = stringSet.iterator();
			while (iterator.hasNext())
			{
				object tagName = iterator.next();
				com.evsazo.entities.DeviceTag tag = new com.evsazo.entities.DeviceTag((string) tagName);
				tags.add(tag);
			}
			return tags;
		}
		
		/// <summary>
		/// Expects a java.lang.Integer, as putInt stores it; a value put with putLong under the
		/// same key fails this cast.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] {
			159, 98, 66, 111, 131
		})]
		public override int getInt(string key, int defVal)
		{
			if (!values.containsKey(key))
				return defVal;
			return ((java.lang.Integer) values.get(key)).intValue();
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] {
			159, 96, 66, 112
		})]
		public override void  putInt(string key, int defVal)
		{
			// Boxes to java.lang.Integer so that getInt's cast matches.
			valuesPut(key, java.lang.Integer.valueOf(defVal));
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] {
			159, 93, 162, 112
		})]
		public override void  putLong(string key, long val)
		{
			// Boxes to java.lang.Long, the type getLong expects.
			valuesPut(key, java.lang.Long.valueOf(val));
		}
		
		/// <summary>
		/// Expects a java.lang.Long; an Integer stored under the same key fails the cast instead of
		/// widening.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] {
			159, 91, 66, 111, 131
		})]
		public override long getLong(string key, long defVal)
		{
			if (!values.containsKey(key))
				return defVal;
			return ((java.lang.Long) values.get(key)).longValue();
		}
		
		/// <summary>
		/// Expects a java.lang.Double; this class has no put method that stores one, so a present
		/// value must come from the prefs file or defaults.json.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] {
			159, 89, 66, 111, 132
		})]
		public override double getDouble(string key, double defVal)
		{
			if (!values.containsKey(key))
				return (double) defVal;
			return ((java.lang.Double) values.get(key)).doubleValue();
		}
		
		/// <summary>
		/// Logs every stored entry at debug level. Iteration over a ConcurrentHashMap does not
		/// throw if other threads put values meanwhile.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] {
			159, 87, 66, 159, 10, 109, 136, 223, 37, 3, 
			99, 146, 102
		})]
		public override void printPrefs(string filter)
		{
			java.util.Iterator iterator = this.values.entrySet().iterator();
			while (iterator.hasNext())
			{
                java.util.Map.Entry entry = (java.util.Map.Entry) iterator.next();
                // The try is per entry, so a non-string key only logs an error for that entry and
                // the loop goes on.
                try
                {
                    var key = (string)entry.getKey();
                    object value = entry.getValue();
                    log.debug(key + "=" + value);
                }
                catch (Exception ex)
                {
                    log.error("", ex);
                }
            }
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Signature("(Ljava/lang/String;Ljava/util/Set<Ljava/lang/String;>;)V")]
		[LineNumberTable(new byte[] {
			159, 84, 162, 107
		})]
		public override void  putStringSet(string key, java.util.Set value)
		{
			// Stored through valuesPut like the other puts, so the set becomes what getStringSet
			// and getTags read back.
			valuesPut(key, value);
		}
		
		[LineNumberTable(248)]
		public override bool didUserConsentDataCollect()
		{
			// Always reports consent, whatever is stored.
			return true;
		}
		
		[Throws(new string[] {
			"java.lang.Exception"
		})]
		[LineNumberTable(253)]
		protected internal override int getVersionCodeInt()
		{
			// Fixed value; the declared Throws attribute is never exercised, because the body
			// cannot throw.
			return 0;
		}
		
		[LineNumberTable(258)]
		public override string getProfileImage()
		{
			// Returns the same embedded constant on every call; nothing is read from the stored
			// values.
			return "iVBORw0KGgoAAAANSUhEUgAAANwAAADlCAMAAAAP8WnWAAAB4FBMVEX///8AZaoAAAD//wAARZrbuBy/v78AZqq8vLzm5ua7u7sAZ677+/vExMTz8/Pv7+/S0tLIyMjd3d3W1tbq6urT09PMzMzc3Nzj4+MAZq8AYagAWqXZtADZtB3hvR0AXqdeXl5tbW2tra3ixhhRUVE7OzuHh4cAWq1kZGSampqlpaUAVpgAM1sAWqEAV6V+fn4ASoMATpcAMFf9+/MAbKwAP5gAUa0AX68ALEwALFofPlmCbAAAYJ0ATIz69ucARIT16wwAGUlJSUnv4A/n7fYAMm7E1ukAQHIANJQAJ2EAN3gSEhIAAGBVjL6FhYUAP3sAADYwMDAARqR/nM1phaGQosimtL/N3u0AF0PCzNZwfo2OpLWdtcpVZndpc3pBU2UkTW+Jlp8gFwAAPY0AEU+5yOOVq9VMbYsTQWl7lKwAI3FBNACZrL0tJADx5LCskBE6SFRihsJzXwD06cQ7ercAHlmmu9wrSGjjyWDevzkOTn54pMtek8JGeqrs2pbp04HmzW5Qf6cABjBLd7slLUB5i7QSHTdOSkIaICs4NC4AHW0AMJUAAHInM1cAEWMAA05UWmoAHHyAfXEAaJkAACC+nxQAZY0ufbNYRACwkg4SGCcfHx8XN0QAUG5LQh8AHS1cLsjYAAAWYUlEQVR4nO2di18TVxbHkxgyYWbyDgkzgUwSSEISSICGhICAwYQYWkSQFaRqbSmKur4FrXb7UFf7WK2s1ba23f1X9947j8yEvJnZSfrx9/l0l8cFz3fOuefc11w0mvd6r/d6r3aW1X/+fMhEqm2GMjIHfvpxdeJFVG07lFLoh3B44lav2mYoJNPnKSy1a1PbDIXk2E0lwy+NapuhkBwv01j45V/Vd4F9BgtftaOPSbPKxsiuxKoWS2VQSbAMqm2M3CIzYUy76kcf+1wqGyO7XD9QWmw/AD+MPlXbmFblwCOhzc2ToajNLR2XXFjFsPAu7G+GfwXUse1wsl/Ib62mUuFwKqWfuJr/JCIaeNl/YLQYCkzDjy/UM7FlJXRX8/ndl/tbE6k0hWFUeHXi5fmAk//uKqal9kF/M+pPdOBwzGKGsjht0ZMvXp5IpTEAmDpx9RVbvp0fgV6XegXqgj6cVdnSQ4o0JV7spxiW76cQHFqCXqcl9nFNKIV1ouukIm0XPlqF7iPSEy8vWDXufUyLhV9o/Cnwv3+BWZAltAvwtIAvtX/L9SoFPjxhOB/GsBO42qbJIXPo5SqBabUwOp9tpSgsPFUgkAM7WiQXeZahfTA6AXhEeCu7Fca2rhJaNm12sIIruo+K9zcDvRrXi1WKw1vMboEsCj5MDalt3yHleLWfSk38cD9qvrAPiVBwXs3qISlx1Vn/F7S3bC9OgF428VEkcjWF6CDe7tUwTCwRtY07tMjEv0BuTE+8+PcLnk4b3pqAKeW+2rbJIHw3BUpBeOLZBkcHuh7IKCAu/7mXU9u4Q8u6C8sbldp4zNOxiPofwnHi9EInV/OF25Q+qydgfpTSAWfSmJaOp093qP/IvXScBljZCQrSbS1KXMd9QsefbKttaAvaozwsRuoEgxIlo60oOk50Gt52WGDBsMpUJXmerKttbxPK3Y7XJZIofLpjUssl0NeaFBNeUNvqhgTc1iwa6zy1DW9AuXCVzHFAqJyXwtfzpO1Xo7dTYHJKUBRBEFjVVEJQ6fgYUjxOUUJZoNq86O2l0vG55Xy+mF9c1IfTVAU+Ih1fzD6bH/JD+W49Ls6F01yzeFtnzb2rL+b9oUgkGo1EQv7nT4tbYUqKRsUXn/pCAUNJ0cR8ZiuN5nzaNk4rBv9QBLfZTFDQbBMe8T/dDacF72FUuDgfwk2GMgX+/XQxDdcj2tZ3+GDIYGPF0xmNBjwSLMYZjAvIfDCCaEwlsXj4yXdbKBEx7djvrL6QzWWzuVixhBAPNxoiwTxyHjX29CRHZiuJ5QNPYSgbp2BWab9yHhoyICorKxYQmm3EgRKP4xRGLc8HEJqNewZW/kFweJF3Y4COua02S5ksgxGWrKfHgdTTAwEFPEPg+zkq4zexaOwz6EGyitqBVouAzrOnNo5EvYM4NBiCuTkBPs5sRGfEfY8T0G0QzVpqyT4HDs9oxJ8junbqdr3zBhbNbbfbe5Hsdmg4wjOxicWXgH5DaAjMzol7DlYXcp7x+RylpZ+oTVRS96CJtRiRdSNBPmA2cgq02uT382w9AI17BOxzQP6z262sk78fI7TxtglM0ocji+0QzCmomzWbpTNF5nk2Fk1oyT0Hh9vpdLtgZAa+A3Ncql1GmYmolWdzOi28eDwYmjabcQVHbKWGTlG7btjObjb3QjpDJJPWMpfUpmJlSnBsCM3MC9mNrAahafVFBL8BNqeopdDO3UuSTiuk880RWk9bFDuzz8Wz8QaTJGe2QBcYNJXYpA+BbQic7HY7SdJihSnzOw/WHq6LgKAUsZGC0BYyS+cYDLBBybOZSy0FOrvbDjqaE9AZEsuUFlMbTAOzCQhKgY0Uq0SH+0xchxPYpO3MLF03qSGdLpAxv6O0njaYHkSR40A3ErOh73B0MBn6I7zjYH9DDbkmoscA6OwW8DW7yWjwzxD0l2pisfIJQcmxoa8GBoMhp0agW+EyJd/QTGp6/MEhuAHJ0wEfg24HXKcxg8CMboBKrno1cCSQ47qFUINfJAd1uhWdzqZhjXYG/ILjeLaIDjYJodY8Hec6TbcJN6zQ2rjqcRkJcB3JUmLTALZBDRnS2VmjLQk2KksNNQHA1q2x6dAmHQdncbK9DrgONwzNEMwjVcmA/CYUbFxH4mISWA53hRNB1nWWYCkq2a5pAS10oLFLh84+l1zn7gWxSLpxYyhDqJ4vSV8pKoWgXIGm28E0SGfSQI/0Bk2SqCQ1IdgCem2ePaVYiks3jMte3BgYBwNMleu43S+BQ1+zQct1H/ZqnDofcp1rsAyO/BA1CcAAhjCs62BKsYNCDmodgHsKBikqr6aYQgfhTupYDf6u05lhwrQNcfmE73IurkVwXqczwB/h4xLA9bJw+AqYkau894NHDsIFdSW5IJzBL80nKFXyOgl/RASHRik4jgcBnMoZJRA9CAcs/t0/z5qOQzi8HM4PM84Q2wKdRzkIZwRwapfxCnAkYHNbnH4dmzQAnNEvDUsN4AqYLQHUYr4Mzg3gulnP0Usqw0Vc5dnSDPwFZmhOZHpIA7KlaUhawzU+3ZClu9uC+FcEODahwHTZC+BWMNXh8AhfvgQ44DnAxpkeATaDbFkGN8Ti4yipcHBcKXA4LKjOBZ4CuHvqwrkSohEjR6ebB27pdqKsEYBwbq7O8U8B9DkrhLPCFj6NpIhDODBCwQOThJb+h7pwTp/rQFz+7kNwUWi6iYQz1qBBklHAwMwNW7hhuUtIh18O0Oe6bbgxMkyoHpaaQW4G6izNCvwiz3VDfzj9UXFcWkiDyHMBycDZ0eM2kw4DbvQ/bAO4BC64jvcdXupzQQ2arUb9BtFc1WJ2ivpcrxCUcMrjsNpJp80IZgVH1S8FMF26ShM6RGfRBfhsGeX8sWKQTFZJn5At50tBiRxn7TU7wEw88IxQv4jDTmcT08E5NuhSbJ37nV8b8UXFrnOae3QBC1vnXNyEnW3osIJ4BY5DUan68EujGTKyi5G9wuoXaf7wQ3aEgpu59aHAkEGyQGROcCOUIQ0pWv5yWF2ObivcWVhJwv1/1bchXX5biY5bAHOzI6uQmV/ZswZxo3hpz2LxscMTydIeXOB0OEzAcaEduJvXBkuXg7jNJqxcsuvI5l7/h7r5gLmbX5N1RXwGER1oaI6s6FZCBxZvXS6b4DhtUm00MH3z22ySZXLkv147v5reA1fTXfNRLjB5OlDVnGbJsjtsCLexcIP/IXSc6vkEyh81cXTu0iYPv73h4LbeAisgMDnfOQ5shNj5hwDZ8Oh/kePaYeFSYwmiHUV2180u7E3ZpTtYCZ/JKN7CEu1h2e3sTh5qCMfMrwl0OkD1pT0ogw9u4LObityuYmlr1cbtPZp8Jw1GA/cYetjnwO09CpuUyG+G528Rm+olnFMoYRO2g7ktcW7T2MXtiRuMEZ8uwtNx28YOfttYsr3su5jUtk1UQvlPmkQb+aXzDPw+vjH07vr0zWssnXTD32qVHgzwTbFs7ZArOfkTJvERDO4giond5TZE3l37zev1dv2agJ+VtRMd1QD97TnnNy1zTm2mkhJDJu5YUNnRGaMhcEt309uFdOcVbmTxKhyyAW6Lfv+WY2uDnQKRAsEADDrh4BP6EAw2jAndtJdj6/LeXAGhaTRKz0ehZwAPcyT++5pnayfHAZ19ljDwhiNzjehszdPrb3g0SNd/51YUfU90qA21BMG78meS4A/AJdvJcUCPCisRnD0MxQu5raurH4rHe/PrINfMaGSfAPwIDwX/FNwGUqXqE4IymQlsJ5gIiPACt6Db+r0Dx48dO+4t4U0/vwD4DCwc8GEg4vsDoAlu09K/qA1zQNseAns4GUxEkDNwY+TdHYA2cOwIKzY6+48dGfB2vZn+T9CXSIRCJxP+wRVIhpXQAFw7HY/i9CWjJQDfzrM/5gd9vkHdb4Dt+BFex6Hr+gfAR8B7Xu/Nybdv3/4J/nudTJadpfW0VzZhRWLwbQICI5JHgXT9ErYjx/pZxx05MgCD89e36Iw3RRDaMjFtMvAqU670qgSRfPymSwJ3BIUl78N+3S/lUEKHU3+SWlELHsFGbByW7gERHOx0Xs6HICqTVdiwNuxwrLYFOuzhNVgFyuAGeLhrbw+EY/smE17nBLrkz2VxOSCC6/85WQVO9VWhWtrm3+PBCtPSuBwohaV3eqpiVNJMW7OBfkdzaSWp6+cySAmOSyje668rOY6518YxyWodY7iUMi0pBgOlUvDm50qO8yy12Yiyksgl1PGIo7oucVwizw2gqLxzkTrI1hbLXQ1oj0HlHLlOCtd//Bj4f93rg2jJdllXqKscct7Rz/pFcTnADi4rFjna86hNS3dFbSc9WiwDXOeVwqGh10OiDO2XNs+S5SL3tB7Y6/qPlcO90SXL0DomIkU6d694x9vPpxRhsWF6R+Q4hlnqRDSodd0bodQJyw3Xj5achj3qsIAUK3DNy6cUDs772waKSvhC61IHk0E9/Y13nTidADwmrp+g1bbukLJ95mVTyjFuEaX/53g8rmf1Y9sPt+pocNo7IILzTu/qBU38U23rDqluXT9y3XHOc9e39CK6Tndd5FfkugFu0flzvRiu3V7hbFbkuzddx/l84r0mdpxef6Ldll+blQ2MU45xUfnmsV6qjg/MV9Nebj3de6dYDsesdzaeE45T2Dqg05dr4kTqyentTpoTlClw3XuwDpTwVj1M6vZ2B0zDK2twmqX7bKsCnF6/GsboOPH/uSWLXD93ZW1t7cq5BZn+OfJvKDDL6oBI6EowWn9b8bHmwtpOMb88A5QvZs6fk4FvjwhfhUu03uuVHaef8LAXU9BhRfHIRzvZOZrgRY/kN9YOibdAgTl5+PNpr/fmqcpBmSrdKUKHTyvW9xYKmRgluXuGoJazVw6BR55mV2lXdTcrOW5Cn4rTkttumLRCdf3sqRnqwGopQS9PtjxZXuDvaSO2dHfKHDexGg7TxMF7fOK3FSkMt5iKK/jEyKkrrf3CS3r+d2DhiVOc4yYmQCjGw8BhVS5gotNK9LxPZ6psT1DFy638vtulLS0tRqVXV1f1YRCGDFGVi3eeAqG5kK0Ch1HLFzWaXK6peMmlpfe2sffK1r95D7YKK/AS/HDVa+SIueD5Ymbnk8tXthuMmRzV9J10IsXlv7/t7/kqrgN0M8MUTTOx5fzGzloDCSbHHIZNq/XITkdOVb9KjhgtoFuKCYqeyw7XKw+H85sydGequ05LFArcN0F1X964XAuPTB+WDUSm7P2uhuu01HApmxLUzKkr1fPLk8OzabVhuXPm2d3qrsOoSRE6GLtMVcstpxu9KLG2ZH9vYnOuOp2WnhTvGhIj2VDk8tq57fIA3WvpgssKYmQeaNbKKTCpSNCpTCY2s1wsXrwifsbrnmo/36xouVfHctkKe7oCzXBMSlcoUHDysLxxsVQe7snR4VjJfsHZmWINOmlgQrpRdF04NZPl8S7J5jitAhecfZyvTkfMSANT8CVBxbKoOuTCMrIp8P7jZg06ACP5HKRQLgqh985pNEvyBSWU/PeibC5WpxsZl36PiA3zviSY7Nq2nEEJJf8b1TV8R4yWuYYQ+ZJazqTlYWJGkDwe2Us5mNpVzyoH5iy0yJfEzLg8BbwwPFwA/0Gd3/z4rLx55cxu5Wl5JYldScQmZfEdIVqlGpnLZ6bW5Fy2PTs50jCdxKqYTL4TCSMoaqaYvSzfsnvukxpppTYd1dy18I39WlBsilMfy4b3abHx0BSbERtu6anU/8UUnc/Khnd2aq4VM4nR0ZYiupFfTefvy1b5WnNe+RBUThGxU2tyOc8Bel7ThpaGLUqIyl+UrTKcGR9rOjZFwxYFBIqpbNNY8tPMWLOmEoXDBGa9HyVGNuQbcjo3P/c05z0QmK3DHa2bjwCdjEsQzguZkab6HlY+N2rmZyfrup0YGZdzRNa7mR1rpjhT461X8uRk3UEOmFjKOt60bI7PNV4YiNhO6647Ol5jvsypMCrvVhcZuJ9vODqp8VbZAN1y1aAmRsFEoTAao6is7PPYs+ezjbpv5BDlgNmttp0GRNOxmcL48LICf681F/2kONaI+4jho/UbVREW36Br/RNwy6LweE2JXUr35kYD4UnEHh6i1umf1RvkENTchmwjMYnObk7mY/TBtzKl/3zrbFpsq0ZSEfCWM8qcDyDPbg4XZygl5m4Ijl5sYOYEhtEt7tfX1/qnU5k5Tz0HtigmX2iAjspcVu5YXO7MhZ3i3IgSHvQUG5gXwv16JQ/9kfZPz2eLc1SFF6MPp/hGI8NvQlk6qPUzP22A2orOVskFhzVK91BhOI1G7xlb3C1mhgszNUtUc3TPGvldVOZbxeHgn0an4vGtwo5s/Q8bqz+GhnRZpe88EF40lrPrEWMNrVjQ8g80pfpFiXUTrDE6Yiaj7EHbR7KvNNehQzMfrgdQw0cVPSV9ThE4QDczWbGY05PjwwU0+YEXdNAbiv7RlAW5t+Z4Omqmou8IQEXHRgvjk2h+N6ro9cE5ZTwHRH9b9YwFulQFIg4P/6FkryPvKQXHbJvrVASAOFLYuKzgq0FfKrXM7FnXWKY8deePVKy483el4LaVikv4JzXMt+rSwV35/JRCBU+pTsfeB0m+amTdmxjZrXmesHUpUsZL90H6G1rVJ+YmFXn1QqlKx89oEg1tFxIjp5QYaeYUqXSiW0qjxUbmxASjyDha5uNDrMSX99gyDQUHc0qJw/tKuE5yhshevyQgOjl3gXhVuc7rMCq7ng4kzQY6HjGjwOR8T37XYeULJJEa5+4EURkFrv2Rna3CLaWm8QZCc0SBCZ7sp/aSFVa2zL76NYFQwnUyHgKGqnIhZLTuERIiVpB/wU/ehFn1D9j03qqXVxRZVvlSzmFKjQvqIpnaziMyf5MfLicnW61+0/2q5vkfoqDE1Fy+wKTr3DJumKoRm4qUOhmXweq+70JGs9XxYgUl4OTKmI3c50yGMtX2sGN5ReBysiynexorVJbIeGW8EWXgNOsyvKrENP6+ROBW3nOQL5ZXaDns8EmFaepaYEfo/uKYdAOUUAyudP9qq2z3mhxfkI7I1O5cnGEo9oARRY0uKoOmOazvmmZDIk3R85/sZIpQ45NKDC55HYbOs9T6uNCcg380JgckI8wB5YhW612DeVJVmZdac15c7lcCldGlePPlnEl2yuWJ68lmnRfvoOtlyeac5+mcW4GRckueRvE8RGf0NrHWlxrynoe51DkRKVLuS6ZOWaA9yb2ORIMyn66RWWgPdbqz+lq5ql9qQJ9e6Fin8RIvadIej0cIVPX/MKcMKs0U6Efr6+vC0vtfAk6zwDAMDcWuai0xFBQR/wvAzc7O2jbX1r799h+/JCHcB+7Nzc21y9++jnU23OyNr7/o6urr6/NCwdsgH8DPvcKnXV/c+EBtI1vTjQcAq6uO+rxfdSDeXeAx6DSkmnhdX6lta7P6BiI9+Pru3VnwyV2Wrq+MVfi874ba5jalB33f3JgtxdvXkKfvBsgts3dvfPX1A4TX9zX6HHzhQd8Xd1U0tknNltk6i5KJ6AtfwC+IOtvsjU7sepy+Av1PDAwCta+sq812LN0HIBAlX/iiq69jYQ7oqzJH3e37Rh1DlNAHfbPSL/R1UAqpq/Jsf/evE5Xv9V7v9V4drf8BEyy0FNdvfNIAAAAASUVORK5CYII=";
		}
		
		[LineNumberTable(264)]
		public override void  remove(string key)
		{
		}
		
		[LineNumberTable(19)]
		static MockConfigManager()
		{
			// The base class is initialised before the logger is created, so its static state is
			// ready before this class first runs.
			ConfigManagerCommon.EnsureClassInitialized();
			log = LoggerFactory.getLogger(ikvm.@internal.ClassLiteral<MockConfigManager>.Value);
		}
	}
}
