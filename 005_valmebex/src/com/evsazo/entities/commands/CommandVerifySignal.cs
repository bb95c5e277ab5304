using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using evsazo.security;
using IKVM.Attributes;
using IKVM.Runtime;
using java.lang;

namespace com.evsazo.entities.commands
{
	/// <summary>
	/// Command that carries an optional signal id naming which signal to verify.
	/// </summary>
	[Serializable]
	public class CommandVerifySignal : CommandData
	{
		private const long serialVersionUID = 1L;

		/// <summary>
		/// May be null; createDesc then leaves out the id suffix.
		/// </summary>
		private string signalId;

		[LineNumberTable(new byte[] { 159, 137, 130, 105 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public CommandVerifySignal()
		{
		}

		[LineNumberTable(35)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override CommandData genMockData()
		{
			// The mock leaves signalId null, so its description is just "Verify signal".
			return new CommandVerifySignal();
		}

		[LineNumberTable(40)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string createDesc()
		{
			// Example: with signalId "abc" this gives "Verify signal (abc)"; with null it gives
			// "Verify signal". An empty string still yields " ()".
			return new StringBuilder().append("Verify signal").append((signalId == null) ? "" : new StringBuilder().append(" (").append(signalId).append(")").toString()).toString();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(45)]
		public override ACLConsts.PermissionsAC1 getPermission()
		{
			// Shares eph with CommandScreenshot.
			return ACLConsts.PermissionsAC1.eph;
		}

		[LineNumberTable(26)]
		public virtual string getSignalId()
		{
			return signalId;
		}

		[LineNumberTable(new byte[] { 159, 135, 130, 104 })]
		public virtual void setSignalId(string signalId)
		{
			this.signalId = signalId;
		}

		[SpecialName]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void InitClass()
		{
		}

		[HideFromJava]
		static CommandVerifySignal()
		{
			CommandData.EnsureClassInitialized();
		}

		[HideFromJava]
		protected CommandVerifySignal(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
