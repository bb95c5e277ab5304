/*
 * Carries the parameters for starting a session: a session string, a data server host, a boxed
 * port and a janusHost value, each with a getter and setter. The class takes part in both Java
 * serialization and .NET ISerializable. The explicit interface method forwards to the protected
 * virtual GetObjectData, which hands the object to the runtime's serialization helper. The
 * protected constructor reads the state back through the matching helper. toString builds a
 * readable one-line summary of all four fields.
 */
using System;
using System.Runtime.CompilerServices;

namespace com.evsazo.entities.usctv
{
	[Serializable]
	[global::IKVM.Attributes.Implements(new string[] { "java.io.Serializable" })]
	public class UsctvCommandStartSession : global::java.lang.Object, global::java.io.Serializable.__Interface, global::System.Runtime.Serialization.ISerializable
	{
		[global::IKVM.Attributes.LineNumberTable(18)]
		public virtual string getDataServerHost()
		{
			return this.dataServerHost;
		}

		[global::IKVM.Attributes.LineNumberTable(23)]
		public virtual void setDataServerHost(string dataServerHost)
		{
			this.dataServerHost = dataServerHost;
		}

		[global::IKVM.Attributes.LineNumberTable(26)]
		public virtual string getJanusHost()
		{
			return this.janusHost;
		}

		[global::IKVM.Attributes.LineNumberTable(31)]
		public virtual void setJanusHost(string janusHost)
		{
			this.janusHost = janusHost;
		}

		[global::IKVM.Attributes.LineNumberTable(34)]
		public virtual string getSession()
		{
			return this.session;
		}

		[global::IKVM.Attributes.LineNumberTable(39)]
		public virtual void setSession(string session)
		{
			this.session = session;
		}

		// The port is a boxed Integer, so it is null until set, and callers that unbox it must
		// handle that.
		[global::IKVM.Attributes.LineNumberTable(42)]
		public virtual global::java.lang.Integer getPort()
		{
			return this.port;
		}

		[global::IKVM.Attributes.LineNumberTable(47)]
		public virtual void setPort(global::java.lang.Integer port)
		{
			this.port = port;
		}

		[global::IKVM.Attributes.LineNumberTable(20)]
		[MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public UsctvCommandStartSession()
		{
		}

		[global::IKVM.Attributes.LineNumberTable(55)]
		[MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override string toString()
		{
			// Example: session "a", host "h", port 80 and janusHost "j" give
			// UsctvCommandStartSession{session='a', dataServerHost='h', port=80, janusHost='j'}; a
			// null field is appended as the text null.
			return new global::java.lang.StringBuilder()
				.append("UsctvCommandStartSession{session='").append(this.session).append('\'')
				.append(", dataServerHost='").append(this.dataServerHost).append('\'')
				.append(", port=").append((object)this.port)
				.append(", janusHost='").append(this.janusHost).append('\'')
				.append('}').toString();
		}

		internal string session;

		internal string dataServerHost;

		internal global::java.lang.Integer port;

		// Unlike the other three fields this one is public, so code outside the class can change
		// it without going through the setter.
		public string janusHost;

		// Serialized forms stay compatible with this class only while this value is unchanged.
		private const long serialVersionUID = 1L;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining), System.Security.SecurityCritical]
		protected virtual void GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
		{
			global::ikvm.@internal.Serialization.writeObject(this, info);
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never), global::IKVM.Attributes.HideFromJava, System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = (System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter))]
		void global::System.Runtime.Serialization.ISerializable.GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
		{
			// This explicit method always forwards to the virtual one, so a subclass that
			// overrides GetObjectData changes what the ISerializable path writes.
			this.GetObjectData(info, context);
		}

		[global::IKVM.Attributes.HideFromJava]
		protected UsctvCommandStartSession(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
		{
			// Used when deserializing: fills the fields from the serialized data instead of
			// leaving them at their defaults.
			global::ikvm.@internal.Serialization.readObject(this, info);
		}
	}
}
