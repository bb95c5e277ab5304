/*
 * Holds two strings for a device, an enterprise ID and a user ID, each set and read independently
 * through plain accessors.
 */
using IKVM.Attributes;
using java.lang;

namespace com.evsazo.entities.afw
{
    public class DeviceAFWData : Object
    {
        internal string enterpriseID;
        internal string userID;

        /// <summary>
        /// Both IDs start null; nothing here requires either to be set before use.
        /// </summary>
        [LineNumberTable(new byte[] {159, 140, 130, 105})]
        public DeviceAFWData()
          : base()
        {
        }

        [LineNumberTable((ushort) 14)]
        public virtual string getEnterpriseID()
        {
            return this.enterpriseID;
        }

        [LineNumberTable(new byte[] {159, 138, 130, 104})]
        public virtual void setEnterpriseID(string enterpriseID)
        {
            this.enterpriseID = enterpriseID;
        }

        [LineNumberTable((ushort) 22)]
        public virtual string getUserID()
        {
            return this.userID;
        }

        [LineNumberTable(new byte[] {159, 136, 130, 104})]
        public virtual void setUserID(string userID)
        {
            // Any string is stored, null or empty included, and it is not checked against the
            // enterprise ID.
            this.userID = userID;
        }
    }
}
