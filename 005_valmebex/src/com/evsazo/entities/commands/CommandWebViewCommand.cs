using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using evsazo.security;
using IKVM.Attributes;
using IKVM.Runtime;

namespace com.evsazo.entities.commands
{
	/// <summary>
	/// Command carrying a method name and a params string for the web view.
	/// </summary>
	[Serializable]
	public class CommandWebViewCommand : CommandData
	{
		private string method;

		/// <summary>
		/// Stored as raw text; the mock puts a JSON object in it, and nothing here parses or checks
		/// it.
		/// </summary>
		private string @params;

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(9)]
		public CommandWebViewCommand()
		{
		}

		[LineNumberTable(new byte[] { 159, 138, 162, 104 })]
		public virtual void setMethod(string method)
		{
			this.method = method;
		}

		[LineNumberTable(new byte[] { 159, 136, 162, 104 })]
		public virtual void setParams(string @params)
		{
			this.@params = @params;
		}

		[LineNumberTable(15)]
		public virtual string getMethod()
		{
			return method;
		}

		[LineNumberTable(23)]
		public virtual string getParams()
		{
			return @params;
		}

		[LineNumberTable(new byte[] { 159, 134, 66, 103, 108, 108 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override CommandData genMockData()
		{
			// Sample command that would show a toast titled "Test".
			CommandWebViewCommand commandWebViewCommand = new CommandWebViewCommand();
			commandWebViewCommand.setMethod("ui.toast");
			// Params are a JSON string and must stay valid JSON text for whatever consumes them.
			commandWebViewCommand.setParams("{\"title\":\"Test\",\"text\":\"This is a test alert\"}");
			return commandWebViewCommand;
		}

		[LineNumberTable(41)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override ACLConsts.PermissionsAC1 getPermission()
		{
			// Uses epf, an ACL entry separate from the screenshot and update commands.
			return ACLConsts.PermissionsAC1.epf;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public static void InitClass()
		{
		}

		[HideFromJava]
		static CommandWebViewCommand()
		{
			CommandData.EnsureClassInitialized();
		}

		[HideFromJava]
		protected CommandWebViewCommand(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
