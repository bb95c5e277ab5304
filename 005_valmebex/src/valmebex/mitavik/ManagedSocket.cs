/*
 * Abstract socket base that only stores two descriptive values, adapter speed and public IP
 * address, through plain getters and setters, and leaves binding, closing, address-family and
 * local endpoint queries to subclasses.
 */
using System;

namespace valmebex
{
	namespace mitavik
	{
		public abstract class ManagedSocket : java.lang.Object
		{
			/// <summary>
			/// Stored without checks; zero until set, just as the public address is null until set.
			/// </summary>
			private System.Int64 _adapterSpeed;
			private System.String _publicIPAddress;
			
protected internal ManagedSocket()
			{
				return ;
			}
			
			public virtual long getAdapterSpeed()
			{
				return _adapterSpeed;
			}
			
			public virtual void  setAdapterSpeed(long value)
			{
				{
					_adapterSpeed = value;
					return ;
				}
			}

			public virtual System.String getPublicIPAddress()
			{
				return _publicIPAddress;
			}

			public virtual void  setPublicIPAddress(System.String value)
			{
				{
					_publicIPAddress = value;
					return ;
				}
			}
			
			public abstract bool bind(System.String str, int i, valmebex.mitavik.BooleanHolder bh);
			
			public abstract void  close();
			
			public abstract bool getIPv6();
			
			public abstract bool getIsClosed();
			
			public abstract System.String getLocalIPAddress();
			
			public abstract int getLocalPort();
		}
	}
}
