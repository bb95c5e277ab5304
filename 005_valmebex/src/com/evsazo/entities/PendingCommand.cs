namespace com.evsazo.entities {
    using global::System;
    
    
    /// <summary>
    /// This is serializable through IKVM's Java serialization bridge, and comparable, which makes
    /// the same compareTo visible to .NET sorting.
    /// </summary>
    [global::System.SerializableAttribute()]
    [global::IKVM.Attributes.ImplementsAttribute(new string[] {
        "java.io.Serializable", 
        "java.lang.Comparable"})]
    public class PendingCommand : global::java.lang.Object, global::java.io.Serializable.__Interface, global::java.lang.Comparable, global::System.IComparable, global::System.Runtime.Serialization.ISerializable {
        
        private long id;
        
        private string deviceHardwareId;
        
        private string username;
        
        private string command;
        
        [global::IKVM.Attributes.SignatureAttribute("Ljava/util/List<Lcom/evsazo/entities/CommandStatus;>;")]
        private global::java.util.List status;
        
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
            159, 118, 130, 104})]
        public virtual void setUsername(string username) {
            this.username = username;
        }
        
        [global::IKVM.Attributes.LineNumberTableAttribute(66)]
        public virtual long getId() {
            return this.id;
        }
        
        [global::IKVM.Attributes.LineNumberTableAttribute(16)]
        public virtual string getCommand() {
            return command;
        }
        
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
            159, 137, 66, 104})]
        public virtual void setCommand(string command) {
            this.command = command;
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
            159, 134, 162, 105, 104, 104, 104, 105, 
            108})]
        public PendingCommand(long id, string deviceHardwareId, string userName, string command) {
            this.id = id;
            this.deviceHardwareId = deviceHardwareId;
            this.username = userName;
            this.command = command;
            // The history starts empty. getStatus() throws IndexOutOfBoundsException on this
            // object until setStatus adds an entry.
            this.status = ((global::java.util.List)new global::java.util.ArrayList());
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
            159, 131, 66, 105, 104, 104, 104, 105, 
            108, 127, 2})]
        public PendingCommand(long id, string devId, string username, string command, string status, string note) {
            this.id = id;
            this.deviceHardwareId = devId;
            this.setUsername(username);
            this.command = command;
            // deviceHardwareId is assigned above so the first CommandStatus is built with this
            // device's id.
            this.status = ((global::java.util.List)new global::java.util.ArrayList());
            this.status.add(((global::java.lang.Object)new global::com.evsazo.entities.CommandStatus(this.deviceHardwareId, status, note)));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
            159, 129, 130, 127, 0})]
        public virtual void setStatus(global::java.util.Date date, string status, string note) {
            // This always appends, so earlier statuses remain as history. Each entry takes the
            // deviceHardwareId current at the moment of the call.
            this.status.add(((global::java.lang.Object)new global::com.evsazo.entities.CommandStatus(this.deviceHardwareId, status, note)));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(62)]
        public virtual global::com.evsazo.entities.CommandStatus getStatus() {
            // The last element is the current status. On an empty list this calls get(-1) and
            // throws.
            return ((global::com.evsazo.entities.CommandStatus)(object)this.status.get((this.status.size() - 1)));
        }
        
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
            159, 125, 130, 104})]
        public virtual void setId(long id) {
            this.id = id;
        }
        
        [global::IKVM.Attributes.LineNumberTableAttribute(74)]
        public virtual string getDeviceHardwareId() {
            return this.deviceHardwareId;
        }
        
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
            159, 123, 130, 104})]
        public virtual void setDeviceHardwareId(string deviceHardwareId) {
            this.deviceHardwareId = deviceHardwareId;
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
            159, 122, 162, 104, 111, 223, 2, 3, 
            98, 131})]
        public virtual int compareTo(object another) {
            try {
                global::com.evsazo.entities.PendingCommand pendingCommand = ((global::com.evsazo.entities.PendingCommand)another);
                if ((this.id == pendingCommand.getId())) {
                    return 0;
                }
            }
            catch (global::System.Exception ex) {
                // A .NET exception that maps to a java.lang.Exception, such as a failed cast or a
                // null argument, makes the method return -1. Anything that does not map is
                // rethrown unchanged.
                global::java.lang.Exception mapped = global::IKVM.Runtime.ByteCodeHelper.MapException<global::java.lang.Exception>(ex, global::IKVM.Runtime.ByteCodeHelper.MapFlags.None);
                if ((mapped == null)) {
                    throw;
                }
                return -1;
            }
            return 0;
        }
        
        [global::IKVM.Attributes.LineNumberTableAttribute(94)]
        public virtual string getUsername() {
            return this.username;
        }
        
        [global::IKVM.Attributes.HideFromJavaAttribute()]
        public static implicit operator global::java.io.Serializable(PendingCommand value) {
            return global::java.io.Serializable.Cast(value);
        }
        
        int global::System.IComparable.CompareTo(object value) {
            // This delegates so that .NET and Java callers get the same ordering result.
            return this.compareTo(value);
        }
        
        [global::System.Security.SecurityCriticalAttribute()]
        [global::IKVM.Attributes.HideFromJavaAttribute()]
        protected virtual void GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) {
            // Fields are written through IKVM's Java serialization support, not by the .NET
            // formatter's default field walk.
            global::ikvm.@internal.Serialization.writeObject(this, info);
        }
        
        void global::System.Runtime.Serialization.ISerializable.GetObjectData(global::System.Runtime.Serialization.SerializationInfo p0, global::System.Runtime.Serialization.StreamingContext p1) {
            this.GetObjectData(p0, p1);
        }
        
        [global::IKVM.Attributes.HideFromJavaAttribute()]
        protected PendingCommand(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) {
            global::ikvm.@internal.Serialization.readObject(this, info);
        }
    }
}
