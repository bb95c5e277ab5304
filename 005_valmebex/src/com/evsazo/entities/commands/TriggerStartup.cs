/*
 * Adds two boolean options, onEnterAndExit and firstTimeonly, to a TriggerRange. The protected
 * SerializationInfo constructor hands straight to the base so serialized instances can be rebuilt.
 */
using System;
using java.lang;
using System.Runtime.Serialization;
using System.Runtime.CompilerServices;
using IKVM.Attributes;

namespace com.evsazo.entities.commands
{
	[Serializable]
	public class TriggerStartup : TriggerRange
	{

		private const long serialVersionUID = 1L;


		/// <summary>
		/// Both flags default to false because no constructor sets them. No checkIfHasChanges
		/// override is declared in this class, so comparison follows the inherited logic and
		/// neither flag is added to it here.
		/// </summary>
		internal bool onEnterAndExit;

		internal bool firstTimeonly;

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159,
			140,
			130,
			105
		})]
		public TriggerStartup()
		{

		}

		
		[LineNumberTable(18)]
		public virtual bool isFirstTimeonly()
		{
			return this.firstTimeonly;
		}

		
		[LineNumberTable(new byte[]
		{
			159,
			137,
			129,
			67,
			104
		})]
		public virtual void setFirstTimeonly(bool firstTimeonly)
		{
			this.firstTimeonly = firstTimeonly;
		}

		
		[LineNumberTable(27)]
		public virtual bool isOnEnterAndExit()
		{
			return this.onEnterAndExit;
		}

		
		[LineNumberTable(new byte[]
		{
			159,
			135,
			161,
			67,
			104
		})]
		public virtual void setOnEnterAndExit(bool onEnterAndExit)
		{
			this.onEnterAndExit = onEnterAndExit;
		}

		
		[HideFromJava]
		protected TriggerStartup(SerializationInfo arg_0, StreamingContext arg_1) : base(arg_0, arg_1)
		{

		}
	}
}
