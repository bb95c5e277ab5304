/*
 * Holds an address string with a renewable 300-second expiry window. It follows the same timing
 * scheme as the channel binding. The constructor stores the address and opens the window. Callers
 * renew the window with extendTimeToExpiry and check it with getIsExpired or getTimeToExpiry.
 */
using System;

namespace valmebex.mitavik
{
    class TurnPermission : java.lang.Object
    {
        public TurnPermission(string address)
        {
            setAddress(address);
            extendTimeToExpiry();
        }

        private void setAddress(String value)
        {
            _address = value;
        }

        private string _address;

        public virtual string getAddress()
        {
            return _address;
        }

        public virtual bool getIsExpired()
        {
            // The comparison is strict, so the permission is not yet expired at the exact expiry
            // instant.
            return DateExtensions.getTicks(DateExtensions.getUtcNow()) > DateExtensions.getTicks(_expires);
        }
        
        public virtual void extendTimeToExpiry()
        {
            // Sets expiry to 300 seconds (five minutes) from now, replacing the previous expiry
            // rather than adding to it.
            setTimeToExpiry(5 * 60);
        }

        void setTimeToExpiry(int timeToExpiry)
        {
            _expires = DateExtensions.addSeconds(DateExtensions.getUtcNow(), timeToExpiry);
        }

        private java.util.Date _expires = new java.util.Date();

        public virtual int getTimeToExpiry()
        {
            // Truncates the difference to whole units; a negative value means the permission has
            // already expired.
            return (int)((DateExtensions.getTicks(_expires) - DateExtensions.getTicks(DateExtensions.getUtcNow())) / 10000000);
        }

        public override string toString() {
            return getAddress();
        }
    }
}
