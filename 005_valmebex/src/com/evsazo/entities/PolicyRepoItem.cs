namespace com.evsazo.entities {
    using global::System;
    
    
    /// <summary>
    /// This is a repository entry holding one policy. The no-argument constructor leaves the policy
    /// null until setPolicy is called.
    /// </summary>
    public class PolicyRepoItem : global::com.evsazo.entities.RepositoryItemBase {
        
        internal global::com.valrerel.kiosk.commons.entities.policies.Policy policy;
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
            159, 140, 98, 105})]
        public PolicyRepoItem() {
        }
        
        [global::IKVM.Attributes.LineNumberTableAttribute(13)]
        public virtual global::com.valrerel.kiosk.commons.entities.policies.Policy getPolicy() {
            return this.policy;
        }
        
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
            159, 138, 98, 104})]
        public virtual void setPolicy(global::com.valrerel.kiosk.commons.entities.policies.Policy policy) {
            this.policy = policy;
        }
    }
}
