/*
 * Describes one step of a workflow: the command to run, by name and with its CommandData, whether
 * to wait and whether a failure stops the workflow. It also holds a description, a color, an owner
 * and two repository flags. All values are plain fields with getters and setters. The class only
 * stores wait and stopOnFailure and acts on neither. After the no-argument constructor the
 * booleans are false, and the strings and commandData are null.
 */
using System;

namespace com.evsazo.entities.workflow
{
	public class WorkFlowListEntry : global::java.lang.Object
	{
		[global::IKVM.Attributes.LineNumberTable(73)]
		public virtual global::com.evsazo.entities.commands.CommandData getCommandData()
		{
			return this.commandData;
		}

		/// <summary>
		/// missingRepo and privateRepoItem are independent flags; setting one never changes the
		/// other.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTable(21)]
		public virtual bool isMissingRepo()
		{
			return this.missingRepo;
		}

		[global::IKVM.Attributes.LineNumberTable(25)]
		public virtual void setMissingRepo(bool missingRepo)
		{
			this.missingRepo = missingRepo;
		}

		[global::IKVM.Attributes.LineNumberTable(29)]
		public virtual string getOwner()
		{
			return this.owner;
		}

		[global::IKVM.Attributes.LineNumberTable(34)]
		public virtual void setOwner(string owner)
		{
			this.owner = owner;
		}

		[global::IKVM.Attributes.LineNumberTable(37)]
		public virtual bool isPrivateRepoItem()
		{
			return this.privateRepoItem;
		}

		[global::IKVM.Attributes.LineNumberTable(41)]
		public virtual void setPrivateRepoItem(bool privateRepoItem)
		{
			this.privateRepoItem = privateRepoItem;
		}

		[global::IKVM.Attributes.LineNumberTable(45)]
		public virtual string getColor()
		{
			return this.color;
		}

		[global::IKVM.Attributes.LineNumberTable(50)]
		public virtual void setColor(string color)
		{
			this.color = color;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining), global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			160,
			129,
			104,
			104
		})]
		public WorkFlowListEntry()
		{
		}

		[global::IKVM.Attributes.LineNumberTable(57)]
		public virtual string getDesc()
		{
			return this.desc;
		}

		[global::IKVM.Attributes.LineNumberTable(62)]
		public virtual void setDesc(string desc)
		{
			this.desc = desc;
		}

		[global::IKVM.Attributes.LineNumberTable(65)]
		public virtual string getCommandName()
		{
			return this.commandName;
		}

		[global::IKVM.Attributes.LineNumberTable(70)]
		public virtual void setCommandName(string commandName)
		{
			this.commandName = commandName;
		}

		[global::IKVM.Attributes.LineNumberTable(74)]
		public virtual void setCommandData(global::com.evsazo.entities.commands.CommandData commandData)
		{
			this.commandData = commandData;
		}

		[global::IKVM.Attributes.LineNumberTable(81)]
		public virtual bool isWait()
		{
			return this.wait;
		}

		[global::IKVM.Attributes.LineNumberTable(85)]
		public virtual void setWait(bool wait)
		{
			this.wait = wait;
		}

		[global::IKVM.Attributes.LineNumberTable(89)]
		public virtual bool isStopOnFailure()
		{
			return this.stopOnFailure;
		}

		[global::IKVM.Attributes.LineNumberTable(93)]
		public virtual void setStopOnFailure(bool stopOnFailure)
		{
			this.stopOnFailure = stopOnFailure;
		}

		internal string commandName;

		internal global::com.evsazo.entities.commands.CommandData commandData;

		/// <summary>
		/// Both wait and stopOnFailure start false, so a step built with the no-argument
		/// constructor has both off unless they are set.
		/// </summary>
		internal bool wait;

		internal bool stopOnFailure;

		internal string desc;

		internal string color;

		internal string owner;

		internal bool privateRepoItem;

		internal bool missingRepo;
	}
}
