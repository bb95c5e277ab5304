/*
 * Abstract base that adds a version string and an object-valued property map to
 * RepositoryItemBase. OTAItem and OTAUpdateEngineItem both inherit these through plain accessors.
 */
using System;

using IKVM.Attributes;
using IKVM.Runtime;

using j = java;

namespace com.evsazo.entities.ota {

    public abstract class OTAItemBase : RepositoryItemBase {

        /// <summary>
        /// Values are untyped objects, so readers must cast them.
        /// </summary>
        [Signature("Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/Object;>;")]
        internal j.util.HashMap properties;

        internal string version;

        public virtual string getVersion() => version;

        public virtual void setVersion(string version) {
            this.version = version;
        }

        [Signature("()Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/Object;>;")]
        public virtual j.util.HashMap getProperties() => properties;

        [Signature("(Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/Object;>;)V")]
        public virtual void setProperties(j.util.HashMap properties) {
            this.properties = properties;
        }

        public OTAItemBase() {}
    }
}
