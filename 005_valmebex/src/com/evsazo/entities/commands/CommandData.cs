/*
 * Abstract base for the command payload types, holding the JSON, schema and serialization setup
 * they share. Jackson writes and reads an "@class" property with the concrete class name, so a
 * serialized command can be rebuilt as the right subclass. The Swagger schema lists the subclasses
 * as alternatives for the same value. Each subclass must supply mock data and a permission, and
 * may override the step count, step texts, description and requirements, which otherwise fall back
 * to fixed defaults. Subclass static constructors call EnsureClassInitialized so the shared logger
 * exists first, and .NET serialization goes through IKVM's writeObject and readObject helpers.
 */
using System;
using System.Runtime.CompilerServices;
using System.Security;

using IKVM.Attributes;

namespace com.evsazo.entities.commands
{
	// With use CLASS, include PROPERTY and property "@class", Jackson adds an "@class" field
	// holding the concrete class name when it writes JSON, and reads that field to choose which
	// subclass to build. Renaming or moving a subclass therefore changes the value that stored or
	// sent JSON must carry. The following Schema oneOf list only describes the allowed subclasses
	// for API documentation; deserialization is driven by "@class", not by that list.
	[global::com.fasterxml.jackson.annotation.JsonTypeInfo(new object[]
	{
		(byte)'@',
		"Lcom/fasterxml/jackson/annotation/JsonTypeInfo;",
		"use",
		new object[] { (byte)'e', "Lcom/fasterxml/jackson/annotation/JsonTypeInfo+Id, Evsazo/Agent/Commons, Version=1/1/1/1, Culture=neutral, PublicKeyToken=null;", "CLASS" },
		"include",
		new object[] { (byte)'e', "Lcom/fasterxml/jackson/annotation/JsonTypeInfo+As, Evsazo/Agent/Commons, Version=1/1/1/1, Culture=neutral, PublicKeyToken=null;", "PROPERTY" },
		"property",
		"@class"
	})]
	[global::io.swagger.v3.oas.annotations.media.Schema(new object[]
	{
		(byte)'@',
		"Lio/swagger/v3/oas/annotations/media/Schema;",
		"oneOf",
		new object[]
		{
			(byte)'[',
			new object[] { (byte)'c', "Lcom/evsazo/entities/commands/CommandAdvancedMessaging, Evsazo/Agent/Commons, Version=1/1/1/1, Culture=neutral, PublicKeyToken=null;" },
			new object[] { (byte)'c', "Lcom/evsazo/entities/commands/CommandAfwAppConfigurations, Evsazo/Agent/Commons, Version=1/1/1/1, Culture=neutral, PublicKeyToken=null;" },
			new object[] { (byte)'c', "Lcom/evsazo/entities/commands/CommandAfwProductset, Evsazo/Agent/Commons, Version=1/1/1/1, Culture=neutral, PublicKeyToken=null;" },
			new object[] { (byte)'c', "Lcom/evsazo/entities/commands/CommandAfwSilentInstallUninstall, Evsazo/Agent/Commons, Version=1/1/1/1, Culture=neutral, PublicKeyToken=null;" },
			new object[] { (byte)'c', "Lcom/evsazo/entities/commands/CommandAlertUser, Evsazo/Agent/Commons, Version=1/1/1/1, Culture=neutral, PublicKeyToken=null;" },
			new object[] { (byte)'c', "Lcom/evsazo/entities/commands/CommandClearPackageCache, Evsazo/Agent/Commons, Version=1/1/1/1, Culture=neutral, PublicKeyToken=null;" },
			new object[] { (byte)'c', "Lcom/evsazo/entities/commands/CommandClearPackagesCache, Evsazo/Agent/Commons, Version=1/1/1/1, Culture=neutral, PublicKeyToken=null;" },
			new object[] { (byte)'c', "Lcom/evsazo/entities/commands/CommandCollectFiles, Evsazo/Agent/Commons, Version=1/1/1/1, Culture=neutral, PublicKeyToken=null;" },
			new object[] { (byte)'c', "Lcom/evsazo/entities/commands/CommandCustom, Evsazo/Agent/Commons, Version=1/1/1/1, Culture=neutral, PublicKeyToken=null;" },
			new object[] { (byte)'c', "Lcom/evsazo/entities/commands/CommandCustomPlist, Evsazo/Agent/Commons, Version=1/1/1/1, Culture=neutral, PublicKeyToken=null;" },
			new object[] { (byte)'c', "Lcom/evsazo/entities/commands/CommandDepProfile, Evsazo/Agent/Commons, Version=1/1/1/1, Culture=neutral, PublicKeyToken=null;" },
			new object[] { (byte)'c', "Lcom/evsazo/entities/commands/CommandDisableEnablePackage, Evsazo/Agent/Commons, Version=1/1/1/1, Culture=neutral, PublicKeyToken=null;" },
			new object[] { (byte)'c', "Lcom/evsazo/entities/commands/CommandDisableEnablePackages, Evsazo/Agent/Commons, Version=1/1/1/1, Culture=neutral, PublicKeyToken=null;" },
			new object[] { (byte)'c', "Lcom/evsazo/entities/commands/CommandGetAppUsageAtDateRange, Evsazo/Agent/Commons, Version=1/1/1/1, Culture=neutral, PublicKeyToken=null;" },
			new object[] { (byte)'c', "Lcom/evsazo/entities/commands/CommandHide, Evsazo/Agent/Commons, Version=1/1/1/1, Culture=neutral, PublicKeyToken=null;" },
			new object[] { (byte)'c', "Lcom/evsazo/entities/commands/CommandIOSCommand, Evsazo/Agent/Commons, Version=1/1/1/1, Culture=neutral, PublicKeyToken=null;" },
			new object[] { (byte)'c', "Lcom/evsazo/entities/commands/CommandIOSPlist, Evsazo/Agent/Commons, Version=1/1/1/1, Culture=neutral, PublicKeyToken=null;" },
			new object[] { (byte)'c', "Lcom/evsazo/entities/commands/CommandLock, Evsazo/Agent/Commons, Version=1/1/1/1, Culture=neutral, PublicKeyToken=null;" },
			new object[] { (byte)'c', "Lcom/evsazo/entities/commands/CommandManageUsers, Evsazo/Agent/Commons, Version=1/1/1/1, Culture=neutral, PublicKeyToken=null;" },
			new object[] { (byte)'c', "Lcom/evsazo/entities/commands/CommandOTAFirmwareUpdate, Evsazo/Agent/Commons, Version=1/1/1/1, Culture=neutral, PublicKeyToken=null;" },
			new object[] { (byte)'c', "Lcom/evsazo/entities/commands/CommandPopupMessage, Evsazo/Agent/Commons, Version=1/1/1/1, Culture=neutral, PublicKeyToken=null;" },
			new object[] { (byte)'c', "Lcom/evsazo/entities/commands/CommandRemoteExec, Evsazo/Agent/Commons, Version=1/1/1/1, Culture=neutral, PublicKeyToken=null;" },
			new object[] { (byte)'c', "Lcom/evsazo/entities/commands/CommandRemoteSettings, Evsazo/Agent/Commons, Version=1/1/1/1, Culture=neutral, PublicKeyToken=null;" },
			new object[] { (byte)'c', "Lcom/evsazo/entities/commands/CommandRemoveAccount, Evsazo/Agent/Commons, Version=1/1/1/1, Culture=neutral, PublicKeyToken=null;" },
			new object[] { (byte)'c', "Lcom/evsazo/entities/commands/CommandRestartDevice, Evsazo/Agent/Commons, Version=1/1/1/1, Culture=neutral, PublicKeyToken=null;" },
			new object[] { (byte)'c', "Lcom/evsazo/entities/commands/CommandResyncAppUsage, Evsazo/Agent/Commons, Version=1/1/1/1, Culture=neutral, PublicKeyToken=null;" },
			new object[] { (byte)'c', "Lcom/evsazo/entities/commands/CommandScreenSettings, Evsazo/Agent/Commons, Version=1/1/1/1, Culture=neutral, PublicKeyToken=null;" },
			new object[] { (byte)'c', "Lcom/evsazo/entities/commands/CommandSendFile, Evsazo/Agent/Commons, Version=1/1/1/1, Culture=neutral, PublicKeyToken=null;" },
			new object[] { (byte)'c', "Lcom/evsazo/entities/commands/CommandSendOTAItem, Evsazo/Agent/Commons, Version=1/1/1/1, Culture=neutral, PublicKeyToken=null;" },
			new object[] { (byte)'c', "Lcom/evsazo/entities/commands/CommandSendPolicy, Evsazo/Agent/Commons, Version=1/1/1/1, Culture=neutral, PublicKeyToken=null;" },
			new object[] { (byte)'c', "Lcom/evsazo/entities/commands/CommandSendPref, Evsazo/Agent/Commons, Version=1/1/1/1, Culture=neutral, PublicKeyToken=null;" },
			new object[] { (byte)'c', "Lcom/evsazo/entities/commands/CommandSetPassword, Evsazo/Agent/Commons, Version=1/1/1/1, Culture=neutral, PublicKeyToken=null;" },
			new object[] { (byte)'c', "Lcom/evsazo/entities/commands/CommandShutdownDevice, Evsazo/Agent/Commons, Version=1/1/1/1, Culture=neutral, PublicKeyToken=null;" },
			new object[] { (byte)'c', "Lcom/evsazo/entities/commands/CommandSiren, Evsazo/Agent/Commons, Version=1/1/1/1, Culture=neutral, PublicKeyToken=null;" },
			new object[] { (byte)'c', "Lcom/evsazo/entities/commands/CommandSmartRecovery, Evsazo/Agent/Commons, Version=1/1/1/1, Culture=neutral, PublicKeyToken=null;" },
			new object[] { (byte)'c', "Lcom/evsazo/entities/commands/CommandStartPackage, Evsazo/Agent/Commons, Version=1/1/1/1, Culture=neutral, PublicKeyToken=null;" },
			new object[] { (byte)'c', "Lcom/evsazo/entities/commands/CommandStopPackage, Evsazo/Agent/Commons, Version=1/1/1/1, Culture=neutral, PublicKeyToken=null;" },
			new object[] { (byte)'c', "Lcom/evsazo/entities/commands/CommandStoreAppUsageLocaly, Evsazo/Agent/Commons, Version=1/1/1/1, Culture=neutral, PublicKeyToken=null;" },
			new object[] { (byte)'c', "Lcom/evsazo/entities/commands/CommandToggleSuspendDevice, Evsazo/Agent/Commons, Version=1/1/1/1, Culture=neutral, PublicKeyToken=null;" },
			new object[] { (byte)'c', "Lcom/evsazo/entities/commands/CommandUninstallPackage, Evsazo/Agent/Commons, Version=1/1/1/1, Culture=neutral, PublicKeyToken=null;" },
			new object[] { (byte)'c', "Lcom/evsazo/entities/commands/CommandUninstallPackages, Evsazo/Agent/Commons, Version=1/1/1/1, Culture=neutral, PublicKeyToken=null;" },
			new object[] { (byte)'c', "Lcom/evsazo/entities/commands/CommandWOL, Evsazo/Agent/Commons, Version=1/1/1/1, Culture=neutral, PublicKeyToken=null;" },
			new object[] { (byte)'c', "Lcom/evsazo/entities/commands/CommandWifiAddToBWList, Evsazo/Agent/Commons, Version=1/1/1/1, Culture=neutral, PublicKeyToken=null;" },
			new object[] { (byte)'c', "Lcom/evsazo/entities/commands/CommandWifiConnect, Evsazo/Agent/Commons, Version=1/1/1/1, Culture=neutral, PublicKeyToken=null;" },
			new object[] { (byte)'c', "Lcom/evsazo/entities/commands/CommandWipeData, Evsazo/Agent/Commons, Version=1/1/1/1, Culture=neutral, PublicKeyToken=null;" },
			new object[] { (byte)'c', "Lcom/evsazo/entities/commands/CommandWorkflow, Evsazo/Agent/Commons, Version=1/1/1/1, Culture=neutral, PublicKeyToken=null;" },
			new object[] { (byte)'c', "Lcom/evsazo/entities/commands/CommandWorkflowWait, Evsazo/Agent/Commons, Version=1/1/1/1, Culture=neutral, PublicKeyToken=null;" },
			new object[] { (byte)'c', "Lcom/evsazo/entities/commands/CommandfilesBundle, Evsazo/Agent/Commons, Version=1/1/1/1, Culture=neutral, PublicKeyToken=null;" },
			new object[] { (byte)'c', "Lcom/evsazo/entities/commands/ToastCommand, Evsazo/Agent/Commons, Version=1/1/1/1, Culture=neutral, PublicKeyToken=null;" },
			new object[] { (byte)'c', "Lcom/evsazo/entities/commands/WipeCommand, Evsazo/Agent/Commons, Version=1/1/1/1, Culture=neutral, PublicKeyToken=null;" },
			new object[] { (byte)'c', "Lcom/evsazo/entities/commands/CommandBroadcast, Evsazo/Agent/Commons, Version=1/1/1/1, Culture=neutral, PublicKeyToken=null;" },
			new object[] { (byte)'c', "Lcom/evsazo/entities/commands/CommandSpeedTest, Evsazo/Agent/Commons, Version=1/1/1/1, Culture=neutral, PublicKeyToken=null;" }
		}
	})]
	[Serializable]
	[Implements(new string[]
	{
		"java.io.Serializable"
	})]
	public abstract class CommandData : global::java.lang.Object, global::java.io.Serializable.__Interface, global::System.Runtime.Serialization.ISerializable
	{
		// The body is empty, yet a call to it from a subclass's static constructor still makes the
		// runtime run CommandData's static constructor first. That way log is assigned before any
		// subclass code can use it.
		[SpecialName]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal static void EnsureClassInitialized()
		{
		}

