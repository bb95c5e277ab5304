/*
 * Models one device policy whose behavior is carried by a map of subcategory objects, each stored
 * under the simple name of its runtime class. addCatagory writes entries under that key,
 * getSubCatagory and hasSubCatagory read by it, and remove deletes by it, all treating a null map
 * as empty. The typed getters for the app list, kiosk general, URL, web and stream subcategories
 * pair a lookup with an add, so reading one that is missing creates, stores and returns an empty
 * instance. isAppWhite and isAppBlack read the app list's blocking type through that getter and
 * compare it case-insensitively via a lazily bound StringUtils.equalsIgnoreCase handle. The other
 * members are plain field accessors.
 */
namespace com.valrerel.kiosk.commons.entities.policies
{
    /// <summary>
    /// Jackson's NON_NULL inclusion leaves null fields out of serialized JSON, so an unset
    /// triggerId, policyTrigger or subcategory map does not appear at all; the primitive boolean
    /// fields are unaffected because they are never null.
    /// </summary>
    [io.swagger.v3.oas.annotations.media.Schema(description= "Policy configuration for Android devices. Policies can be of three types: **Standard Policy** (app blacklisting, web filtering), **Kiosk Mode** (locked-down single/multi-app mode), or **View/CMS** (web content display kiosk). Each policy contains subcategories that define specific behaviors.")]
    [com.fasterxml.jackson.annotation.JsonInclude(com.fasterxml.jackson.annotation.JsonInclude.Include.__Enum.NON_NULL)]
    public class Policy : java.lang.Object
    {
        /// <summary>
        /// Spring Data treats this field as the stored record's identifier; it stays null on a
        /// newly constructed policy until setPolicyId assigns it.
        /// </summary>
        [io.swagger.v3.oas.annotations.media.Schema(description= "Unique identifier for the policy", example="507f1f77bcf86cd799439011")]
        [org.springframework.data.annotation.Id]
        internal string policyId;

        [io.swagger.v3.oas.annotations.media.Schema(description= "Display name for the policy", example="Corporate Policy", required=true)]
        internal string policyName;

        [io.swagger.v3.oas.annotations.media.Schema(description= "Optional description of the policy's purpose", example="Restricts access to social media apps")]
        internal string description;

        [io.swagger.v3.oas.annotations.media.Schema(description= "Operating system type for the policy", example="ANDROID", allowableValues=new string[] {"ANDROID", "IOS", "MACOS", "WINDOWS", "CHROME"})]
        internal string policyType;

        [io.swagger.v3.oas.annotations.media.Schema(description= "Optional trigger ID for scheduled policy application", example="trigger123")]
        internal string triggerId;

        [io.swagger.v3.oas.annotations.media.Schema(description= "Font Awesome icon class for UI display", example="fa-shield")]
        internal string fontIcon;

        [io.swagger.v3.oas.annotations.media.Schema(description= "Hex color code for UI display", example="#3F51B5")]
        internal string color;

        /// <summary>
        /// getProperties returns this same HashMap instance, so callers that add keys to it change
        /// this policy directly; the field is null until setProperties runs.
        /// </summary>
        [io.swagger.v3.oas.annotations.media.Schema(description= "Additional properties for custom metadata", example="{}")]
        [IKVM.Attributes.Signature("Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/Object;>;")]
        internal java.util.HashMap properties;

        /// <summary>
        /// java.util.Date is mutable, and the accessors store and return the same instance, so a
        /// caller changing the returned date also changes this policy's value; lastUpdate behaves
        /// the same way.
        /// </summary>
        [io.swagger.v3.oas.annotations.media.Schema(description= "Timestamp when the policy was created")]
        internal java.util.Date creationDate;

        [io.swagger.v3.oas.annotations.media.Schema(description= "Username of the last user who edited this policy", example="admin@company.com")]
        internal string lastEditorUser;

        [io.swagger.v3.oas.annotations.media.Schema(description= "Timestamp of the last update to this policy")]
        internal java.util.Date lastUpdate;

