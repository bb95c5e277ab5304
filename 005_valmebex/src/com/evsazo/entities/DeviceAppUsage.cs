/*
 * Holds one device's identifier together with a list of per-date app usage records
 * (DateAppUsageData), and supports both Java serialization and .NET ISerializable. The
 * parameterless constructor starts with an empty-string id and a null list. Callers reading
 * getAppUsage must therefore expect null until setAppUsage or the two-argument constructor
 * supplies a list. For .NET serialization, the explicit interface method forwards to the protected
 * virtual GetObjectData, which writes the fields through the IKVM serialization helper. The
 * protected constructor reads them back through the same helper, so the two paths must stay in
 * step.
 */
namespace com.evsazo.entities
{
    using global::System.Collections;
    using global::System.Collections.Generic;
    using global::System.Runtime.CompilerServices;
    using global::System.Security;
    using global::IKVM.Attributes;
    using global::java.lang;

    [global::System.Serializable]
    [Implements(new string[] { "java.io.Serializable" })]
    public class DeviceAppUsage : Object, global::java.io.Serializable.__Interface, global::System.Runtime.Serialization.ISerializable
    {
        // Version stamp for Java serialization. Changing it makes streams written with the old
        // value fail to deserialize into this class.
        private const long serialVersionUID = 5233781278014241822L;
        private string deviceId;
        [Signature("Ljava/util/List<Lcom/evsazo/entities/DateAppUsageData;>;")]
        private global::java.util.List appUsage;

        [LineNumberTable(new byte[] { 159, 133, 66, 104 })]
        public virtual void setDeviceId(string deviceId)
        {
            this.deviceId = deviceId;
        }

        [Signature("()Ljava/util/List<Lcom/evsazo/entities/DateAppUsageData;>;")]
        [LineNumberTable(17)]
        public virtual global::java.util.List getAppUsage()
        {
            return appUsage;
        }

        [Signature("(Ljava/util/List<Lcom/evsazo/entities/DateAppUsageData;>;)V")]
        [LineNumberTable(new byte[] { 159, 137, 66, 104 })]
        public virtual void setAppUsage(global::java.util.List appUsage)
        {
            this.appUsage = appUsage;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Signature("(Ljava/lang/String;Ljava/util/List<Lcom/evsazo/entities/DateAppUsageData;>;)V")]
        [LineNumberTable(new byte[] { 159, 137, 162, 105, 104, 104 })]
        public DeviceAppUsage(string deviceId, global::java.util.List appUsageDatas)
        {
            // The id goes through the virtual setter, so a subclass override of setDeviceId runs
            // here. The list is assigned to the field directly.
            setDeviceId(deviceId);
            appUsage = appUsageDatas;
        }

        [LineNumberTable(new byte[] { 159, 135, 66, 105, 108, 104 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DeviceAppUsage()
        {
            // Uses an empty string rather than null, so getDeviceId on a freshly built instance
            // returns "" instead of null.
            setDeviceId("");
            this.appUsage = null;
        }

        [LineNumberTable(33)]
        public virtual string getDeviceId()
        {
            return deviceId;
        }

        [SecurityCritical]
        [HideFromJava]
        protected virtual void GetObjectData(
          global::System.Runtime.Serialization.SerializationInfo info,
          global::System.Runtime.Serialization.StreamingContext context)
        {
            // Copies this object's field values into info, for .NET formatters that serialize
            // through ISerializable.
            global::ikvm.@internal.Serialization.writeObject((object) this, info);
        }

        void global::System.Runtime.Serialization.ISerializable.GetObjectData(
          global::System.Runtime.Serialization.SerializationInfo info,
          global::System.Runtime.Serialization.StreamingContext context)
        {
            // Explicit interface implementation that forwards to the protected virtual method, so
            // a subclass can override serialization by overriding GetObjectData.
            this.GetObjectData(info, context);
        }

        [HideFromJava]
        protected DeviceAppUsage(
          global::System.Runtime.Serialization.SerializationInfo info,
          global::System.Runtime.Serialization.StreamingContext context)
        {
            // Counterpart of GetObjectData: restores the fields from info when a .NET formatter
            // rebuilds the object.
            global::ikvm.@internal.Serialization.readObject((object) this, info);
        }
    }
}
