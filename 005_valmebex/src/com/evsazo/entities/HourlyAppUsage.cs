/*
 * Spring Data MongoDB document recording, for one account and device, a package name, an hour
 * timestamp and the seconds of use counted against it. The id field carries the Id annotation and
 * serves as the document key. The device value is written by setDeviceId and read back by
 * getDevice, so the two accessor names differ. packageName is private and has only a setter in
 * this class.
 */
namespace com.evsazo.entities
{
    using global::System.Collections;
    using global::System.Collections.Generic;
    using global::System.Runtime.CompilerServices;
    using global::IKVM.Attributes;
    using global::java.lang;
    using global::org.springframework.data.annotation;
    using global::org.springframework.data.mongodb.core.mapping;

    [Document]
    public class HourlyAppUsage : Object
    {
        [Id]
        internal string id;
        internal string account;
        internal string device;
        /// <summary>
        /// Primitive long, so it reads as 0 rather than null when never set.
        /// </summary>
        internal long hourTimeStamp;
        /// <summary>
        /// Primitive long that defaults to 0. It is stored as given, with no range check.
        /// </summary>
        internal long secondsUsed;
        private string packageName;

        [LineNumberTable(new byte[] { 159, 137, 130, 105 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public HourlyAppUsage()
        {
        }

        [LineNumberTable(26)]
        public virtual string getId()
        {
            return id;
        }

        [LineNumberTable(new byte[] { 159, 135, 130, 104 })]
        public virtual void setId(string id)
        {
            this.id = id;
        }

        [LineNumberTable(34)]
        public virtual string getAccount()
        {
            return account;
        }

        [LineNumberTable(new byte[] { 159, 133, 130, 104 })]
        public virtual void setAccount(string account)
        {
            this.account = account;
        }

        [LineNumberTable(42)]
        public virtual string getDevice()
        {
            return device;
        }

        [LineNumberTable(new byte[] { 159, 131, 130, 104 })]
        public virtual void setDeviceId(string deviceId)
        {
            // Writes the field named device, which getDevice returns. There is no setDevice and no
            // getDeviceId.
            this.device = deviceId;
        }

        [LineNumberTable(50)]
        public virtual long getHourTimeStamp()
        {
            return hourTimeStamp;
        }

        [LineNumberTable(new byte[] { 159, 129, 130, 104 })]
        public virtual void setHourTimeStamp(long hourTimeStamp)
        {
            this.hourTimeStamp = hourTimeStamp;
        }

        [LineNumberTable(58)]
        public virtual long getSecondsUsed()
        {
            return secondsUsed;
        }

        [LineNumberTable(new byte[] { 159, 127, 130, 104 })]
        public virtual void setSecondsUsed(long secondsUsed)
        {
            this.secondsUsed = secondsUsed;
        }

        [LineNumberTable(new byte[] { 159, 126, 130, 104 })]
        public virtual void setPackageName(string packageName)
        {
            // Private field with a setter only, so code outside this class can write it but not
            // read it through this type.
            this.packageName = packageName;
        }
    }
}
