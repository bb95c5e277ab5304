/*
 * Abstract base for remote settings items. Jackson writes the concrete class name into an "@class"
 * property and uses it to pick the subclass when reading. The Swagger Schema lists the subtypes
 * for the API description.
 */
using System;
using System.Runtime.CompilerServices;
using com.fasterxml.jackson.annotation;
using io.swagger.v3.oas.annotations.media;
using java.lang;
using com.evsazo.entities.commands;

namespace com.evsazo.entities.remotesettings
{
	[JsonTypeInfo(use = JsonTypeInfo.Id.__Enum.CLASS, include = JsonTypeInfo.As.__Enum.PROPERTY, property = "@class")]
	[Schema(oneOf = new Type[]
	{
		typeof(RemoteSettingsItemPrinter),
		typeof(RemoteSettingsItemDeviceManager),
		typeof(RemoteSettingsItemFirewall),
		typeof(RemoteSettingsItemMisc),
		typeof(RemoteSettingsItemPowerManagment),
		typeof(RemoteSettingsItemUserManager),
		typeof(RemoteSettingsItemWifi)
	})]
	public abstract class RemoteSettingsItem
	{
		
		// Returns null here, and subclasses can override it. JsonIgnore keeps it out of serialized
		// output.
		[JsonIgnore]
		public virtual CommandRequirements getCommandRequirements()
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public RemoteSettingsItem()
		{
		}
	}
}
