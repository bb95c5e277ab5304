/*
 * Tag whose identity is its name compared without regard to letter case. equals uses
 * equalsIgnoreCase and hashCode hashes the lower-cased name. Tags like "Work" and "WORK" are
 * therefore equal and land in the same hash bucket, which HashMap and HashSet rely on. toString
 * returns the name as stored, with its original casing.
 */
namespace com.evsazo.entities
{
    using global::System.Collections;
    using global::System.Collections.Generic;
    using global::System.Runtime.CompilerServices;
    using global::IKVM.Attributes;
    using global::java.lang;

    public class DeviceTag : Object
    {
        /// <summary>
        /// Public length limit of 40. Nothing in this class reads it.
        /// </summary>
        public const int MAX_LENGTH = 40;
        internal string name;

        [LineNumberTable(8)]
        public virtual string getName()
        {
            return name;
        }

        [LineNumberTable(new byte[] { 159, 139, 66, 104 })]
        public virtual void setName(string name)
        {
            this.name = name;
        }

        [LineNumberTable(new byte[] { 159, 139, 162, 137 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DeviceTag()
        {
        }

        [LineNumberTable(new byte[] { 159, 137, 66, 105, 104 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DeviceTag(string name)
            : this()
        {
            this.name = name;
        }

        [LineNumberTable(new byte[] { 159, 136, 130, 104 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool equals(object o)
        {
            // A null or non-DeviceTag argument returns false here. Instances of DeviceTag
            // subclasses pass this check.
            if (!(o is DeviceTag))
                return false;
            DeviceTag deviceTag = (DeviceTag) o;
            string otherName = deviceTag.name;
            // Case-insensitive comparison of the two names. For example, a tag named "Office"
            // equals one named "office".
            return String.instancehelper_equalsIgnoreCase(otherName, this.name);
        }

        [LineNumberTable(32)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override int hashCode()
        {
            // Lower-cases with Locale.ROOT so the result does not depend on the default locale's
            // case rules. Names equal under equals, such as "Office" and "OFFICE", both hash as
            // "office".
            return String.instancehelper_hashCode(String.instancehelper_toLowerCase(this.name, global::java.util.Locale.ROOT));
        }

        [LineNumberTable(37)]
        public override string toString()
        {
            // Returns the name exactly as stored, without the lower-casing that hashCode applies.
            return name;
        }
    }
}
