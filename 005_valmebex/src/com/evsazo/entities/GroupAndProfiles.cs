/*
 * Pairs one group name with an ArrayList of profile name strings. The class does no validation and
 * makes no copies: the setters store references and the getters return them. Both fields are null
 * after the parameterless constructor.
 */
namespace com.evsazo.entities
{
    using global::java.lang;
    using global::System.Collections;
    using global::System.Collections.Generic;
    using global::System.Runtime.CompilerServices;
    using global::IKVM.Attributes;
    using global::java.util;

    public class GroupAndProfiles : Object
    {
        internal string group;
        [Signature("Ljava/util/ArrayList<Ljava/lang/String;>;")]
        internal global::java.util.ArrayList profiles;

        [LineNumberTable(new byte[] { 159, 140, 98, 105 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public GroupAndProfiles()
        {
        }

        [LineNumberTable(13)]
        public virtual string getGroup()
        {
            return group;
        }

        [LineNumberTable(new byte[] { 159, 138, 98, 104 })]
        public virtual void setGroup(string group)
        {
            this.group = group;
        }

        [LineNumberTable(21)]
        [Signature("()Ljava/util/ArrayList<Ljava/lang/String;>;")]
        public virtual global::java.util.ArrayList getProfiles()
        {
            // Returns the stored list itself, so edits through it change this object.
            return this.profiles;
        }

        [Signature("(Ljava/util/ArrayList<Ljava/lang/String;>;)V")]
        [LineNumberTable(new byte[] { 159, 136, 98, 104 })]
        public virtual void setProfiles(global::java.util.ArrayList profiles)
        {
            this.profiles = profiles;
        }
    }
}
