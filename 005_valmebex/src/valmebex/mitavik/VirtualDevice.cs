/*
 * Abstract base for devices on a virtual network. It stores a four-part IP address, the network it
 * belongs to and a DHCP flag. Sending follows a template pattern: processSend and raiseSend call
 * the abstract doProcessSend and doRaiseSend that subclasses implement. The address and network
 * are set together by setAddressAndNetwork under a state lock.
 */
using System;
using System.Threading;

namespace valmebex.mitavik
{
	internal abstract class VirtualDevice : java.lang.Object
	{
		/// <summary>
		/// The four parts of the IP address in dotted order. Adapters use the dotted string built
		/// from these parts to match bind addresses and to key receive queues.
		/// </summary>
		private int _ipAddress1;

		private int _ipAddress2;

		private int _ipAddress3;

		private int _ipAddress4;

		private VirtualNetwork _network;

		private object _stateLock;

		private bool _useDhcp;

		public virtual int getIPAddress1()
		{
			return _ipAddress1;
		}

		public virtual int getIPAddress2()
		{
			return _ipAddress2;
		}

		public virtual int getIPAddress3()
		{
			return _ipAddress3;
		}

		public virtual int getIPAddress4()
		{
			return _ipAddress4;
		}

		internal virtual void setIPAddress1(int value)
		{
			_ipAddress1 = value;
		}

		internal virtual void setIPAddress2(int value)
		{
			_ipAddress2 = value;
		}

		internal virtual void setIPAddress3(int value)
		{
			_ipAddress3 = value;
		}

		internal virtual void setIPAddress4(int value)
		{
			_ipAddress4 = value;
		}

		internal virtual void setNetwork(VirtualNetwork value)
		{
			_network = value;
		}

		public virtual string getIPAddress()
		{
			return StringExtensions.format("{0}.{1}.{2}.{3}", new object[]
			{
				IntegerExtensions.toString(java.lang.Integer.valueOf(getIPAddress1())),
				IntegerExtensions.toString(java.lang.Integer.valueOf(getIPAddress2())),
				IntegerExtensions.toString(java.lang.Integer.valueOf(getIPAddress3())),
				IntegerExtensions.toString(java.lang.Integer.valueOf(getIPAddress4()))
			});
		}

		private void setUseDhcp(bool value)
		{
			this._useDhcp = value;
		}

		public virtual VirtualNetwork getNetwork()
		{
			return this._network;
		}

		public virtual bool getUseDhcp()
		{
			return _useDhcp;
		}

		/// <summary>
		/// Entry point for delivering a packet to this device. The subclass decides what delivery
		/// means.
		/// </summary>
		internal virtual bool processSend(VirtualPacket packet)
		{
			return this.doProcessSend(packet);
		}

		/// <summary>
		/// Entry point for sending a packet out from this device. The subclass decides where it
		/// goes.
		/// </summary>
		internal virtual bool raiseSend(VirtualPacket packet)
		{
			return this.doRaiseSend(packet);
		}

		/// <summary>
		/// Sets all four address parts and the network inside one locked block, so two callers
		/// cannot interleave their updates.
		/// </summary>
		internal virtual void setAddressAndNetwork(int ipAddress1, int ipAddress2, int ipAddress3, int ipAddress4, VirtualNetwork network)
		{
			object obj;
			Monitor.Enter(obj = this._stateLock);
			try
			{
				this.setIPAddress1(ipAddress1);
				this.setIPAddress2(ipAddress2);
				this.setIPAddress3(ipAddress3);
				this.setIPAddress4(ipAddress4);
				this.setNetwork(network);
			}
			finally
			{
				Monitor.Exit(obj);
			}
		}

		public override string toString()
		{
			return this.getIPAddress();
		}

		/// <summary>
		/// An explicit address means the device does not use DHCP.
		/// </summary>
		public VirtualDevice(int ipAddress1, int ipAddress2, int ipAddress3, int ipAddress4)
		{
			this._stateLock = new java.lang.Object();
			this.setUseDhcp(false);
			this.setIPAddress1(ipAddress1);
			this.setIPAddress2(ipAddress2);
			this.setIPAddress3(ipAddress3);
			this.setIPAddress4(ipAddress4);
		}

		/// <summary>
		/// Without an address, the DHCP flag is set and every address part stays 0.
		/// </summary>
		public VirtualDevice()
		{
			this._stateLock = new java.lang.Object();
			this.setUseDhcp(true);
		}

		protected internal abstract bool doProcessSend(VirtualPacket vp);

		protected internal abstract bool doRaiseSend(VirtualPacket vp);

	}
}
