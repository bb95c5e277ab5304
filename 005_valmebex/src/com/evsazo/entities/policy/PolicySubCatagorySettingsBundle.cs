namespace com.evsazo.entities.policy {
    using global::System;
    
    
    /// <summary>
    /// The signature binds the generic policy sub-category to RemoteSettingsBundle. It lets a
    /// policy refer to a bundle by id, by object, or by both.
    /// </summary>
    [global::IKVM.Attributes.SignatureAttribute("Lcom/valrerel/kiosk/commons/entities/policies/PolicySubCatagory<Lcom/evsazo/entities/remot" +
        "esettings/RemoteSettingsBundle;>;")]
    public class PolicySubCatagorySettingsBundle : global::com.valrerel.kiosk.commons.entities.policies.PolicySubCatagory {
        
        /// <summary>
        /// The id and the bundle object are set separately. Setting one never changes the other, so
        /// they can refer to different bundles.
        /// </summary>
        internal string settingsBundleId;
        
        internal global::com.evsazo.entities.remotesettings.RemoteSettingsBundle remoteSettingsBundle;
        
        [global::IKVM.Attributes.LineNumberTableAttribute(14)]
        public virtual string getSettingsBundleId() {
            return this.settingsBundleId;
        }
        
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
            159, 138, 130, 104})]
        public virtual void setSettingsBundleId(string settingsBundleId) {
            this.settingsBundleId = settingsBundleId;
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
            159, 137, 162, 105})]
        public PolicySubCatagorySettingsBundle() {
        }
        
        [global::IKVM.Attributes.LineNumberTableAttribute(27)]
        public virtual global::com.evsazo.entities.remotesettings.RemoteSettingsBundle getRemoteSettingsBundle() {
            return this.remoteSettingsBundle;
        }
        
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
            159, 135, 162, 104})]
        public virtual void setRemoteSettingsBundle(global::com.evsazo.entities.remotesettings.RemoteSettingsBundle remoteSettingsBundle) {
            this.remoteSettingsBundle = remoteSettingsBundle;
        }
    }
}
