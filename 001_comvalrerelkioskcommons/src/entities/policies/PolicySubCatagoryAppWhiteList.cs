/*
 * Models an app allow/block list: a list of package names, a blocking-type string choosing how
 * that list applies, and an optional string-keyed metadata map for launcher settings. The
 * constructor gives an empty list and the white type but leaves the metadata null, so each derived
 * reader first checks for a null map and a missing key, then falls back to false or an empty list.
 * The derived readers are marked JsonIgnore, so only the three fields round-trip through JSON.
 * Boolean checks and string splitting go through Apache Commons Lang methods, each bound on first
 * use and cached in a static field.
 */
using System;
using java.util;
using IKVM.Runtime;

namespace com.valrerel.kiosk.commons.entities.policies
{
	[global::IKVM.Attributes.DynamicAnnotationAttribute(new object[]{(byte)64, "Lio/swagger/v3/oas/annotations/media/Schema;", "description", "App allow/block list configuration. Controls which apps are allowed or blocked on the device. Used in all policy types (Standard Policy, Kiosk Mode, View/CMS)."})]
	public class PolicySubCatagoryAppWhiteList : PolicySubCatagory
	{
		// The four accepted blockingType values; setBlockingType does not check against them, and
		// the constructor picks BLOCK_TYPE_WHITE.
		public const string BLOCK_TYPE_NONE = "BLOCK_TYPE_NONE";

		public const string BLOCK_TYPE_WHITE = "BLOCK_TYPE_WHITE";

		public const string BLOCK_TYPE_WEBCLIP = "BLOCK_TYPE_WEBCLIP";

		public const string BLOCK_TYPE_BLACK = "BLOCK_TYPE_BLACK";

		// Starts as an empty ArrayList, but setAppList can replace it with any list, including
		// null.
		[global::IKVM.Attributes.SignatureAttribute("Ljava/util/List<Ljava/lang/String;>;")]
		[global::IKVM.Attributes.DynamicAnnotationAttribute(new object[]{(byte)64, "Lio/swagger/v3/oas/annotations/media/Schema;", "description", "List of app package names to allow or block", "example", "[\"com.android.chrome\", \"com.google.android.apps.maps\"]"})]
		internal List appList;

		[global::IKVM.Attributes.DynamicAnnotationAttribute(new object[]{(byte)64, "Lio/swagger/v3/oas/annotations/media/Schema;", "description", "Blocking type determining list behavior. **BLOCK_TYPE_NONE**: No app restrictions. **BLOCK_TYPE_WHITE**: Allow only apps in the list (Kiosk Mode). **BLOCK_TYPE_BLACK**: Block apps in the list (Standard Policy). **BLOCK_TYPE_WEBCLIP**: Web clip mode.", "example", "BLOCK_TYPE_BLACK", "allowableValues", new object[]{(byte)91, "BLOCK_TYPE_NONE", "BLOCK_TYPE_WHITE", "BLOCK_TYPE_BLACK", "BLOCK_TYPE_WEBCLIP"}})]
		internal string blockingType;

		// Values are untyped objects, so each reader below casts to the type it expects for its
		// key; the map is null until set.
		[global::IKVM.Attributes.SignatureAttribute("Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/Object;>;")]
		[global::IKVM.Attributes.DynamicAnnotationAttribute(new object[]{(byte)64, "Lio/swagger/v3/oas/annotations/media/Schema;", "description", "Additional app list metadata. Supported keys: boot_package (string: package to launch on device boot in Kiosk Mode), is_launcher_package (boolean: mark as launcher package), is_first_launcher_package (boolean: mark as first launcher package), is_persist_package (boolean: keep package running), hide_packages (array: packages to hide from launcher), policy_always_allowed_list (string: comma-separated list of always-allowed packages)", "example", "{\"boot_package\": \"com.example.kiosk\"}"})]
		internal HashMap appListMetaData;

		// Metadata keys read by the derived getters; the always-allowed key is written as a
		// literal inside getAlwaysAllowListFromPolicy instead.
		public const string BOOT_PACKAGE = "boot_package";

		public const string IS_LAUNCHER_PACKAGE = "is_launcher_package";

		public const string IS_FIRST_LAUNCHER_PACKAGE = "is_first_launcher_package";

		public const string IS_PERSIST_PACKAGE = "is_persist_package";

		public const string HIDE_PACKAGES = "hide_packages";

		// Cached handles to the Apache Commons Lang methods, null until the matching wrapper below
		// first runs; callerId is created lazily the same way.
		internal static MH<java.lang.Boolean, bool> isTrueHandle;

