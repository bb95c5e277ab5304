/*
 * Plain holder for a policy's id, name, type and priority. There are no checks and no derived
 * values; each setter stores its argument as given. The four-argument constructor fills every
 * field. The two-argument constructor leaves type and priority null, as does the parameterless
 * one. Because priority is a boxed Integer, getPriority can return null, and callers that convert
 * it to int must handle that case.
 */
namespace com.evsazo.entities
{
    using global::System.Collections;
    using global::System.Collections.Generic;
    using global::System.Runtime.CompilerServices;
    using global::IKVM.Attributes;
    using global::java.lang;

    public class DevicePolicyData : Object
    {
        internal string policyID;
        internal string policyName;
        internal string type;
        /// <summary>
        /// Boxed Integer, so null means "not set", which is the case after the parameterless or
        /// two-argument constructor.
        /// </summary>
        internal Integer priority;

        [LineNumberTable(10)]
        public virtual Integer getPriority()
        {
            return priority;
        }

        [LineNumberTable(new byte[] { 159, 139, 130, 104 })]
        public virtual void setPriority(Integer priority)
        {
            this.priority = priority;
        }

        [LineNumberTable(18)]
        public virtual string getType()
        {
            return type;
        }

        [LineNumberTable(new byte[] { 159, 137, 130, 104 })]
        public virtual void setType(string type)
        {
            this.type = type;
        }

        [LineNumberTable(new byte[] { 159, 136, 98, 137 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DevicePolicyData()
        {
        }

        [LineNumberTable(30)]
        public virtual string getPolicyID()
        {
            return policyID;
        }

        [LineNumberTable(new byte[] { 159, 134, 130, 104 })]
        public virtual void setPolicyID(string policyID)
        {
            this.policyID = policyID;
        }

        [LineNumberTable(38)]
        public virtual string getPolicyName()
        {
            return policyName;
        }

        [LineNumberTable(new byte[] { 159, 132, 130, 104 })]
        public virtual void setPolicyName(string policyName)
        {
            this.policyName = policyName;
        }

        [LineNumberTable(new byte[] { 159, 131, 98, 105, 104, 104, 104, 105 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DevicePolicyData(string policyID, string policyName, string type, Integer priority)
            : this()
        {
            this.policyID = policyID;
            this.policyName = policyName;
            this.type = type;
            this.priority = priority;
        }

        [LineNumberTable(new byte[] { 159, 129, 98, 105, 104, 104 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DevicePolicyData(string policyID, string policyName)
            : this()
        {
            this.policyID = policyID;
            // type and priority stay null here, so getType and getPriority return null for objects
            // built this way.
            this.policyName = policyName;
        }
    }
}