        /// <summary>
        /// The accessors share the caller's list rather than copying it; per its generic signature
        /// it holds strings, and it is null until set.
        /// </summary>
        [io.swagger.v3.oas.annotations.media.Schema(description= "List of user group IDs that have access to this policy", example="[\"group1\", \"group2\"]")]
        [IKVM.Attributes.Signature("Ljava/util/List<Ljava/lang/String;>;")]
        internal java.util.List usersGroups;

        /// <summary>
        /// Primitive boolean, so a new policy reads false here, as it does for privateRepoItem and
        /// isReadOnly.
        /// </summary>
        [io.swagger.v3.oas.annotations.media.Schema(description= "Whether this item is hidden from other users. Optional field, defaults to false.", example="false")]
        internal bool hideRepoContent;

        [io.swagger.v3.oas.annotations.media.Schema(description= "Whether this policy is private to specific users/groups", example="false")]
        internal bool privateRepoItem;

        [io.swagger.v3.oas.annotations.media.Schema(description= "The authority tags of the owner at the time the policy was created")]
        [IKVM.Attributes.Signature("Ljava/util/List<Ljava/util/Map<Ljava/lang/String;Ljava/lang/Object;>;>;")]
        internal java.util.List ownerAuthorityTags;

        [io.swagger.v3.oas.annotations.media.Schema(description= "Visibility mode controlling who can see this item. Values: \'private\' (only owner), \'site\' (all users in owner\'s site), \'all_sites\' (all sites in account), \'selected_sites\' (specific sites). When null, falls back to legacy behavior using privateRepoItem field.", example="site")]
        internal string visibilityMode;

        [io.swagger.v3.oas.annotations.media.Schema(description= "List of site names that can see this item. Only used when visibilityMode=\'selected_sites\'.", example="[\"Site A\", \"Site B\"]")]
        [IKVM.Attributes.Signature("Ljava/util/List<Ljava/lang/String;>;")]
        internal java.util.List visibleToSites;

        [io.swagger.v3.oas.annotations.media.Schema(description= "The site name of the owner at creation time. Used for site-mode visibility to determine which site this item belongs to.", example="Site A")]
        internal string ownerSiteId;

        [io.swagger.v3.oas.annotations.media.Schema(description= "All site names the owner belonged to at creation time (multi-site aware). Used for site-mode visibility so the item is visible to co-members of ANY of the owner\'s sites, not just the primary one. Falls back to ownerSiteId for items created before this field existed.", example="[\"Site A\", \"Site B\"]")]
        [IKVM.Attributes.Signature("Ljava/util/List<Ljava/lang/String;>;")]
        internal java.util.List ownerSiteIds;

        /// <summary>
        /// Written by setReadOnly and read by getIsReadOnly; no other member here consults it.
        /// </summary>
        [io.swagger.v3.oas.annotations.media.Schema(description= "Whether this policy is read-only", example="false")]
        internal bool isReadOnly;

