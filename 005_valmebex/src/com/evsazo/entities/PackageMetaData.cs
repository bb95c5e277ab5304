namespace com.evsazo.entities {
    using global::System;
    
    
    /// <summary>
    /// With NON_NULL inclusion, Jackson leaves null fields out of the JSON. A field emptied by
    /// clear() is therefore omitted rather than written as null.
    /// </summary>
    [global::com.fasterxml.jackson.annotation.JsonIncludeAttribute(new object[] {
        ((byte)64), 
        "Lcom/fasterxml/jackson/annotation/JsonInclude;", 
        "value", 
        new object[] {
            ((byte)101), 
            "Lcom/fasterxml/jackson/annotation/JsonInclude+Include, Evsazo/Agent/Commons, Version=1/1/1/1, Culture=neutral, PublicKeyToken=null;", 
            "NON_NULL"}})]
    public class PackageMetaData : global::java.lang.Object {
        // This is the Spring Data id. updateId() rebuilds it from the name and version whenever
        // setPackageName, setPackageVersion, setPackageVersionString or setPackageVersionName
        // runs. That replaces any id given to the constructor or to setPackageID.
        [global::org.springframework.data.annotation.IdAttribute(new object[] {
            ((byte)64), 
            "Lorg/springframework/data/annotation/Id;"})]
        internal string packageID;
        
        internal string packageName;
        
        internal global::java.lang.Integer packageVersion;
        
        internal string packageVersionString;
        
        internal string packageVersionName;
        
        internal string iconHash;
        
        internal string packageLabel;
        
        internal string os;
        
        internal global::java.lang.Integer bundleSize;
        
        internal global::java.lang.Integer dynamicSize;
        
        internal string type;
        
        internal string companyName;
        
        internal string execPath;
        
        internal global::java.lang.Boolean enabled;
        
        internal global::java.lang.Boolean systemOrHomeLauncher;
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
            159, 121, 130, 137})]
        public PackageMetaData() {
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
            159, 108, 98, 105, 159, 20, 159, 18})]
        private void updateId() {
            // The version string wins over the numeric version. Name "app" with version string
            // "1.2" gives "app_1.2", even when packageVersion is 5.
            if ((this.packageVersionString != null)) {
                this.packageID = new global::java.lang.StringBuilder().append(this.packageName).append("_").append(this.packageVersionString).toString();
            }
            else {
                // With no version string, name "app" and version 5 give "app_5". If both versions
                // are null, StringBuilder appends "null" and the id becomes "app_null". A null
                // name gives "null_5". A derived id always contains "_", so empty() is false after
                // any of these setters.
                this.packageID = new global::java.lang.StringBuilder().append(this.packageName).append("_").append(((global::java.lang.Object)this.packageVersion)).toString();
            }
        }
        
        [global::IKVM.Attributes.LineNumberTableAttribute(19)]
        public virtual string getPackageVersionString() {
            return this.packageVersionString;
        }
        
        [global::IKVM.Attributes.LineNumberTableAttribute(39)]
        public virtual global::java.lang.Boolean getEnabled() {
            return this.enabled;
        }
        
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
            159, 132, 162, 104})]
        public virtual void setEnabled(global::java.lang.Boolean enabled) {
            this.enabled = enabled;
        }
        
        [global::IKVM.Attributes.LineNumberTableAttribute(47)]
        public virtual string getExecPath() {
            return this.execPath;
        }
        
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
            159, 130, 162, 104})]
        public virtual void setExecPath(string execPath) {
            this.execPath = execPath;
        }
        
        [global::IKVM.Attributes.LineNumberTableAttribute(55)]
        public virtual string getType() {
            return this.type;
        }
        
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
            159, 128, 162, 104})]
        public virtual void setType(string type) {
            this.type = type;
        }
        
        [global::IKVM.Attributes.LineNumberTableAttribute(63)]
        public virtual string getCompanyName() {
            return this.companyName;
        }
        
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
            159, 126, 162, 104})]
        public virtual void setCompanyName(string companyName) {
            this.companyName = companyName;
        }
        
        [global::IKVM.Attributes.LineNumberTableAttribute(71)]
        public virtual global::java.lang.Integer getBundleSize() {
            return this.bundleSize;
        }
        
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
            159, 124, 162, 104})]
        public virtual void setBundleSize(global::java.lang.Integer bundleSize) {
            this.bundleSize = bundleSize;
        }
        
        [global::IKVM.Attributes.LineNumberTableAttribute(79)]
        public virtual global::java.lang.Integer getDynamicSize() {
            return this.dynamicSize;
        }
        
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
            159, 122, 162, 104})]
        public virtual void setDynamicSize(global::java.lang.Integer dynamicSize) {
            this.dynamicSize = dynamicSize;
        }
        
        [global::IKVM.Attributes.LineNumberTableAttribute(91)]
        public virtual string getPackageVersionName() {
            return this.packageVersionName;
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
            159, 119, 162, 104, 105})]
        public virtual void setPackageVersionName(string packageVersionName) {
            // The version name is not part of the id. The updateId() call still re-derives the id
            // from the current name and version, discarding an id set through setPackageID.
            this.packageVersionName = packageVersionName;
            this.updateId();
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
            159, 117, 98, 105, 104, 104, 104, 105, 
            105})]
        public PackageMetaData(string packageID, string packageName, global::java.lang.Integer packageVersion, string iconHash, string packageLabel) {
            // The id is taken as given here, not derived, so it need not match name and version.
            // It stays that way until one of the id-rebuilding setters is called.
            this.packageID = packageID;
            this.packageName = packageName;
            this.packageVersion = packageVersion;
            this.iconHash = iconHash;
            this.packageLabel = packageLabel;
        }
        
        [global::IKVM.Attributes.LineNumberTableAttribute(111)]
        public virtual string getPackageID() {
            return this.packageID;
        }
        
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
            159, 114, 162, 104})]
        public virtual void setPackageID(string packageID) {
            // This value survives only until the next call to setPackageName, setPackageVersion,
            // setPackageVersionString or setPackageVersionName.
            this.packageID = packageID;
        }
        
        [global::IKVM.Attributes.LineNumberTableAttribute(119)]
        public virtual string getPackageName() {
            return this.packageName;
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
            159, 112, 162, 104, 105})]
        public virtual void setPackageName(string packageName) {
            // The field must be assigned before updateId() so the new name is used in the id.
            this.packageName = packageName;
            this.updateId();
        }
        
        [global::IKVM.Attributes.LineNumberTableAttribute(128)]
        public virtual global::java.lang.Integer getPackageVersion() {
            return this.packageVersion;
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
            159, 109, 66, 104, 105})]
        public virtual void setPackageVersion(global::java.lang.Integer packageVersion) {
            // The id changes here only while packageVersionString is null. Otherwise the version
            // string keeps deciding the version part.
            this.packageVersion = packageVersion;
            this.updateId();
        }
        
        [global::IKVM.Attributes.LineNumberTableAttribute(145)]
        public virtual string getIconHash() {
            return this.iconHash;
        }
        
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
            159, 105, 98, 104})]
        public virtual void setIconHash(string iconHash) {
            this.iconHash = iconHash;
        }
        
        [global::IKVM.Attributes.LineNumberTableAttribute(153)]
        public virtual string getPackageLabel() {
            return this.packageLabel;
        }
        
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
            159, 103, 98, 104})]
        public virtual void setPackageLabel(string packageLabel) {
            this.packageLabel = packageLabel;
        }
        
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
            159, 102, 130, 136, 104, 104, 104, 136})]
        public virtual void clear() {
            // Only name, icon hash, OS and the two sizes are reset. The id, versions, label, type,
            // company, path and flags stay. So empty() still returns false if an id was set
            // before.
            this.packageName = null;
            this.iconHash = null;
            this.os = null;
            this.bundleSize = null;
            this.dynamicSize = null;
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(173)]
        public virtual bool empty() {
            // True only when packageID is null or has zero length. An object built with the
            // no-argument constructor whose id setters were never called is empty. One whose id
            // was derived never is.
            return global::org.apache.commons.lang3.StringUtils.isEmpty(global::java.lang.CharSequence.Cast(this.packageID));
        }
        
        [global::IKVM.Attributes.LineNumberTableAttribute(177)]
        public virtual string getOs() {
            return this.os;
        }
        
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
            159, 97, 98, 104})]
        public virtual void setOs(string os) {
            this.os = os;
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
            159, 96, 130, 104, 105})]
        public virtual void setPackageVersionString(string packageVersionString) {
            // Assign first, then rebuild the id. A non-null version string takes over the version
            // part of the id from then on.
            this.packageVersionString = packageVersionString;
            this.updateId();
        }
        
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
            159, 95, 162, 104})]
        public virtual void setSystemOrHomeLauncher(global::java.lang.Boolean isSysOrHL) {
            systemOrHomeLauncher = isSysOrHL;
        }
        
        [global::IKVM.Attributes.LineNumberTableAttribute(195)]
        public virtual global::java.lang.Boolean getSystemOrHomeLauncher() {
            return systemOrHomeLauncher;
        }
    }
}
