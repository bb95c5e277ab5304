/*
 * Simulates a private network segment that hands out addresses to attached virtual devices and
 * relays packets between them, translating addresses through a VirtualNat when traffic leaves for,
 * or arrives from, a parent network. addDevice assigns or checks an address through maybeAssignIP
 * and then records the device, and removeDevice undoes both in the opposite order. Two maps under
 * separate locks hold the state: __devices by full IP string for delivery lookups, and __routes by
 * last octet for address allocation. doRaiseSend handles traffic sent by attached devices,
 * delivering it locally or rewriting it and passing it upward, while doProcessSend maps traffic
 * coming back in to the right device.
 */
using System;
using System.Collections;


namespace valmebex.mitavik
{
    internal class VirtualNetwork : VirtualDevice
    {
        /// <summary>
        /// Attached devices keyed by their full IP address string; getDevice reads it to deliver
        /// packets and getDevices copies it.
        /// </summary>
        private java.util.HashMap __devices;

        private object __devicesLock;

        /// <summary>
        /// Occupied last octets, as strings, mapped to the device holding them; used to find free
        /// DHCP addresses and to reject duplicate static ones within the DHCP prefix.
        /// </summary>
        private java.util.HashMap __routes;

        private object __routesLock;
        
        private int _dhcpIPAddress1;
        
        private int _dhcpIPAddress2;
        
        private int _dhcpIPAddress3;
        
        /// <summary>
        /// Inclusive last-octet range handed out by DHCP; the constructor fixes it at 100 to 199
        /// and the setters are private.
        /// </summary>
        private int _dhcpIPAddress4End;
        
        private int _dhcpIPAddress4Start;
        
        /// <summary>
        /// Address of the network itself on its own segment; the constructor sets it to the DHCP
        /// prefix with last octet 1.
        /// </summary>
        private int _internalIPAddress1;
        
        private int _internalIPAddress2;
        
        private int _internalIPAddress3;
        
        private int _internalIPAddress4;
        
        private VirtualNat _nat;

        
        /// <summary>
        /// Gives a DHCP device the lowest free last octet under the DHCP prefix, or registers a
        /// static device's existing octet, all under the routes lock so two concurrent adds cannot
        /// claim the same octet.
        /// </summary>
        private void maybeAssignIP(VirtualDevice device)
        {
            lock (this.__routesLock)
            {
                if (device.getUseDhcp())
                {
                    int address4 = 0;

                    // Linear scan from the range start: with 100 and 101 taken, both are skipped
                    // and 102 is chosen. Zero works as the not-found marker because the range set
                    // by the constructor does not include 0.
                    int candidate = this.getDhcpIPAddress4Start();
                    while (address4 == 0 && candidate <= this.getDhcpIPAddress4End())
                    {
                        if (this.__routes.containsKey(candidate.ToString()))
                        {
                            candidate += 1;
                        }
                        else
                        {
                            address4 = candidate;
                        }
                    }

                    // Reached once all 100 octets from 100 to 199 are taken.
                    if (address4 == 0)
                    {
                        throw new java.lang.RuntimeException(new java.lang.Exception("No more DHCP addresses are available."));
                    }

                    // The device receives the DHCP prefix plus the chosen octet, and this network
                    // as its network.
                    device.setAddressAndNetwork(this.getDhcpIPAddress1(), this.getDhcpIPAddress2(), this.getDhcpIPAddress3(), address4, this);
                    this.__routes.put(address4.ToString(), device);
                    return;
                }

                // A static device whose first three octets differ from the DHCP prefix returns
                // here with no route entry and without this network being set on it.
                if (device.getIPAddress1() != this.getDhcpIPAddress1() || device.getIPAddress2() != this.getDhcpIPAddress2() || device.getIPAddress3() != this.getDhcpIPAddress3())
                {
                    return;
                }

                // Static addresses inside the prefix collide with DHCP-assigned ones as well,
                // since both use the same route keys.
                if (this.__routes.containsKey(device.getIPAddress4().ToString()))
                {
                    throw new java.lang.RuntimeException(new java.lang.Exception("Device IP address is already in use."));
                }

                device.setNetwork(this);
                this.__routes.put(device.getIPAddress4().ToString(), device);
            }
        }

        
        /// <summary>
        /// Copies the devices into a new array while holding the lock, so callers such as connect
        /// iterate the copy without blocking adds and removes.
        /// </summary>
        public virtual VirtualDevice[] getDevices()
        {
            var list = new java.util.ArrayList();
            lock (this.__devicesLock)
            {
                java.util.Iterator iterator = HashMapExtensions.getValues(this.__devices).iterator();
                while (true)
                {
                    if (!iterator.hasNext())
                    {
                        break;
                    }
                    var device = (VirtualDevice)iterator.next();
                    list.add(device);
                }
            }
            return (VirtualDevice[])list.toArray(new VirtualDevice[0]);
        }

        
        /// <summary>
        /// Takes the first three octets shared by the DHCP range and the internal address; the NAT
        /// is created once, in the given mode, for the life of the network.
        /// </summary>
        public VirtualNetwork(VirtualNatMode natMode, int dhcpAddress1, int dhcpAddress2, int dhcpAddress3)
        {
            this.__devices = new java.util.HashMap();
            this.__devicesLock = new java.lang.Object();
            this.__routes = new java.util.HashMap();
            this.__routesLock = new java.lang.Object();
            this.setNat(new VirtualNat(natMode));
            this.setDhcpIPAddress1(dhcpAddress1);
            this.setDhcpIPAddress2(dhcpAddress2);
            this.setDhcpIPAddress3(dhcpAddress3);
            this.setDhcpIPAddress4Start(100);
            this.setDhcpIPAddress4End(199);
            this.setInternalIPAddress1(dhcpAddress1);
            this.setInternalIPAddress2(dhcpAddress2);
            this.setInternalIPAddress3(dhcpAddress3);
            this.setInternalIPAddress4(1);
        }

        
        public virtual VirtualNat getNat()
        {
            return this._nat;
        }

        
        /// <summary>
        /// Returns the device attached under the exact IP string, or null; the holder starts as
        /// null, so a missing key leaves result null.
        /// </summary>
        private VirtualDevice getDevice(string ipAddress)
        {
            VirtualDevice result = null;
            lock (this.__devicesLock)
            {
                var reference = new Holder(null);
                HashMapExtensions.tryGetValue(this.__devices, ipAddress, reference);
                result = (VirtualDevice)reference.getValue();
            }
            return result;
        }

