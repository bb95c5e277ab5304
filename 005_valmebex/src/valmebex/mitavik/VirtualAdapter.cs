/*
 * Models a virtual network adapter that reserves local ports per protocol and queues the packets
 * delivered to it. Port reservations live in a concurrent set keyed by protocol and port. Packets
 * handed in through doProcessSend go into receive queues keyed by endpoint, and receive reads from
 * the same queues. Outgoing packets pass through the base device's raiseSend to the attached
 * network.
 */
using System;
using System.Threading;

namespace valmebex.mitavik
{
	internal class VirtualAdapter : VirtualDevice
	{

		/// <summary>
		/// Keys have the form "type-port" and come from getKey. The stored value is only a
		/// placeholder object.
		/// </summary>
		private ManagedConcurrentDictionary __boundPorts;

		/// <summary>
		/// Maps an endpoint key built by getReceivePort to its VirtualReceivePort. Access is
		/// guarded by __receivePortsLock.
		/// </summary>
		private java.util.HashMap __receivePorts;

		private object __receivePortsLock;

		/// <summary>
		/// Tries each port from 49152 to 65535 in ascending order and returns the first one that
		/// can be reserved. Returns 0 when every port in that range is taken, which callers treat
		/// as failure.
		/// </summary>
		public virtual int bind(ProtocolType type)
		{
			int num = 49152;
			while (num <= 65535)
			{
				if (this.bind(type, num))
				{
					return num;
				}
				num++;
			}
			return 0;
		}

		/// <summary>
		/// Succeeds only if tryAdd accepts the key, so a second reservation of the same protocol
		/// and port returns false.
		/// </summary>
		public virtual bool bind(ProtocolType type, int port)
		{
			return this.__boundPorts.tryAdd(this.getKey(type, port), new java.lang.Object());
		}

		private string getKey(ProtocolType type, int port)
		{
			// Tls is folded into Tcp, so both protocols share one port space and binding a port
			// for one blocks it for the other.
			if (Global.equals(type, ProtocolType.Tls))
			{
				type = ProtocolType.Tcp;
			}
			return StringExtensions.format("{0}-{1}", type.toString(), IntegerExtensions.toString(java.lang.Integer.valueOf(port)));
		}

		/// <summary>
		/// Returns the receive queue for one local port, remote endpoint and protocol, creating it
		/// on first use. Creation happens under the lock, so concurrent callers with the same key
		/// get the same instance.
		/// </summary>
		private VirtualReceivePort getReceivePort(int port, string remoteIPAddress, int remotePort, ProtocolType protocolType)
		{
			if (remoteIPAddress == null)
			{
				// A null remote address becomes the text "null", so it builds the same key that
				// doProcessSend uses for Connect and Udp packets.
				remoteIPAddress = "null";
			}
			string key = StringExtensions.format("{0}-{1}-{2}-{3}-{4}", new object[]
			{
				this.getIPAddress(),
				IntegerExtensions.toString(java.lang.Integer.valueOf(port)),
				remoteIPAddress,
				IntegerExtensions.toString(java.lang.Integer.valueOf(remotePort)),
				protocolType.toString()
			});
			VirtualReceivePort virtualReceivePort = null;
			object obj;
			Monitor.Enter(obj = this.__receivePortsLock);
			try
			{
				Holder holder = new Holder(null);
				bool found = HashMapExtensions.tryGetValue(this.__receivePorts, key, holder);
				virtualReceivePort = (VirtualReceivePort)holder.getValue();
				if (!found)
				{
					HashMapExtensions.set(HashMapExtensions.getItem(this.__receivePorts), key, virtualReceivePort = new VirtualReceivePort());
				}
			}
			finally
			{
				Monitor.Exit(obj);
			}
			return virtualReceivePort;
		}

		/// <summary>
		/// Returns false with addressInUse false when the address is not this adapter's own, and
		/// false with addressInUse true on a port conflict. All three outputs are set on every
		/// path.
		/// </summary>
		public virtual bool bind(ProtocolType protocolType, string ipAddress, int port, BooleanHolder addressInUse, Holder localIPAddress, IntegerHolder localPort)
		{
			if (ipAddress == null)
			{
				ipAddress = base.getIPAddress();
			}
			if (!ipAddress.Equals(base.getIPAddress()))
			{
				addressInUse.setValue(false);
				localIPAddress.setValue(null);
				localPort.setValue(0);
				return false;
			}
			// A port of zero or less asks for an automatic pick from the 49152 to 65535 range.
			if (port <= 0)
			{
				port = this.bind(protocolType);
				if (port <= 0)
				{
					addressInUse.setValue(true);
					localIPAddress.setValue(null);
					localPort.setValue(0);
					return false;
				}
			}
			else
			{
				if (!this.bind(protocolType, port))
				{
					addressInUse.setValue(true);
					localIPAddress.setValue(null);
					localPort.setValue(0);
					return false;
				}
			}
			addressInUse.setValue(false);
			localIPAddress.setValue(ipAddress);
			localPort.setValue(port);
			return true;
		}

		protected internal override bool doProcessSend(VirtualPacket packet)
		{
			// Connect packets and Udp traffic go to the queue keyed with a null remote and port 0.
			// All other packets go to the queue for their exact sender.
			if (Global.equals(packet.getType(), VirtualPacketType.Connect) || Global.equals(packet.getProtocolType(), ProtocolType.Udp))
			{
				// A receiver waiting for these packets must call receive with a null remote
				// address and remote port 0.
				this.getReceivePort(packet.getDestinationPort(), null, 0, packet.getProtocolType()).send(packet);
			}
			else
			{
				this.getReceivePort(packet.getDestinationPort(), packet.getSourceIPAddress(), packet.getSourcePort(), packet.getProtocolType()).send(packet);
			}
			return true;
		}

		protected internal override bool doRaiseSend(VirtualPacket packet)
		{
			// Returns false when no network is attached, so the packet goes nowhere.
			return base.getNetwork() != null && base.getNetwork().raiseSend(packet);
		}

		public virtual VirtualPacket receive(int port, string remoteIPAddress, int remotePort, ProtocolType protocolType, int timeout, VirtualPacketType packetType)
		{
			return this.getReceivePort(port, remoteIPAddress, remotePort, protocolType).receive(timeout, packetType);
		}

		public virtual bool send(VirtualPacket packet)
		{
			return base.raiseSend(packet);
		}

		/// <summary>
		/// Uses the same key as bind, so unbinding Tls also frees the Tcp port. Returns false if
		/// the port was not bound.
		/// </summary>
		public virtual bool unbind(ProtocolType type, int port)
		{
			Holder holder = new Holder(null);
			bool removed = this.__boundPorts.tryRemove(this.getKey(type, port), holder);
			return removed;
		}

		public VirtualAdapter()
		{
			this.__boundPorts = new ManagedConcurrentDictionary();
			this.__receivePorts = new java.util.HashMap();
			this.__receivePortsLock = new java.lang.Object();
		}
	}
}