        /// <summary>
        /// Null until addCatagory or setPolicySubCatagories fills it, which is why each method that
        /// reads or changes entries checks for null first or goes through one that does. For the
        /// lookups to find entries, the keys have to be simple class names such as
        /// "PolicySubCatagoryWeb". ConcurrentHashMap rejects null keys and values, so a null name
        /// passed to a lookup on a non-null map throws NullPointerException.
        /// </summary>
        [io.swagger.v3.oas.annotations.media.Schema(description= "Map of policy subcategories defining the policy\'s behavior. Key is the subcategory class simple name, value is the subcategory object. **Available Subcategories (identified by @class field):** \n- **PolicySubCatagorySettingsBundle** (`com.evsazo.entities.policy.PolicySubCatagorySettingsBundle`): Links to a remote settings bundle for WiFi, restrictions, etc. (Standard Policy)\n- **PolicySubCatagoryAppWhiteList** (`com.valrerel.kiosk.commons.entities.policies.PolicySubCatagoryAppWhiteList`): App allow/block list (all policy types)\n- **PolicySubCatagoryWeb** (`com.valrerel.kiosk.commons.entities.policies.PolicySubCatagoryWeb`): Web URL filtering (Standard Policy & Kiosk)\n- **PolicySubCatagoryKioskGeneral** (`com.valrerel.kiosk.commons.entities.policies.PolicySubCatagoryKioskGeneral`): Kiosk display settings like wallpaper, orientation, icon size (Kiosk Mode only)\n- **PolicySubCatagoryURL** (`com.valrerel.kiosk.commons.entities.policies.PolicySubCatagoryURL`): Single embedded URL for web content display (View/CMS only)", example="{\"PolicySubCatagoryAppWhiteList\": {...}, \"PolicySubCatagoryWeb\": {...}}")]
        [IKVM.Attributes.Signature("Ljava/util/concurrent/ConcurrentHashMap<Ljava/lang/String;Lcom/valrerel/kiosk/commons/entities/policies/PolicySubCatagory;>;")]
        internal java.util.concurrent.ConcurrentHashMap policySubCatagories;

        [io.swagger.v3.oas.annotations.media.Schema(description= "Deprecated trigger object (use triggerId instead)")]
        internal PolicyTrigger policyTrigger;

        [io.swagger.v3.oas.annotations.media.Schema(description= "Domain/tenant identifier", example="company.com")]
        internal string domain;

        [io.swagger.v3.oas.annotations.media.Schema(description= "Owner user ID of this policy", example="admin@company.com")]
        internal string owner;

        /// <summary>
        /// Cached handle to the library's equalsIgnoreCase, bound on first use by equalsIgnoreCase
        /// and reused by later calls from isAppWhite and isAppBlack.
        /// </summary>
        internal static IKVM.Runtime.MH<java.lang.CharSequence, java.lang.CharSequence, bool> equalsIgnoreCaseHandle;

