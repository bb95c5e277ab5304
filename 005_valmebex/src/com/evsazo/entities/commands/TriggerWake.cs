using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using IKVM.Attributes;
using IKVM.Runtime;

namespace com.evsazo.entities.commands
{
	/// <summary>
	/// Wake trigger; once is its only state.
	/// </summary>
	[Serializable]
	public class TriggerWake : TriggerData
	{
		internal bool once;

		[LineNumberTable(3)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public TriggerWake()
		{
		}

		[LineNumberTable(new byte[] { 159, 139, 65, 67, 104 })]
		public virtual void setOnce(bool once)
		{
			this.once = once;
		}

		[LineNumberTable(8)]
		public virtual bool isOnce()
		{
			return once;
		}

		[LineNumberTable(17)]
		public override bool checkIfHasChanges(TriggerData triggerData)
		{
			// Always reports no change, whatever trigger it is compared with.
			return false;
		}

		[HideFromJava]
		protected TriggerWake(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
