/*
 * Names one app by a track ID and asks for it to be installed. The ID is stored exactly as given
 * and is shown in the description, and the permission is fixed. Its static constructor calls its
 * parent's static hook rather than CommandData's initialiser directly.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using IKVM.Attributes;
using IKVM.Runtime;
using evsazo.security;
using com.evsazo.entities.commands;
using java.lang;

namespace com.evsazo.entities.commands
{
	[Serializable]
	public class CommandIOSInstallApp : CommandIOSCommand
	{
		[HideFromJava]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public static void initIOSInstallApp()
		{
		}

		/// <summary>
		/// Not checked for null or format; createDesc prints whatever is stored here.
		/// </summary>
		internal string trackID;

		[LineNumberTable(13)]
		public virtual string getTrackID()
		{
			return trackID;
		}

		[LineNumberTable(new byte[] { 159, 138, 98, 104 })]
		public virtual void setTrackID(string trackID)
		{
			this.trackID = trackID;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 159, 137, 66, 105, 104 })]
		public CommandIOSInstallApp(string trackID)
		{
			this.trackID = trackID;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 159, 136, 66, 105 })]
		public CommandIOSInstallApp()
		{
		}

		[LineNumberTable(29)]
		public override CommandData genMockData()
		{
			// No sample instance is built, so callers get null just as they do from the base
			// class.
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(34)]
		public override string createDesc()
		{
			// A track ID of "123" yields "Install app  : 123", keeping the two spaces; the Java
			// StringBuilder appends a null ID as the text "null".
			return new StringBuilder().append("Install app  : ").append(trackID).toString();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(39)]
		public override ACLConsts.PermissionsAC1 getPermission()
		{
			return ACLConsts.PermissionsAC1.ovn;
		}

		[HideFromJava]
		static CommandIOSInstallApp()
		{
			// Calling the parent's empty static method makes the runtime run CommandIOSCommand's
			// static constructor first, and that constructor initialises CommandData.
			CommandIOSCommand.initIOSCommand();
		}

		[HideFromJava]
		protected CommandIOSInstallApp(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
