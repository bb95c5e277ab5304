/*
 * Extends a range trigger with a Wi-Fi network name and an on-connection flag. Change detection is
 * widened so that a differing network name also counts as a change. Constructors pass the enter
 * and exit actions to TriggerRange and start the flag at false.
 */
using org.apache.commons.lang3;
using System;
using java.lang;
using System.Runtime.Serialization;
using System.Runtime.CompilerServices;
using IKVM.Attributes;

namespace com.evsazo.entities.commands
{
	[Serializable]
	public class TriggerWifi : TriggerRange
	{

		private const long serialVersionUID = 1L;


		/// <summary>
		/// The flag is boxed, so it can hold null through the setter or the four-argument
		/// constructor, even though every constructor first stores false.
		/// </summary>
		internal java.lang.Boolean onConnection;

		internal string ssid;

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159,
			139,
			162,
			233,
			61,
			205
		})]
		public TriggerWifi()
		{
			this.onConnection = java.lang.Boolean.valueOf(false);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159,
			138,
			162,
			235,
			57,
			237,
			72
		})]
		public TriggerWifi(string onEnterAction, string onExitAction) : base(onEnterAction, onExitAction)
		{
			this.onConnection = java.lang.Boolean.valueOf(false);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159,
			137,
			162,
			235,
			53,
			237,
			76,
			104,
			105
		})]
		public TriggerWifi(string onEnterAction, string onExitAction, java.lang.Boolean onConnection, string ssid) : base(onEnterAction, onExitAction)
		{
			// The false default is written first and then replaced by the argument, so passing
			// null leaves the field null.
			this.onConnection = java.lang.Boolean.valueOf(false);
			this.onConnection = onConnection;
			this.ssid = ssid;
		}

		[LineNumberTable(30)]
		public virtual java.lang.Boolean getOnConnection()
		{
			return this.onConnection;
		}

		[LineNumberTable(new byte[]
		{
			159,
			134,
			130,
			104
		})]
		public virtual void setOnConnection(java.lang.Boolean onConnection)
		{
			this.onConnection = onConnection;
		}

		[LineNumberTable(39)]
		public virtual string getSsid()
		{
			return this.ssid;
		}

		[LineNumberTable(new byte[]
		{
			159,
			132,
			162,
			104
		})]
		public virtual void setSsid(string ssid)
		{
			this.ssid = ssid;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159,
			130,
			98,
			105,
			131,
			136,
			118,
			63,
			15
		})]
		public override bool checkIfHasChanges(TriggerData triggerData)
		{
			// Any other type counts as changed. This includes null, because "is" is false for
			// null.
			if (!(triggerData is TriggerWifi))
			{
				return true;
			}
			TriggerWifi triggerWifi = (TriggerWifi)triggerData;
			// Otherwise a change is reported if the inherited comparison finds one or the network
			// names differ ignoring case. For example, "Office" against "OFFICE" is no change, two
			// null names match, and null against "Office" differs. onConnection is not compared.
			return base.checkIfHasChanges(triggerData)
				|| !StringUtils.equalsIgnoreCase(CharSequence.Cast(this.ssid), CharSequence.Cast(triggerWifi.ssid));
		}

		[HideFromJava]
		protected TriggerWifi(SerializationInfo arg_0, StreamingContext arg_1) : base(arg_0, arg_1)
		{

		}
	}
}
