using System;
using System.Runtime.Serialization;
using System.Security;
using IKVM.Attributes;
using java.io;

namespace com.evsazo.entities.commands
{
	/// <summary>
	/// The trigger of a command or policy: its condition is the TriggerData (with its own
	/// "@class"), and the whole Trigger is stored as JSON in the trigger table.
	/// </summary>
	[Serializable]
	[Implements(new string[] { "java.io.Serializable" })]
	public class Trigger : global::java.lang.Object, Serializable.__Interface, ISerializable
	{
		private const long serialVersionUID = 1L;

		internal TriggerData triggerData;

		public Trigger()
		{
		}

		public Trigger(TriggerData triggerData)
		{
			this.triggerData = triggerData;
		}

		public virtual TriggerData getTriggerData()
		{
			return triggerData;
		}

		public virtual void setTriggerData(TriggerData triggerData)
		{
			this.triggerData = triggerData;
		}

		[HideFromJava]
		public static implicit operator Serializable(Trigger trigger)
		{
			Serializable result;
			result.__n419d09ce27d40ccf8a2fb2a7 = trigger;
			return result;
		}

		[HideFromJava]
		[SecurityCritical]
		protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			global::ikvm.@internal.Serialization.writeObject(this, info);
		}

		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			GetObjectData(info, context);
		}

		[HideFromJava]
		[SecurityCritical]
		protected Trigger(SerializationInfo info, StreamingContext context)
		{
			global::ikvm.@internal.Serialization.readObject(this, info);
		}
	}
}
