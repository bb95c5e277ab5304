using System;
using System.Collections.Concurrent;
using System.Windows;
using valmebex.mitavik;
using InteropCS = valmebex;

namespace valmebex.mitavik
{
    /// <summary>
    /// Local address info.
    /// </summary>
    class LocalAddress : java.lang.Object
    {
        /// <summary>
        /// Address and mask are stored as returned by TransportAddress.sanitizeIPAddress, whereas
        /// the public setters store values unchanged.
        /// </summary>
        public LocalAddress(string ipAddress, string mask, long adapterSpeed)
            : base()
        {
            setIPAddress(TransportAddress.sanitizeIPAddress(ipAddress));
            setMask(TransportAddress.sanitizeIPAddress(mask));
            setAdapterSpeed(adapterSpeed);
        }

        /// <summary>
        /// Get the IP address.
        /// </summary>
        public virtual string getIPAddress()
        {
            return this._ipAddress;
        }

        /// <summary>
        /// Get the mask.
        /// </summary>
        public virtual string getMask()
        {
            return this._mask;
        }

        public override String toString()
        {
            // Only the IP address is shown; mask and adapter speed are left out.
            return getIPAddress();
        }

        public virtual void setIPAddress(string value)
        {
            this._ipAddress = value;
        }

        public virtual void setMask(string value)
        {
            this._mask = value;
        }

        public virtual void setAdapterSpeed(long value)
        {
            this._adapterSpeed = value;
        }

        /// <summary>
        /// Convenience method for determining if an address falls within the range of the local address.
        /// </summary>
        /// <returns>True if the address falls withing the range.</returns>
        public virtual bool isLocalAddress(string address)
        {
            // The candidate address is passed as given; only the stored address and mask went
            // through sanitizing in the constructor.
            return TransportAddress.checkMask(getIPAddress(), address, getMask());
        }

        /// <summary>
        /// Get the interface speed.
        /// </summary>
        public virtual long getAdapterSpeed()
        {
            return this._adapterSpeed;
        }

        private long _adapterSpeed;
        private String _ipAddress;
        private String _mask;
    }
}
