/*
 * Carries per-device iOS management values: several token and identifier strings, plus one map of
 * string values and one of object values. Each getter and setter returns or stores the reference
 * exactly as given, with no checks. Any field may therefore be null until it is set. mdmToken can
 * also be supplied through the one-argument constructor.
 */
using System;

using IKVM.Attributes;
using IKVM.Runtime;

using j = java;


namespace com.evsazo.entities.ios {

    public class IOSData : j.lang.Object {

        internal string mdmToken;

        /// <summary>
        /// String-to-string pairs only per the Signature attribute; the raw HashMap itself accepts
        /// any key or value type.
        /// </summary>
        [Signature("Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/String;>;")]
        internal j.util.HashMap depInfo;

        internal string pendingDomainForUDID;

        /// <summary>
        /// Unlike depInfo, values here are arbitrary objects, so readers must cast each one.
        /// </summary>
        [Signature("Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/Object;>;")]
        internal j.util.HashMap properties;

        internal string udid;

        internal string unlockToken;

        public virtual string getUnlockToken() => unlockToken;

        public virtual void setUnlockToken(string unlockToken) {
            this.unlockToken = unlockToken;
        }

        public virtual string getUdid() => udid;

        public virtual void setUdid(string udid) {
            this.udid = udid;
        }

        [Signature("()Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/Object;>;")]
        public virtual j.util.HashMap getProperties() => properties;

        [Signature("(Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/Object;>;)V")]
        public virtual void setProperties(j.util.HashMap properties) {
            this.properties = properties;
        }

        [Signature("()Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/String;>;")]
        public virtual j.util.HashMap getDepInfo() => depInfo;

        [Signature("(Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/String;>;)V")]
        public virtual void setDepInfo(j.util.HashMap depInfo) {
            this.depInfo = depInfo;
        }

        /// <summary>
        /// Leaves every field null, including mdmToken.
        /// </summary>
        public IOSData() {}

        public IOSData(string mdmToken) {
            this.mdmToken = mdmToken;
        }

        public virtual string getMdmToken() => mdmToken;

        public virtual void setMdmToken(string mdmToken) {
            this.mdmToken = mdmToken;
        }

        public virtual string getPendingDomainForUDID() => pendingDomainForUDID;

        public virtual void setPendingDomainForUDID(string pendingDomainForUDID) {
            this.pendingDomainForUDID = pendingDomainForUDID;
        }
    }
}
