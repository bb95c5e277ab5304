/*
 * Groups general iOS device facts with plain getters and setters: OS and build versions, device,
 * model and product names, serial number, Bluetooth address, phone number, carrier and ICCID, plus
 * three yes/no states. Nothing is validated or derived, and each setter only replaces the stored
 * reference. The three flags are boxed j.lang.Boolean, so each can be null as well as true or
 * false, and unboxing a null one fails. moreData is an untyped HashMap for anything outside the
 * named fields.
 */
using System;

using IKVM.Attributes;
using IKVM.Runtime;

using j = java;


namespace com.evsazo.entities.ios {

    public class IOSSystemGeneralInfo : j.lang.Object {

        internal string iosVersion;

        internal string deviceName;

        internal string buildVersion;

        internal string modelName;

        internal string serialNumber;

        internal string blueToothMac;

        /// <summary>
        /// Boxed, so null is a third state beside true and false. Code that unboxes this flag, or
        /// the two flags below it, must check for null first.
        /// </summary>
        internal j.lang.Boolean activationLockEnabled;

        internal j.lang.Boolean doNotDisturbInEffect;

        internal j.lang.Boolean supervised;

        internal string productName;

        internal string phoneNumber;

        internal string subscriberCarrierNetwork;

        internal string iCCID;

        /// <summary>
        /// Raw HashMap with no Signature attribute, so neither key nor value types are stated, and
        /// callers must cast the entries they read.
        /// </summary>
        internal j.util.HashMap moreData;

        public virtual j.util.HashMap getMoreData() => moreData;

        public virtual void setMoreData(j.util.HashMap moreData) {
            this.moreData = moreData;
        }

        /// <summary>
        /// The accessor pair is spelled getiCCID and setiCCID, with a lowercase i after get and
        /// set. Any lookup of the accessors by name must use that exact spelling.
        /// </summary>
        public virtual string getiCCID() => iCCID;

        public virtual void setiCCID(string iCCID) {
            this.iCCID = iCCID;
        }

        public virtual string getSubscriberCarrierNetwork() => subscriberCarrierNetwork;

        public virtual void setSubscriberCarrierNetwork(string subscriberCarrierNetwork) {
            this.subscriberCarrierNetwork = subscriberCarrierNetwork;
        }

        public virtual string getPhoneNumber() => phoneNumber;

        public virtual void setPhoneNumber(string phoneNumber) {
            this.phoneNumber = phoneNumber;
        }

        public virtual string getProductName() => productName;

        public virtual void setProductName(string productName) {
            this.productName = productName;
        }

        public virtual j.lang.Boolean getSupervised() => supervised;

        public virtual void setSupervised(j.lang.Boolean supervised) {
            this.supervised = supervised;
        }

        public virtual j.lang.Boolean getDoNotDisturbInEffect() => doNotDisturbInEffect;

        public virtual void setDoNotDisturbInEffect(j.lang.Boolean doNotDisturbInEffect) {
            this.doNotDisturbInEffect = doNotDisturbInEffect;
        }

        public virtual j.lang.Boolean getActivationLockEnabled() => activationLockEnabled;

        public virtual void setActivationLockEnabled(j.lang.Boolean activationLockEnabled) {
            this.activationLockEnabled = activationLockEnabled;
        }

        /// <summary>
        /// Leaves all fields null, including the three Boolean flags.
        /// </summary>
        public IOSSystemGeneralInfo() {}

        public virtual string getIosVersion() => iosVersion;

        public virtual void setIosVersion(string iosVersion) {
            this.iosVersion = iosVersion;
        }

        public virtual string getDeviceName() => deviceName;

        public virtual void setDeviceName(string deviceName) {
            this.deviceName = deviceName;
        }

        public virtual string getBuildVersion() => buildVersion;

        public virtual void setBuildVersion(string buildVersion) {
            this.buildVersion = buildVersion;
        }

        public virtual string getModelName() => modelName;

        public virtual void setModelName(string modelName) {
            this.modelName = modelName;
        }

        public virtual string getSerialNumber() => serialNumber;

        public virtual void setSerialNumber(string serialNumber) {
            this.serialNumber = serialNumber;
        }

        public virtual string getBlueToothMac() => blueToothMac;

        public virtual void setBlueToothMac(string blueToothMac) {
            this.blueToothMac = blueToothMac;
        }
    }
}
