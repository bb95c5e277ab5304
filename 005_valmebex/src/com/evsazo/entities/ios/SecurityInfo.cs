/*
 * Records an iOS device's passcode and encryption state: a list of hardware encryption capability
 * strings and three nullable flags for passcode presence and compliance. Values are set and read
 * through plain accessors with no checks. The constructor leaves everything null.
 */
using System;

using IKVM.Attributes;
using IKVM.Runtime;

using j = java;


namespace com.evsazo.entities.ios {

    public class SecurityInfo : j.lang.Object {

        /// <summary>
        /// A list of strings only per the Signature attribute; the raw List does not enforce it.
        /// </summary>
        [Signature("Ljava/util/List<Ljava/lang/String;>;")]
        internal j.util.List hardwareEncryptionCaps;

        /// <summary>
        /// Boxed Boolean, so null is possible beside true and false. Unboxing null fails, so test
        /// it before use, as with the two flags below.
        /// </summary>
        internal j.lang.Boolean passcodeCompliant;

        internal j.lang.Boolean passcodeCompliantWithProfiles;

        internal j.lang.Boolean passcodePresent;

        public SecurityInfo() {}

        [Signature("()Ljava/util/List<Ljava/lang/String;>;")]
        public virtual j.util.List getHardwareEncryptionCaps() => hardwareEncryptionCaps;

        [Signature("(Ljava/util/List<Ljava/lang/String;>;)V")]
        public virtual void setHardwareEncryptionCaps(j.util.List hardwareEncryptionCaps) {
            this.hardwareEncryptionCaps = hardwareEncryptionCaps;
        }

        public virtual j.lang.Boolean getPasscodeCompliant() => passcodeCompliant;

        public virtual void setPasscodeCompliant(j.lang.Boolean passcodeCompliant) {
            this.passcodeCompliant = passcodeCompliant;
        }

        public virtual j.lang.Boolean getPasscodeCompliantWithProfiles() => passcodeCompliantWithProfiles;

        public virtual void setPasscodeCompliantWithProfiles(j.lang.Boolean passcodeCompliantWithProfiles) {
            this.passcodeCompliantWithProfiles = passcodeCompliantWithProfiles;
        }

        public virtual j.lang.Boolean getPasscodePresent() => passcodePresent;

        public virtual void setPasscodePresent(j.lang.Boolean passcodePresent) {
            this.passcodePresent = passcodePresent;
        }
    }
}
