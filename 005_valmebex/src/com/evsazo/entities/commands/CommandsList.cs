/*
 * A plain holder for a list of commands, filled by the one-argument constructor or setCommands and
 * read back with getCommands.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using java.util;

namespace com.evsazo.entities.commands
{
	public class CommandsList : java.lang.Object
	{
		/// <summary>
		/// Null after the no-argument constructor. The list given is kept as the same reference, so
		/// later changes the caller makes to it show up through getCommands.
		/// </summary>
		[Signature("Ljava/util/List<Lcom/evsazo/entities/commands/Command;>;")]
		internal List commands;

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159,
			140,
			162,
			105
		})]
		public CommandsList() : base()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[Signature("(Ljava/util/List<Lcom/evsazo/entities/commands/Command;>;)V")]
		[LineNumberTable(new byte[]
		{
			159,
			139,
			130,
			105,
			104
		})]
		public CommandsList(List commands) : base()
		{
			this.commands = commands;
		}

		[LineNumberTable(19)]
		[Signature("()Ljava/util/List<Lcom/evsazo/entities/commands/Command;>;")]
		public virtual List getCommands()
		{
			return this.commands;
		}

		[LineNumberTable(new byte[]
		{
			159,
			137,
			162,
			104
		})]
		[Signature("(Ljava/util/List<Lcom/evsazo/entities/commands/Command;>;)V")]
		public virtual void setCommands(List commands)
		{
			this.commands = commands;
		}
	}
}
