/*
 * Holds one flag that says whether the application icon should be hidden or shown. It turns that
 * flag into a readable description and always reports the same permission from
 * ACLConsts.PermissionsAC1.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using IKVM.Attributes;
using IKVM.Runtime;
using evsazo.security;
using com.evsazo.entities.commands;
using java.io;
using java.lang;
using java.util;

namespace com.evsazo.entities.commands
{
	[Serializable]
	public class CommandHide : CommandData
	{
		[HideFromJava]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public static void initHide()
		{
		}

		private const long serialVersionUID = 1L;

		/// <summary>
		/// True asks to hide the icon and false asks to show it; createDesc picks its text from
		/// this value.
		/// </summary>
		private bool hide;

		[LineNumberTable(new byte[] { 159, 136, 161, 67, 104 })]
		public virtual void setHide(bool hide)
		{
			this.hide = hide;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 159, 140, 129, 67, 105, 106 })]
		public CommandHide(bool hide)
		{
			setHide(hide);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 159, 139, 98, 105, 106 })]
		public CommandHide()
		{
			// The no-argument constructor defaults to showing the icon, so a freshly built
			// instance describes itself as "Show application icon".
			setHide(false);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(19)]
		public override CommandData genMockData()
		{
			// The mock is the show variant, the same state the no-argument constructor produces.
			return new CommandHide(false);
		}

		[LineNumberTable(23)]
		public virtual bool isHide()
		{
			return hide;
		}

		[LineNumberTable(new byte[] { 159, 134, 66, 105, 103 })]
		public override string createDesc()
		{
			if (hide)
			{
				return "Hide application icon";
			}
			return "Show application icon";
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(39)]
		public override ACLConsts.PermissionsAC1 getPermission()
		{
			return ACLConsts.PermissionsAC1.ovv;
		}

		[HideFromJava]
		static CommandHide()
		{
			// Runs CommandData's class initialisation from this type's static constructor, so the
			// base type is set up whenever this subclass is first used.
			CommandData.EnsureClassInitialized();
		}

		[HideFromJava]
		protected CommandHide(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