		// Each subclass returns a sample instance of itself or null. Several subclasses here
		// return null, so callers must be ready for a null result.
		public abstract global::com.evsazo.entities.commands.CommandData genMockData();

		// Subclasses return the PermissionsAC1 value tied to their command. JsonIgnore keeps this
		// accessor out of the JSON, so the permission never comes from a payload and always
		// follows the concrete class.
		[global::com.fasterxml.jackson.annotation.JsonIgnore]
		public abstract global::evsazo.security.ACLConsts.PermissionsAC1 getPermission();

		// Parameterless constructor that every subclass constructor here chains to, either
		// implicitly or from its own parameterless form.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(19)]
		public CommandData()
		{
		}

		// Defaults to a single step; multi-step commands override it. JsonIgnore keeps the count
		// out of serialized JSON.
		[LineNumberTable(31)]
		[global::com.fasterxml.jackson.annotation.JsonIgnore]
		public virtual int getTotalSteps() => 1;

		// Returns null by default rather than an empty array, so callers that show step texts must
		// allow for null.
		[LineNumberTable(36)]
		[global::com.fasterxml.jackson.annotation.JsonIgnore]
		public virtual string[] getStepsDesc() => null;

		// The fallback uses the runtime class of this instance, not CommandData. For example, a
		// subclass that does not override it yields "com.evsazo.entities.commands.CommandWOL" for
		// CommandWOL. Every subclass shown here overrides it with readable text.
		[LineNumberTable(40)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual string createDesc() => global::java.lang.Object.instancehelper_getClass(this).getCanonicalName();

		// Null by default, meaning the command declares no requirements; callers must treat null
		// as "none".
		[LineNumberTable(48)]
		[global::com.fasterxml.jackson.annotation.JsonIgnore]
		public virtual global::com.evsazo.entities.commands.CommandRequirements getCommandRequirements() => null;

		// Runs once, before CommandData is first used, including when a subclass calls
		// EnsureClassInitialized from its own static constructor.
		[LineNumberTable(20)]
		static CommandData()
		{
			// The logger is keyed to CommandData's class, so subclasses that write through log
			// appear under this class's name, not their own.
			CommandData.log = global::org.slf4j.LoggerFactory.getLogger(global::ikvm.@internal.ClassLiteral<CommandData>.Value);
		}

		// Lets a CommandData be passed where the java.io.Serializable interface type is expected,
		// by wrapping the instance in that value.
		[HideFromJava]
		public static implicit operator global::java.io.Serializable(CommandData commandData)
		{
			global::java.io.Serializable result;
			result.__n419d09ce27d40ccf8a2fb2a7 = commandData;
			return result;
		}

		// Protected virtual hook for .NET serialization. It hands this object to IKVM's
		// writeObject, which writes the object's state into info. Subclasses may override it and
		// should keep that call.
		[HideFromJava]
		[SecurityCritical]
		protected virtual void GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
		{
			global::ikvm.@internal.Serialization.writeObject(this, info);
		}

		// The explicit ISerializable implementation forwards to the protected virtual method, so a
		// subclass override is what the formatter reaches.
		void global::System.Runtime.Serialization.ISerializable.GetObjectData(global::System.Runtime.Serialization.SerializationInfo p0, global::System.Runtime.Serialization.StreamingContext p1)
		{
			this.GetObjectData(p0, p1);
		}

		// Deserialization constructor. Subclasses chain to it with base(info, context), and
		// readObject restores the state that GetObjectData wrote into info.
		[SecurityCritical]
		[HideFromJava]
		protected CommandData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
		{
			global::ikvm.@internal.Serialization.readObject(this, info);
		}

		// Static logger shared by CommandData and its subclasses. It stays null until the static
		// constructor has run, which EnsureClassInitialized guarantees for subclasses.
		internal static global::org.slf4j.Logger log;

		// Serialization version marker for this base class. Changing it makes earlier serialized
		// data incompatible.
		private const long serialVersionUID = 1L;
	}
}