		[global::System.Runtime.CompilerServices.SpecialName]
		private static ikvm.@internal.CallerID callerId;

		internal static MH<java.lang.CharSequence, bool> isEmptyHandle;

		internal static MH<string, string, string[]> splitHandle;

		// Only appList and blockingType get defaults here; appListMetaData remains null.
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 30, 232, 14, 203, 235, 112 })]
		public PolicySubCatagoryAppWhiteList() : base()
		{
			appList = new ArrayList();
			blockingType = BLOCK_TYPE_WHITE;
		}

		public virtual string getBlockingType()
		{
			return blockingType;
		}

		[global::IKVM.Attributes.SignatureAttribute("()Ljava/util/List<Ljava/lang/String;>;")]
		public virtual List getAppList()
		{
			return appList;
		}

		[global::IKVM.Attributes.SignatureAttribute("(Ljava/util/List<Ljava/lang/String;>;)V")]
		public virtual void setAppList(List appList)
		{
			this.appList = appList;
		}

		public virtual void setBlockingType(string blockingType)
		{
			this.blockingType = blockingType;
		}

		[global::IKVM.Attributes.SignatureAttribute("()Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/Object;>;")]
		public virtual HashMap getAppListMetaData()
		{
			return appListMetaData;
		}

		[global::IKVM.Attributes.SignatureAttribute("(Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/Object;>;)V")]
		public virtual void setAppListMetaData(HashMap appListMetaData)
		{
			this.appListMetaData = appListMetaData;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.DynamicAnnotationAttribute(new object[]{(byte)64, "Lcom/fasterxml/jackson/annotation/JsonIgnore;"})]
		[global::IKVM.Attributes.SignatureAttribute("()Ljava/util/ArrayList<Ljava/lang/String;>;")]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 36, 102, 104, 130, 114, 162, 118, 107, 162, 104 })]
		public virtual ArrayList getHideAppList()
		{
			// A fresh list is returned on every path, so callers may change it without touching
			// the metadata.
			ArrayList arrayList = new ArrayList();
			if (appListMetaData == null)
			{
				return arrayList;
			}
			// A missing key, a null value and an empty list all yield the same empty result.
			if (!appListMetaData.containsKey(HIDE_PACKAGES))
			{
				return arrayList;
			}
			// The stored value must be an ArrayList, or this cast throws ClassCastException.
			ArrayList hidePackages = (ArrayList)appListMetaData.get(HIDE_PACKAGES);
			if (hidePackages == null || hidePackages.isEmpty())
			{
				return arrayList;
			}
			((Collection)arrayList).addAll((Collection)hidePackages);
			// Elements are copied into the new list; the element objects themselves are shared.
			return arrayList;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 55, 115, 114, 31, 0 })]
		[global::IKVM.Attributes.DynamicAnnotationAttribute(new object[]{(byte)64, "Lcom/fasterxml/jackson/annotation/JsonIgnore;"})]
		public virtual bool isFirstLauncherPackage()
		{
			// False when the map is null or the key is absent; otherwise the stored value must be
			// a non-null Boolean, since it is cast and unboxed before isTrue sees it.
			return appListMetaData != null && appListMetaData.containsKey(IS_FIRST_LAUNCHER_PACKAGE) && isTrue(java.lang.Boolean.valueOf(((java.lang.Boolean)appListMetaData.get(IS_FIRST_LAUNCHER_PACKAGE)).booleanValue()));
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 62, 115, 114, 31, 0 })]
		[global::IKVM.Attributes.DynamicAnnotationAttribute(new object[]{(byte)64, "Lcom/fasterxml/jackson/annotation/JsonIgnore;"})]
		public virtual bool isLauncherPackage()
		{
			// Same rule as isFirstLauncherPackage, applied to the launcher flag.
			return appListMetaData != null && appListMetaData.containsKey(IS_LAUNCHER_PACKAGE) && isTrue(java.lang.Boolean.valueOf(((java.lang.Boolean)appListMetaData.get(IS_LAUNCHER_PACKAGE)).booleanValue()));
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 69, 115, 114, 31, 0 })]
		[global::IKVM.Attributes.DynamicAnnotationAttribute(new object[]{(byte)64, "Lcom/fasterxml/jackson/annotation/JsonIgnore;"})]
		public virtual bool isPersistPackage()
		{
			// Same rule again, applied to the persist flag.
			return appListMetaData != null && appListMetaData.containsKey(IS_PERSIST_PACKAGE) && isTrue(java.lang.Boolean.valueOf(((java.lang.Boolean)appListMetaData.get(IS_PERSIST_PACKAGE)).booleanValue()));
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(126)]
		[global::IKVM.Attributes.DynamicAnnotationAttribute(new object[]{(byte)64, "Lcom/fasterxml/jackson/annotation/JsonIgnore;"})]
		public virtual bool hasBootPackage()
		{
			// Checks key presence only, so a key mapped to null still counts as having a boot
			// package.
			return appListMetaData != null && appListMetaData.containsKey(BOOT_PACKAGE);
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(131)]
		[global::IKVM.Attributes.DynamicAnnotationAttribute(new object[]{(byte)64, "Lcom/fasterxml/jackson/annotation/JsonIgnore;"})]
		public virtual string getBootPackage()
		{
			// The map is not null-checked here: call hasBootPackage first, since with metadata
			// null this throws, and with the key missing it returns null.
			return (string)appListMetaData.get(BOOT_PACKAGE);
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.SignatureAttribute("()Ljava/util/List<Ljava/lang/String;>;")]
		[global::IKVM.Attributes.DynamicAnnotationAttribute(new object[]{(byte)64, "Lcom/fasterxml/jackson/annotation/JsonIgnore;"})]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 86, 102, 104, 130, 114, 162, 118, 120, 130, 109, 105 })]
		public virtual List getAlwaysAllowListFromPolicy()
		{
			// Turns the comma-separated metadata string into a list; a null map, a missing key, or
			// a null or empty string each give an empty list.
			ArrayList arrayList = new ArrayList();
			if (appListMetaData == null)
			{
				return arrayList;
			}
			if (!appListMetaData.containsKey("policy_always_allowed_list"))
			{
				return arrayList;
			}
			// The value must be a String for this cast to succeed.
			string alwaysAllowed = (string)appListMetaData.get("policy_always_allowed_list");
			java.lang.CharSequence charSequence = java.lang.CharSequence.Cast(alwaysAllowed);
			// StringUtils.isEmpty is true for null and for length zero, but not for blank text
			// such as a single space.
			if (isEmpty(charSequence))
			{
				return arrayList;
			}
			// StringUtils.split treats adjacent separators as one and drops empty tokens without
			// trimming: "a,,b" gives [a, b], while "a, b" gives [a, " b"] with the space kept.
			string[] packages = split(alwaysAllowed, ",");
			Collections.addAll((Collection)arrayList, (object[])packages);
			return arrayList;
		}

		// Resolves BooleanUtils.isTrue on the first call, stores the handle and then invokes it;
		// the result is true only for Boolean.TRUE, false for FALSE and for null.
		internal static bool isTrue(java.lang.Boolean value)
		{
			if (isTrueHandle == null)
			{
				isTrueHandle = ByteCodeHelper.DynamicBinderMemberLookup<MH<java.lang.Boolean, bool>>(6, "org.apache.commons.lang3.BooleanUtils", "isTrue", "(Ljava.lang.Boolean;)Z", getCallerId());
			}
			return isTrueHandle.Invoke(value);
		}

		// Creates the caller object once and hands the same instance to every method lookup in
		// this class.
		internal static ikvm.@internal.CallerID getCallerId()
		{
			if (callerId == null)
			{
				callerId = new CallerIdImpl();
			}
			return callerId;
		}

		// Lazily bound StringUtils.isEmpty, resolved once and reused, as isTrue is.
		internal static bool isEmpty(java.lang.CharSequence value)
		{
			if (isEmptyHandle == null)
			{
				isEmptyHandle = ByteCodeHelper.DynamicBinderMemberLookup<MH<java.lang.CharSequence, bool>>(6, "org.apache.commons.lang3.StringUtils", "isEmpty", "(Ljava.lang.CharSequence;)Z", getCallerId());
			}
			return isEmptyHandle.Invoke(value);
		}

		// Lazily bound StringUtils.split, whose separator string is read as a set of characters;
		// resolved on first call, then reused.
		internal static string[] split(string value, string separator)
		{
			if (splitHandle == null)
			{
				splitHandle = ByteCodeHelper.DynamicBinderMemberLookup<MH<string, string, string[]>>(6, "org.apache.commons.lang3.StringUtils", "split", "(Ljava.lang.String;Ljava.lang.String;)[Ljava.lang.String;", getCallerId());
			}
			return splitHandle.Invoke(value, separator);
		}

		// Empty type whose single instance is passed as the caller to each method lookup above.
		private sealed class CallerIdImpl : ikvm.@internal.CallerID
		{
			internal CallerIdImpl()
			{
			}
		}
	}
}
