/*
 * A screen settings command carrying three optional values, an input source, a volume and a
 * brightness, that are set and read through plain accessors; its description is fixed and it
 * offers no mock data.
 */
using System;
using System.Runtime.CompilerServices;
using System.Security;
using ikvm.@internal;
using ikvm.lang;
using ikvm.runtime;
namespace com.evsazo.entities.commands
{
	using PermissionsAC1 = global::evsazo.security.ACLConsts.PermissionsAC1;
	
	[Serializable]
	public class CommandScreenSettings : CommandData
	{
		public CommandScreenSettings()
		{
		}

		public virtual System.String getInputSource()
		{
			return inputSource;
		}

		public virtual void  setInputSource(System.String inputSource)
		{
			this.inputSource = inputSource;
		}

		public virtual java.lang.Integer getVolume()
		{
			return volume;
		}

		public virtual void  setVolume(java.lang.Integer volume)
		{
			this.volume = volume;
		}

		public virtual java.lang.Integer getBrightness()
		{
			return brightness;
		}

		public virtual void  setBrightness(java.lang.Integer brightness)
		{
			this.brightness = brightness;
		}


		public override CommandData genMockData()
		{
			return null;
		}
		
		public override System.String createDesc()
		{
			return "Screen Settings Command";
		}
		
		public override PermissionsAC1 getPermission()
		{
			return PermissionsAC1.ouy;
		}
		internal System.String inputSource;

		/// <summary>
		/// Volume and brightness are boxed java.lang.Integer, so unlike an int they can be null
		/// when never set.
		/// </summary>
		internal java.lang.Integer volume;

		internal java.lang.Integer brightness;
	}
}
