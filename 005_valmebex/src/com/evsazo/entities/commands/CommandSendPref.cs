/*
 * Describes a send-preferences command for display. The key/value pairs to send are held in a map,
 * and createDesc renders up to three of them into a one-line summary. Any entry whose key is
 * password, in any letter case, is masked through hidePassword. The permission is fixed, and no
 * mock data is supplied.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using java.lang;
using java.util;
using org.apache.commons.lang3;
using org.slf4j;
using evsazo.security;

namespace com.evsazo.entities.commands
{
	[Serializable]
	public class CommandSendPref : CommandData
	{
		/// <summary>
		/// Shared by all instances; createDesc uses it only to record failures while rendering the
		/// map.
		/// </summary>
		internal static Logger log = LoggerFactory.getLogger(ikvm.@internal.ClassLiteral<CommandSendPref>.Value);

		/// <summary>
		/// Keys are strings and values are arbitrary objects, which createDesc prints through their
		/// string form. The constructor does not set this field, so it stays null until setPrefsMap
		/// is called.
		/// </summary>
		[Signature("Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/Object;>;")]
		internal HashMap prefsMap;

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159,
			126,
			130,
			121,
			167,
			122,
			106,
			124,
			163
		})]
		private string hidePassword(string password)
		{
			if (StringUtils.isEmpty(password))
			{
				return "********";
			}
			if (StringUtils.length(password) > 0)
			{
				string masked = java.lang.String.instancehelper_substring(password, 0, 1);
				masked = new StringBuilder().append(masked).append("*******").toString();
				return masked;
			}
			return "********";
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159,
			137,
			130,
			105
		})]
		public CommandSendPref() : base()
		{
		}

		[Signature("()Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/Object;>;")]
		[LineNumberTable(26)]
		public virtual HashMap getPrefsMap()
		{
			return this.prefsMap;
		}

		[Signature("(Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/Object;>;)V")]
		[LineNumberTable(new byte[]
		{
			159,
			135,
			130,
			104
		})]
		public virtual void setPrefsMap(HashMap prefsMap)
		{
			this.prefsMap = prefsMap;
		}

		[LineNumberTable(35)]
		public override CommandData genMockData()
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159,
			132,
			66,
			103,
			135,
			99,
			114,
			115,
			101,
			124,
			110,
			127,
			34,
			159,
			34,
			127,
			21,
			102,
			111,
			191,
			22,
			3,
			99,
			146,
			123,
			159,
			3
		})]
		public override string createDesc()
		{
			// Pairs are joined with " , " and the loop stops after three, in the map's iteration
			// order. For example, {password: secret, mode: 1} can render as "Send preferences :
			// password: s******* , mode: 1".
			string entriesText = "";
			string desc = "Send preferences";
			try
			{
				int shown = 0;
				Iterator iterator = this.prefsMap.entrySet().iterator();
				while (shown < 3 && iterator.hasNext())
				{
					if (shown > 0)
					{
						entriesText = new StringBuilder().append(entriesText).append(" , ").toString();
					}
					Map.Entry entry = (Map.Entry)iterator.next();
					string key = java.lang.Object.instancehelper_toString(entry.getKey());
					if (StringUtils.equalsIgnoreCase(key, "password"))
					{
						entriesText = new StringBuilder().append(entriesText).append(entry.getKey()).append(": ").append(this.hidePassword(java.lang.Object.instancehelper_toString(entry.getValue()))).toString();
					}
					else
					{
						entriesText = new StringBuilder().append(entriesText).append(entry.getKey()).append(": ").append(entry.getValue()).toString();
					}
					shown++;
				}
				// Checks the map's full size rather than how many pairs were shown, so the
				// ellipsis is added whenever there are three or more entries, including exactly
				// three.
				if (this.prefsMap.size() >= 3)
				{
					entriesText = new StringBuilder().append(entriesText).append("...").toString();
				}
			}
			catch (System.Exception ex)
			{
				// Only failures that map to a Java exception are logged and swallowed; anything
				// else is rethrown. When a failure is swallowed, the entries rendered before it
				// are still appended below.
				java.lang.Exception mapped = ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
				if (mapped == null)
				{
					throw;
				}
				CommandSendPref.log.error("", mapped);
			}
			// With no rendered entries, such as from an empty map, the plain "Send preferences" is
			// returned.
			if (StringUtils.isNotEmpty(entriesText))
			{
				desc = new StringBuilder().append(desc).append(" : ").append(entriesText).toString();
			}
			return desc;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(82)]
		public override ACLConsts.PermissionsAC1 getPermission()
		{
			return ACLConsts.PermissionsAC1.ovu;
		}
	}
}
