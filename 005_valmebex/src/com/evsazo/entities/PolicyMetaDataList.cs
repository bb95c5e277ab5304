namespace com.evsazo.entities {
    using global::System;
    
    
    /// <summary>
    /// This wraps a list of PolicyMetaData. The element type exists only in the signature, so at
    /// the .NET level any object can be added to the list.
    /// </summary>
    public class PolicyMetaDataList : global::java.lang.Object {
        
        [global::IKVM.Attributes.SignatureAttribute("Ljava/util/List<Lcom/evsazo/entities/PolicyMetaData;>;")]
        internal global::java.util.List policyMetaDatas;
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
            159, 139, 130, 105})]
        public PolicyMetaDataList() {
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.SignatureAttribute("(Ljava/util/List<Lcom/evsazo/entities/PolicyMetaData;>;)V")]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
            159, 138, 98, 105, 104})]
        public PolicyMetaDataList(global::java.util.List policyMetaDatas) {
            // This keeps the caller's list itself, not a copy. The no-argument constructor leaves
            // it null, so getPolicyMetaDatas() can return null.
            this.policyMetaDatas = policyMetaDatas;
        }
        
        [global::IKVM.Attributes.SignatureAttribute("()Ljava/util/List<Lcom/evsazo/entities/PolicyMetaData;>;")]
        [global::IKVM.Attributes.LineNumberTableAttribute(22)]
        public virtual global::java.util.List getPolicyMetaDatas() {
            // This returns the stored list itself. Adding or removing through it changes this
            // object.
            return this.policyMetaDatas;
        }
        
        [global::IKVM.Attributes.SignatureAttribute("(Ljava/util/List<Lcom/evsazo/entities/PolicyMetaData;>;)V")]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
            159, 136, 130, 104})]
        public virtual void setPolicyMetaDatas(global::java.util.List policyMetaDatas) {
            this.policyMetaDatas = policyMetaDatas;
        }
    }
}
