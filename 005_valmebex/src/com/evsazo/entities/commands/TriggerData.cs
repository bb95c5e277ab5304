using System;
using System.Runtime.Serialization;
using System.Security;
using IKVM.Attributes;
using java.io;

namespace com.evsazo.entities.commands
{
	/// <summary>
	/// Base of a trigger's condition (geo, Wi-Fi, schedule, startup, wake). Jackson writes the
	/// concrete class name into "@class", so a stored Trigger reads back with its own subclass.
	/// </summary>
	[global::com.fasterxml.jackson.annotation.JsonTypeInfo(use = global::com.fasterxml.jackson.annotation.JsonTypeInfo.Id.CLASS, include = global::com.fasterxml.jackson.annotation.JsonTypeInfo.As.PROPERTY, property = "@class")]
	[Serializable]
	[Implements(new string[] { "java.io.Serializable" })]
	public class TriggerData : global::java.lang.Object, Serializable.__Interface, ISerializable
	{
		private const long serialVersionUID = 1L;

		public TriggerData()
		{
		}

		/// <summary>
		/// Whether the given trigger data differs from this one, so the running trigger must be
		/// restarted. A trigger of another type always differs.
		/// </summary>
		public virtual bool checkIfHasChanges(TriggerData triggerData)
		{
			return triggerData == null || global::java.lang.Object.instancehelper_getClass(triggerData) != global::java.lang.Object.instancehelper_getClass(this);
		}

		[HideFromJava]
		public static implicit operator Serializable(TriggerData triggerData)
		{
			Serializable result;
			result.__n419d09ce27d40ccf8a2fb2a7 = triggerData;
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
		protected TriggerData(SerializationInfo info, StreamingContext context)
		{
			global::ikvm.@internal.Serialization.readObject(this, info);
		}
	}
}