        /// <summary>
        /// Created on demand by getCallerId and handed to the member lookup that binds
        /// equalsIgnoreCaseHandle.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        private static ikvm.@internal.CallerID callerId;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTable(new byte[]
        {
            161,
            8,
            104,
            98,
            110,
            146
        })]
        [com.fasterxml.jackson.annotation.JsonIgnore]
        public virtual PolicySubCatagory getSubCatagory(string subCatagoryType)
        {
            // A null map means nothing was ever added, so the lookup answers null rather than
            // failing on the dereference.
            if (this.policySubCatagories == null)
            {
                return null;
            }
            // Example: after addCatagory(new PolicySubCatagoryWeb()), the key
            // "PolicySubCatagoryWeb" is present and the stored object is returned; an unknown name
            // such as "Missing" falls through to null, the same answer as the null-map case.
            if (this.policySubCatagories.containsKey(subCatagoryType))
            {
                // The cast relies on each stored value being a PolicySubCatagory; addCatagory
                // guarantees this for its own entries, while a map supplied through
                // setPolicySubCatagories is taken as is.
                return ((PolicySubCatagory)this.policySubCatagories.get(subCatagoryType));
            }
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTable(new byte[]
        {
            161,
            18,
            104,
            107,
            120
        })]
        [com.fasterxml.jackson.annotation.JsonIgnore]
        public virtual void addCatagory(PolicySubCatagory policySubCatagory)
        {
            if (this.policySubCatagories == null)
            {
                // Created lazily so that a policy from the no-argument constructor, whose map
                // starts null, can take its first subcategory.
                this.policySubCatagories = new java.util.concurrent.ConcurrentHashMap();
            }
            // Keying by the runtime class's simple name means adding a second object of the same
            // class replaces the first, and the entry is found only by that exact name. An
            // instance of a subclass would be filed under the subclass's own name, where the typed
            // getters would not find it.
            this.policySubCatagories.put(java.lang.Object.instancehelper_getClass(policySubCatagory).getSimpleName(), policySubCatagory);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTable(new byte[]
        {
            160,
            254,
            118,
            99,
            102,
            135
        })]
        [com.fasterxml.jackson.annotation.JsonIgnore]
        public virtual PolicySubCatagoryAppWhiteList getAppWhiteList()
        {
            // Uses the class's simple name so that the key matches the one addCatagory writes for
            // a PolicySubCatagoryAppWhiteList.
            PolicySubCatagoryAppWhiteList policySubCatagoryAppWhiteList = (PolicySubCatagoryAppWhiteList)this.getSubCatagory(ikvm.@internal.ClassLiteral<PolicySubCatagoryAppWhiteList>.Value.getSimpleName());
            // On a miss a default instance is created and stored, so this getter changes the
            // policy: a later getPolicySubCatagories, hasSubCatagory or serialization will show
            // the new entry. Use hasSubCatagory to test for presence without that side effect.
            if (policySubCatagoryAppWhiteList == null)
            {
                policySubCatagoryAppWhiteList = new PolicySubCatagoryAppWhiteList();
                this.addCatagory(policySubCatagoryAppWhiteList);
            }
            // Returns the stored instance itself, so edits made through it change this policy's
            // subcategory.
            return policySubCatagoryAppWhiteList;
        }

        public virtual string getLastEditorUser()
        {
            return this.lastEditorUser;
        }

        public virtual void setLastEditorUser(string lastEditorUser)
        {
            this.lastEditorUser = lastEditorUser;
        }

        public virtual java.util.Date getLastUpdate()
        {
            return this.lastUpdate;
        }

        public virtual void setLastUpdate(java.util.Date lastUpdate)
        {
            this.lastUpdate = lastUpdate;
        }

        [IKVM.Attributes.Signature("()Ljava/util/List<Ljava/lang/String;>;")]
        public virtual java.util.List getUsersGroups()
        {
            return this.usersGroups;
        }

        [IKVM.Attributes.Signature("(Ljava/util/List<Ljava/lang/String;>;)V")]
        public virtual void setUsersGroups(java.util.List usersGroups)
        {
            this.usersGroups = usersGroups;
        }

        public virtual java.util.Date getCreationDate()
        {
            return this.creationDate;
        }

        public virtual void setCreationDate(java.util.Date creationDate)
        {
            this.creationDate = creationDate;
        }

        public virtual bool isPrivateRepoItem()
        {
            return this.privateRepoItem;
        }

        public virtual void setPrivateRepoItem(bool privateRepoItem)
        {
            this.privateRepoItem = privateRepoItem;
        }

        [IKVM.Attributes.Signature("()Ljava/util/List<Ljava/util/Map<Ljava/lang/String;Ljava/lang/Object;>;>;")]
        public virtual java.util.List getOwnerAuthorityTags()
        {
            return this.ownerAuthorityTags;
        }

        [IKVM.Attributes.Signature("(Ljava/util/List<Ljava/util/Map<Ljava/lang/String;Ljava/lang/Object;>;>;)V")]
        public virtual void setOwnerAuthorityTags(java.util.List ownerAuthorityTags)
        {
            this.ownerAuthorityTags = ownerAuthorityTags;
        }

        public virtual string getVisibilityMode()
        {
            return this.visibilityMode;
        }

        public virtual void setVisibilityMode(string visibilityMode)
        {
            this.visibilityMode = visibilityMode;
        }

        [IKVM.Attributes.Signature("()Ljava/util/List<Ljava/lang/String;>;")]
        public virtual java.util.List getVisibleToSites()
        {
            return this.visibleToSites;
        }

        [IKVM.Attributes.Signature("(Ljava/util/List<Ljava/lang/String;>;)V")]
        public virtual void setVisibleToSites(java.util.List visibleToSites)
        {
            this.visibleToSites = visibleToSites;
        }

        public virtual string getOwnerSiteId()
        {
            return this.ownerSiteId;
        }

        public virtual void setOwnerSiteId(string ownerSiteId)
        {
            this.ownerSiteId = ownerSiteId;
        }

        [IKVM.Attributes.Signature("()Ljava/util/List<Ljava/lang/String;>;")]
        public virtual java.util.List getOwnerSiteIds()
        {
            return this.ownerSiteIds;
        }

        [IKVM.Attributes.Signature("(Ljava/util/List<Ljava/lang/String;>;)V")]
        public virtual void setOwnerSiteIds(java.util.List ownerSiteIds)
        {
            this.ownerSiteIds = ownerSiteIds;
        }

        public virtual bool getIsReadOnly()
        {
            return this.isReadOnly;
        }

        public virtual void setReadOnly(bool readOnly)
        {
            this.isReadOnly = readOnly;
        }

        [IKVM.Attributes.Signature("()Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/Object;>;")]
        public virtual java.util.HashMap getProperties()
        {
            return this.properties;
        }

        [IKVM.Attributes.Signature("(Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/Object;>;)V")]
        public virtual void setProperties(java.util.HashMap properties)
        {
            this.properties = properties;
        }

        public virtual bool isHideRepoContent()
        {
            return this.hideRepoContent;
        }

        public virtual void setHideRepoContent(bool hideRepoContent)
        {
            this.hideRepoContent = hideRepoContent;
        }

        public virtual string getFontIcon()
        {
            return this.fontIcon;
        }

        public virtual void setFontIcon(string fontIcon)
        {
            this.fontIcon = fontIcon;
        }

        public virtual string getColor()
        {
            return this.color;
        }

        public virtual void setColor(string color)
        {
            this.color = color;
        }

        public virtual string getTriggerId()
        {
            return this.triggerId;
        }

        public virtual void setTriggerId(string triggerId)
        {
            this.triggerId = triggerId;
        }

        public virtual string getPolicyType()
        {
            return this.policyType;
        }

        public virtual void setPolicyType(string policyType)
        {
            this.policyType = policyType;
        }

        public virtual string getDescription()
        {
            return this.description;
        }

        public virtual void setDescription(string description)
        {
            this.description = description;
        }

        public virtual string getDomain()
        {
            return this.domain;
        }

        public virtual void setDomain(string domain)
        {
            this.domain = domain;
        }

        public virtual string getOwner()
        {
            return this.owner;
        }

        public virtual void setOwner(string owner)
        {
            this.owner = owner;
        }

        /// <summary>
        /// Leaves every reference field null and every boolean false; the subcategory map in
        /// particular stays null until addCatagory or setPolicySubCatagories runs.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTable(new byte[]
        {
            160,
            167,
            168
        })]
        public Policy() : base()
        {
        }

        public virtual string getPolicyId()
        {
            return this.policyId;
        }

        public virtual void setPolicyId(string policyId)
        {
            this.policyId = policyId;
        }

        public virtual string getPolicyName()
        {
            return this.policyName;
        }

        public virtual void setPolicyName(string policyName)
        {
            this.policyName = policyName;
        }

        [IKVM.Attributes.Signature("()Ljava/util/concurrent/ConcurrentHashMap<Ljava/lang/String;Lcom/valrerel/kiosk/commons/entities/policies/PolicySubCatagory;>;")]
        public virtual java.util.concurrent.ConcurrentHashMap getPolicySubCatagories()
        {
            // Returns the live map, not a copy; entries added or removed through it bypass
            // addCatagory, so their keys must still be simple class names for the typed getters to
            // find them.
            return this.policySubCatagories;
        }

        [IKVM.Attributes.Signature("(Ljava/util/concurrent/ConcurrentHashMap<Ljava/lang/String;Lcom/valrerel/kiosk/commons/entities/policies/PolicySubCatagory;>;)V")]
        public virtual void setPolicySubCatagories(java.util.concurrent.ConcurrentHashMap policySubCatagories)
        {
            // Replaces the whole map and drops any entries added before; passing null puts the
            // policy back in the state where lookups answer null.
            this.policySubCatagories = policySubCatagories;
        }

        public virtual PolicyTrigger getPolicyTrigger()
        {
            return this.policyTrigger;
        }

        public virtual void setPolicyTrigger(PolicyTrigger policyTrigger)
        {
            this.policyTrigger = policyTrigger;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTable(new byte[]
        {
            160,
            206,
            150,
            99,
            102,
            167
        })]
        [com.fasterxml.jackson.annotation.JsonIgnore]
        public virtual PolicySubCatagoryKioskGeneral getKioskGeneral()
        {
            // Same lookup-or-create pattern as getAppWhiteList, keyed by
            // PolicySubCatagoryKioskGeneral's simple name; a miss adds an empty kiosk general
            // entry to the policy.
            PolicySubCatagoryKioskGeneral policySubCatagoryKioskGeneral = (PolicySubCatagoryKioskGeneral)this.getSubCatagory(ikvm.@internal.ClassLiteral<PolicySubCatagoryKioskGeneral>.Value.getSimpleName());
            if (policySubCatagoryKioskGeneral == null)
            {
                policySubCatagoryKioskGeneral = new PolicySubCatagoryKioskGeneral();
                this.addCatagory(policySubCatagoryKioskGeneral);
            }
            return policySubCatagoryKioskGeneral;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTable(333)]
        [com.fasterxml.jackson.annotation.JsonIgnore]
        public virtual bool hasSubCatagory(string policySubCatagoryName)
        {
            // Unlike the typed getters, this never adds an entry; it is false for a null map,
            // while a null name on a non-null map throws NullPointerException from
            // ConcurrentHashMap.
            return this.policySubCatagories != null && this.policySubCatagories.containsKey(policySubCatagoryName);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTable(new byte[]
        {
            160,
            224,
            118,
            99,
            102,
            135
        })]
        [com.fasterxml.jackson.annotation.JsonIgnore]
        public virtual PolicySubCatagoryURL getPolicySubCatagoryURL()
        {
            // Lookup-or-create under PolicySubCatagoryURL's simple name; reading the URL
            // subcategory of a policy that lacks one adds an empty one.
            PolicySubCatagoryURL policySubCatagoryURL = (PolicySubCatagoryURL)this.getSubCatagory(ikvm.@internal.ClassLiteral<PolicySubCatagoryURL>.Value.getSimpleName());
            if (policySubCatagoryURL == null)
            {
                policySubCatagoryURL = new PolicySubCatagoryURL();
                this.addCatagory(policySubCatagoryURL);
            }
            return policySubCatagoryURL;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTable(new byte[]
        {
            160,
            234,
            118,
            99,
            102,
            135
        })]
        [com.fasterxml.jackson.annotation.JsonIgnore]
        public virtual PolicySubCatagoryWeb getPolicySubCatagoryWeb()
        {
            // Lookup-or-create under PolicySubCatagoryWeb's simple name, with the same side effect
            // of storing a new empty entry on a miss.
            PolicySubCatagoryWeb policySubCatagoryWeb = (PolicySubCatagoryWeb)this.getSubCatagory(ikvm.@internal.ClassLiteral<PolicySubCatagoryWeb>.Value.getSimpleName());
            if (policySubCatagoryWeb == null)
            {
                policySubCatagoryWeb = new PolicySubCatagoryWeb();
                this.addCatagory(policySubCatagoryWeb);
            }
            return policySubCatagoryWeb;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTable(new byte[]
        {
            160,
            244,
            118,
            99,
            102,
            135
        })]
        [com.fasterxml.jackson.annotation.JsonIgnore]
        public virtual PolicySubCategoryStream getPolicySubCategoryStream()
        {
            // Lookup-or-create under PolicySubCategoryStream's simple name. That key is spelled
            // with "Category", unlike the other subcategory keys, so a string lookup for this
            // entry must use that spelling.
            PolicySubCategoryStream policySubCategoryStream = (PolicySubCategoryStream)this.getSubCatagory(ikvm.@internal.ClassLiteral<PolicySubCategoryStream>.Value.getSimpleName());
            if (policySubCategoryStream == null)
            {
                policySubCategoryStream = new PolicySubCategoryStream();
                this.addCatagory(policySubCategoryStream);
            }
            return policySubCategoryStream;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTable(new byte[]
        {
            161,
            26,
            109
        })]
        [com.fasterxml.jackson.annotation.JsonIgnore]
        public virtual void remove(string type)
        {
            // A null map is left null, and ConcurrentHashMap.remove ignores a missing key, so
            // removing an absent subcategory does nothing; a null type on a non-null map throws
            // NullPointerException. Pass the simple class name, for example
            // "PolicySubCatagoryWeb", since that is how addCatagory keys entries.
            if (this.policySubCatagories != null)
            {
                this.policySubCatagories.remove(type);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTable(401)]
        [com.fasterxml.jackson.annotation.JsonIgnore]
        public virtual bool isAppWhite()
        {
            // Goes through getAppWhiteList, so asking this of a policy without an app list adds an
            // empty one first. The blocking type is then compared to BLOCK_TYPE_WHITE ignoring
            // case, so values that differ only in letter case still match; a null blocking type
            // gives false unless the constant is also null.
            string blockingType = this.getAppWhiteList().getBlockingType();
            // Both sides are cast to CharSequence to match the parameter types of the bound
            // library method.
            java.lang.CharSequence left = java.lang.CharSequence.Cast(blockingType);
            java.lang.CharSequence right = java.lang.CharSequence.Cast(PolicySubCatagoryAppWhiteList.BLOCK_TYPE_WHITE);
            return Policy.equalsIgnoreCase(left, right);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTable(406)]
        [com.fasterxml.jackson.annotation.JsonIgnore]
        public virtual bool isAppBlack()
        {
            // Same check against BLOCK_TYPE_BLACK, with the same side effect of adding an app
            // list; isAppWhite and isAppBlack can both be false, for instance when the blocking
            // type matches neither constant.
            string blockingType = this.getAppWhiteList().getBlockingType();
            java.lang.CharSequence left = java.lang.CharSequence.Cast(blockingType);
            java.lang.CharSequence right = java.lang.CharSequence.Cast(PolicySubCatagoryAppWhiteList.BLOCK_TYPE_BLACK);
            return Policy.equalsIgnoreCase(left, right);
        }

        internal static bool equalsIgnoreCase(java.lang.CharSequence b, java.lang.CharSequence i)
        {
            // Binds the handle only on the first call and keeps it in the static field for all
            // later calls.
            if (Policy.equalsIgnoreCaseHandle == null)
            {
                // The lookup names the library class, method and descriptor as strings and passes
                // this class's caller id; the descriptor must match the library method for binding
                // to succeed.
                Policy.equalsIgnoreCaseHandle = IKVM.Runtime.ByteCodeHelper.DynamicBinderMemberLookup<IKVM.Runtime.MH<java.lang.CharSequence, java.lang.CharSequence, bool>>(6, "org.apache.commons.lang3.StringUtils", "equalsIgnoreCase", "(Ljava.lang.CharSequence;Ljava.lang.CharSequence;)Z", Policy.getCallerId());
            }
            // StringUtils.equalsIgnoreCase is null-safe: two nulls compare equal, one null
            // compares unequal, and otherwise the characters are compared ignoring case.
            return Policy.equalsIgnoreCaseHandle.Invoke(b, i);
        }

        internal static ikvm.@internal.CallerID getCallerId()
        {
            // Creates the single CallerIdImpl on first request and returns that same instance
            // afterward.
            if (Policy.callerId == null)
            {
                Policy.callerId = new Policy.CallerIdImpl();
            }
            return Policy.callerId;
        }

        /// <summary>
        /// Empty subclass of the runtime's CallerID; its instance stands for Policy as the caller
        /// during member lookup.
        /// </summary>
        private sealed class CallerIdImpl : ikvm.@internal.CallerID
        {
            internal CallerIdImpl()
            {
            }
        }
    }
}
