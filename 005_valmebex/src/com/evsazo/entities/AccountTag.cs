/*
 * Plain data holder that pairs a tag name with an account string and a last-update time. It is
 * keyed by an identifier field that Spring Data treats as the document id. Values move only
 * through the getters and setters, none of which validate.
 */
using IKVM.Attributes;
using java.lang;
using java.util;
using org.springframework.data.annotation;

namespace com.evsazo.entities
{
    public class AccountTag : Object
    {
        /// <summary>
        /// Marked as the Spring Data identifier, so the store maps it to the entity id; it stays
        /// null until it is set.
        /// </summary>
        [Id(new object[] {(byte) 64, "Lorg/springframework/data/annotation/Id;"})]
        internal string _id;
        internal string name;
        internal string account;
        internal Date lastUpdate;

        [LineNumberTable((ushort) 17)]
        public virtual Date getLastUpdate()
        {
            return this.lastUpdate;
        }

        [LineNumberTable(new byte[] {159, 137, 98, 104})]
        public virtual void setLastUpdate(Date lastUpdate)
        {
            // Keeps the caller's Date object itself, so later changes to that mutable Date show
            // through this tag.
            this.lastUpdate = lastUpdate;
        }

        [LineNumberTable((ushort) 25)]
        public virtual string getId()
        {
            return this._id;
        }

        [LineNumberTable(new byte[] {159, 135, 98, 104})]
        public virtual void setId(string id)
        {
            this._id = id;
        }

        [LineNumberTable((ushort) 33)]
        public virtual string getAccount()
        {
            return this.account;
        }

        [LineNumberTable(new byte[] {159, 133, 98, 104})]
        public virtual void setAccount(string account)
        {
            this.account = account;
        }

        [LineNumberTable((ushort) 42)]
        public virtual string getName()
        {
            return this.name;
        }

        [LineNumberTable(new byte[] {159, 131, 130, 104})]
        public virtual void setName(string name)
        {
            this.name = name;
        }

        [LineNumberTable((ushort) 7)]
        public AccountTag()
          : base()
        {
        }
    }
}