        public virtual int getDhcpIPAddress4Start()
        {
            return this._dhcpIPAddress4Start;
        }

        public virtual int getDhcpIPAddress4End()
        {
            return this._dhcpIPAddress4End;
        }

        public virtual int getDhcpIPAddress1()
        {
            return this._dhcpIPAddress1;
        }

        public virtual int getDhcpIPAddress2()
        {
            return this._dhcpIPAddress2;
        }

        public virtual int getDhcpIPAddress3()
        {
            return this._dhcpIPAddress3;
        }

        
        /// <summary>
        /// Frees the route only if it still points at this same device instance, then detaches the
        /// device: DHCP devices are also passed zeros for every octet, while static ones keep their
        /// address.
        /// </summary>
        private void maybeUnassignIP(VirtualDevice device)
        {
            lock (this.__routesLock)
            {
                if (ReferenceEquals(this.__routes.get(device.getIPAddress4().ToString()), device))
                {
                    this.__routes.remove(device.getIPAddress4().ToString());
                }
                
                if (device.getUseDhcp())
                    device.setAddressAndNetwork(0, 0, 0, 0, null);
                else
                    device.setNetwork(null);
            }
        }

        
        private void setNat(VirtualNat value)
        {
            this._nat = value;
        }

        
        private void setDhcpIPAddress1(int value)
        {
            this._dhcpIPAddress1 = value;
        }

        
        private void setDhcpIPAddress2(int value)
        {
            this._dhcpIPAddress2 = value;
        }

        
        private void setDhcpIPAddress3(int value)
        {
            this._dhcpIPAddress3 = value;
        }

        private void setDhcpIPAddress4Start(int value)
        {
            this._dhcpIPAddress4Start = value;
        }

        private void setDhcpIPAddress4End(int value)
        {
            this._dhcpIPAddress4End = value;
        }

        internal virtual void setInternalIPAddress1(int value)
        {
            this._internalIPAddress1 = value;
        }

        internal virtual void setInternalIPAddress2(int value)
        {
            this._internalIPAddress2 = value;
        }

        internal virtual void setInternalIPAddress3(int value)
        {
            this._internalIPAddress3 = value;
        }

        internal virtual void setInternalIPAddress4(int value)
        {
            this._internalIPAddress4 = value;
        }


