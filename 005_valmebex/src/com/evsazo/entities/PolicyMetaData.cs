namespace com.evsazo.entities {
    using global::System;
    
    
    /// <summary>
    /// This pairs a policy with the trigger that starts it. The no-argument constructor leaves both
    /// null, so readers must check for null before use.
    /// </summary>
    public class PolicyMetaData : global::java.lang.Object {
        
        internal global::com.valrerel.kiosk.commons.entities.policies.Policy policy;
        
        internal global::com.evsazo.entities.commands.Trigger trigger;
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
            159, 139, 130, 105})]
        public PolicyMetaData() {
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
            159, 138, 98, 105, 104, 104})]
        public PolicyMetaData(global::com.valrerel.kiosk.commons.entities.policies.Policy policy, global::com.evsazo.entities.commands.Trigger trigger) {
            // The references are stored as passed, with no null check and no copy. Changes made to
            // either object later are seen through this holder.
            this.policy = policy;
            this.trigger = trigger;
        }
        
        [global::IKVM.Attributes.LineNumberTableAttribute(23)]
        public virtual global::com.valrerel.kiosk.commons.entities.policies.Policy getPolicy() {
            return this.policy;
        }
        
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
            159, 136, 162, 104})]
        public virtual void setPolicy(global::com.valrerel.kiosk.commons.entities.policies.Policy policy) {
            this.policy = policy;
        }
        
        [global::IKVM.Attributes.LineNumberTableAttribute(31)]
        public virtual global::com.evsazo.entities.commands.Trigger getTrigger() {
            return this.trigger;
        }
        
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
            159, 134, 162, 104})]
        public virtual void setTrigger(global::com.evsazo.entities.commands.Trigger trigger) {
            this.trigger = trigger;
        }
    }
}
