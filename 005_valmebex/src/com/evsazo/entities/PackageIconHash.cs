/*
 * Pairs a package id with an icon hash as a small value object that is serializable both as
 * java.io.Serializable and as .NET ISerializable. The .NET path hands the work to ikvm's
 * Serialization writeObject and readObject, so both paths share one field layout. The no-argument
 * constructor starts both fields as empty strings, not null.
 */
using System;
using System.Runtime.Serialization;
using System.Security;

using IKVM.Attributes;
using IKVM.Runtime;

using j = java;


namespace com.evsazo.entities {

    [Serializable]
    [Implements(new string[] { "java.io.Serializable" })]
    public class PackageIconHash : j.lang.Object, j.io.Serializable.__Interface, ISerializable {
        // Stream version id for Java serialization; changing it makes data written under the old
        // id unreadable.
        private const long serialVersionUID = 4867256366947577895L;

        internal string packageId;

        internal string iconHash;

        public virtual string getPackageId() => packageId;

        public virtual void setPackageId(string packageId) {
            this.packageId = packageId;
        }

        public virtual string getIconHash() => iconHash;

        public virtual void setIconHash(string iconHash) {
            this.iconHash = iconHash;
        }

        public PackageIconHash(string packageId, string iconHash) {
            this.packageId = packageId;
            this.iconHash = iconHash;
        }

        public PackageIconHash() {
            packageId = "";
            iconHash = "";
        }

        [HideFromJava]
        public static implicit operator j.io.Serializable(PackageIconHash packageIconHash) {
            return j.io.Serializable.Cast(packageIconHash);
        }

        [HideFromJava]
		[SecurityCritical]
		protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			ikvm.@internal.Serialization.writeObject(this, info);
		}

		// Explicit interface member that forwards to the protected virtual overload, so a subclass
		// override of GetObjectData is still used.
		void ISerializable.GetObjectData(SerializationInfo p0, StreamingContext p1)
		{
			GetObjectData(p0, p1);
		}

		[HideFromJava]
		protected PackageIconHash(SerializationInfo info, StreamingContext context)
		{
			ikvm.@internal.Serialization.readObject(this, info);
		}
	}
}
