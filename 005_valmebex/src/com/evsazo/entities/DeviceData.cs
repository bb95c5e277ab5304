/*
 * Abstract base for device records whose hardwareID is the Spring Data identifier, paired with a
 * last-change timestamp. onBeforeSave sets lastChange to the current time and also sets hardwareID
 * to null. After it runs, getHardwareID returns null until setHardwareID is called again.
 */
namespace com.evsazo.entities
{
    using global::System.Collections;
    using global::System.Collections.Generic;
    using global::System.Runtime.CompilerServices;
    using global::IKVM.Attributes;
    using global::java.lang;
    using global::java.util;
    using global::org.springframework.data.annotation;
    using global::org.springframework.data.mongodb.core.mapping;

    public abstract class DeviceData : Object
    {
        [Id]
        internal string hardwareID;
        internal Date lastChange;

        [LineNumberTable(new byte[] { 159, 139, 130, 137 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DeviceData()
        {
        }

        [LineNumberTable(19)]
        public virtual string getHardwareID()
        {
            return hardwareID;
        }

        [LineNumberTable(new byte[] { 159, 137, 162, 104 })]
        public virtual void setHardwareID(string hardwareID)
        {
            this.hardwareID = hardwareID;
        }

        [LineNumberTable(27)]
        public virtual Date getLastChange()
        {
            return lastChange;
        }

        [LineNumberTable(new byte[] { 159, 135, 162, 104 })]
        public virtual void setLastChange(Date lastChange)
        {
            this.lastChange = lastChange;
        }

        [LineNumberTable(new byte[] { 159, 134, 162, 108, 136 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void onBeforeSave()
        {
            // A new java.util.Date captures the moment of the call, so each call moves lastChange
            // forward.
            lastChange = new Date();
            // Clears the identifier field. Code that needs the id after this call must set it
            // again.
            hardwareID = (string) null;
        }
    }
}
