/*
 * Pairs a channel number with a transport address and an expiry instant stored as a UTC date. The
 * constructor sets both values and starts the expiry window. extendTimeToExpiry moves expiry to
 * 600 seconds after the current time. getIsExpired and getTimeToExpiry both measure the current
 * time against that stored instant.
 */
using System;
using valmebex.mitavik;

namespace valmebex.mitavik
{
    class TurnChannelBinding : java.lang.Object
    {
        public TurnChannelBinding(TransportAddress address, int channelNumber)
        {
            setAddress(address);
            setChannelNumber(channelNumber);
            // Starts the 600-second window at construction instead of leaving expiry at the
            // field's initial value.
            extendTimeToExpiry();
        }

        public virtual bool getIsExpired()
        {
            // The comparison is strict, so at the exact expiry instant the binding still counts as
            // live.
            return DateExtensions.getTicks(DateExtensions.getUtcNow()) > DateExtensions.getTicks(_expires);
        }

        public virtual int getChannelNumber()
        {
            return _channelNumber;
        }

        public virtual TransportAddress getAddress()
        {
            return _address;
        }

        public virtual void extendTimeToExpiry()
        {
            setTimeToExpiry(10 * 60);
        }

        void setTimeToExpiry(int timeToExpiry)
        {
            _expires = DateExtensions.addSeconds(DateExtensions.getUtcNow(), timeToExpiry);
        }

        private void setAddress(TransportAddress value)
        {
            _address = value;
        }

        private void setChannelNumber(int value)
        {
            _channelNumber = value;
        }

        private TransportAddress _address;

        private int _channelNumber;

        private java.util.Date _expires = new java.util.Date();

        public virtual int getTimeToExpiry()
        {
            // Integer division truncates, so the result turns negative once expired; just after an
            // extension it reads 599 or 600.
            return (int)((DateExtensions.getTicks(_expires) - DateExtensions.getTicks(DateExtensions.getUtcNow())) / 10000000);
        }

        public override string toString() {
            return StringExtensions.format("{0}:{1}", IntegerExtensions.toString(java.lang.Integer.valueOf(getChannelNumber())), getAddress().toString());
        }
    }
}