        /// <summary>
        /// Rejects a device already attached to a network. The address is settled first so that the
        /// devices map is keyed by the final address, which for DHCP devices is only known after
        /// assignment.
        /// </summary>
        public virtual VirtualDevice addDevice(VirtualDevice device)
        {
            if (device.getNetwork() != null)
            {
                throw new java.lang.RuntimeException(new java.lang.Exception("Device is currently attached to a network."));
            }

            this.maybeAssignIP(device);
            lock (this.__devicesLock)
            {
                HashMapExtensions.add(this.__devices, device.getIPAddress(), device);
            }

            return device;
        }

        
        /// <summary>
        /// Reports whether a TCP or UDP connection to the given address would reach an attached
        /// device; any other protocol yields false.
        /// </summary>
        public virtual bool connect(string remoteHostname, string remoteIPAddress, int remotePort, ProtocolType protocolType)
        {
            if (Global.equals(protocolType, ProtocolType.Udp) || Global.equals(protocolType, ProtocolType.Tcp))
            {
                VirtualDevice[] devices = this.getDevices();
                int i = devices.Length;
                for (int j = 0; j < i; j++)
                {
                    VirtualDevice virtualDevice = devices[j];
                    if (Global.equals(virtualDevice.getIPAddress(), remoteIPAddress))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        
        /// <summary>
        /// Handles a packet arriving from outside: the NAT looks up a mapping by the packet's
        /// destination port together with its source address and port, and on a hit fills the
        /// holders with the internal address and port.
        /// </summary>
        protected internal override bool doProcessSend(VirtualPacket packet)
        {
            var holder = new Holder(null);
            var integerHolder = new IntegerHolder(0);
            if (this.getNat().getMapping(packet.getDestinationPort(), holder, integerHolder, packet.getSourceIPAddress(), packet.getSourcePort()))
            {
                // The destination is rewritten before the lookup, so getDevice searches by the
                // internal address.
                packet.setDestinationIPAddress((string)holder.getValue());
                packet.setDestinationPort(integerHolder.getValue());
                VirtualDevice device = this.getDevice(packet.getDestinationIPAddress());
                if (device != null)
                {
                    device.processSend(packet);
                    return true;
                }
            }
            // False when no mapping exists or the mapped device is no longer attached.
            return false;
        }

        
        /// <summary>
        /// Handles a packet sent by an attached device: a destination on this network gets the
        /// packet directly with its addresses unchanged; otherwise the packet goes upward only when
        /// this network is itself attached to a parent.
        /// </summary>
        protected internal override bool doRaiseSend(VirtualPacket packet)
        {
            var device = this.getDevice(packet.getDestinationIPAddress());
            if (device != null)
            {
                device.processSend(packet);
                return true;
            }
            else
            {
                if (this.getNetwork() != null)
                {
                    var integerHolder = new IntegerHolder(0);
                    // The NAT records the original source and destination and returns the public
                    // port in integerHolder; doProcessSend later finds the mapping again by that
                    // port.
                    this.getNat().addMapping(integerHolder, packet.getSourceIPAddress(), packet.getSourcePort(), packet.getDestinationIPAddress(), packet.getDestinationPort());
                    var value = integerHolder.getValue();
                    // The source becomes this network's own address and the mapped port, so the
                    // parent network sees the packet as coming from this network.
                    packet.setSourceIPAddress(this.getIPAddress());
                    packet.setSourcePort(value);
                    return this.getNetwork().raiseSend(packet);
                }
            }
            return false;
        }

        public virtual int getInternalIPAddress1()
        {
            return this._internalIPAddress1;
        }

        public virtual int getInternalIPAddress2()
        {
            return this._internalIPAddress2;
        }

        public virtual int getInternalIPAddress3()
        {
            return this._internalIPAddress3;
        }

        public virtual int getInternalIPAddress4()
        {
            return this._internalIPAddress4;
        }

        public virtual VirtualNatMode getNatMode()
        {
            return this.getNat().getMode();
        }


        /// <summary>
        /// Removes by the address the device was added under before maybeUnassignIP runs, because
        /// that call passes zeros to DHCP devices; returns false and leaves the device as it is if
        /// nothing was recorded under its address.
        /// </summary>
        public virtual bool removeDevice(VirtualDevice device)
        {
            lock (this.__devicesLock)
            {
                if (!HashMapExtensions.remove(this.__devices, device.getIPAddress()))
                {
                    return false;
                }
            }
            this.maybeUnassignIP(device);
            return true;
        }
    }
}
