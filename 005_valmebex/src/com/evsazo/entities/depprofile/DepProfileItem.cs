/*
 * Stores a server id string and a map of named values on top of RepositoryItemBase, and exposes
 * both through plain getters and setters.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;

namespace com.evsazo.entities.depprofile
{
    public class DepProfileItem : RepositoryItemBase
    {
        [Signature("Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/Object;>;")]
        internal java.util.HashMap values;
        internal string serverid;
        [LineNumberTable(17)]
        public virtual string getServerid()
        {
          return this.serverid;
        }

        [LineNumberTable(new byte[] {159, 137, 98, 104})]
        public virtual void setServerid(string serverid)
        {
          this.serverid = serverid;
        }

        [Signature("()Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/Object;>;")]
        [LineNumberTable(27)]
        public virtual java.util.HashMap getValues()
        {
          return this.values;
        }

        [Signature("(Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/Object;>;)V")]
        [LineNumberTable(new byte[] {159, 135, 162, 104})]
        public virtual void setValues(java.util.HashMap values)
        {
          this.values = values;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {159, 134, 130, 105})]
        public DepProfileItem()
        {
        }
    }
}
