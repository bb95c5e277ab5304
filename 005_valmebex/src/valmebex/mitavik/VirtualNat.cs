/*
 * Simulates NAT port mapping over the external port range 49152 to 65535. Each mapping links an
 * internal address to one external port and records which external endpoints may use it. Ports
 * come from a shuffled pool, so they are handed out in random order. addMapping reuses a matching
 * mapping or takes a fresh port. getMapping resolves an incoming port back to an internal address,
 * and a mapping removes itself through RemoveMappingAction, which returns its port to the pool.
 */
using System;
using System.Threading;

namespace valmebex.mitavik
{
	internal class VirtualNat : java.lang.Object
	{

		/// <summary>
		/// Position in __mappedPorts where the next search for a free port starts. It points at the
		/// slot most recently taken.
		/// </summary>
		private int __mappedPortIndex;

		/// <summary>
		/// One slot for each of the 16384 ports. A slot holds a free port number, or 0 once that
		/// port has been handed out.
		/// </summary>
		private int[] __mappedPorts;

		private java.util.ArrayList __mappings;

		private object __mappingsLock;

		private VirtualNatMode _mode;

		private int _timeout;

		internal static void removeMappingFrom(VirtualNat nat, VirtualNatMapping mapping)
		{
			nat.removeMapping(mapping);
		}

		/// <summary>
		/// Releases the port only if the mapping was actually in the list, so removing the same
		/// mapping twice does not return its port twice.
		/// </summary>
		private void removeMapping(VirtualNatMapping mapping)
		{
			object obj;
			Monitor.Enter(obj = this.__mappingsLock);
			try
			{
				if (this.__mappings.remove(mapping))
				{
					this.releasePort(mapping.getPort());
				}
			}
			finally
			{
				Monitor.Exit(obj);
			}
		}

		/// <summary>
		/// Called only while __mappingsLock is held. The first mapping whose tryReuse accepts the
		/// address pair under the current mode wins.
		/// </summary>
		private bool reuseMapping(IntegerHolder port, TransportAddress internalAddress, TransportAddress externalAddress)
		{
			java.util.Iterator iterator = this.__mappings.iterator();
			while (iterator.hasNext())
			{
				VirtualNatMapping virtualNatMapping = (VirtualNatMapping)iterator.next();
				if (virtualNatMapping.tryReuse(internalAddress, externalAddress, this.getMode()))
				{
					port.setValue(virtualNatMapping.getPort());
					return true;
				}
			}
			port.setValue(0);
			return false;
		}

		/// <summary>
		/// Searches from the cursor to the end and then wraps from 0 up to the cursor, clearing the
		/// slot it takes. For example, with the cursor at 3, no free slots from 3 onward and a free
		/// slot at 1, it returns slot 1's port and moves the cursor to 1. It throws when no slot is
		/// free.
		/// </summary>
		private int retainPort()
		{
			int index = this.__mappedPortIndex;
			while (index < ArrayExtensions.getLength(this.__mappedPorts))
			{
				int port = this.__mappedPorts[index];
				if (port > 0)
				{
					this.__mappedPorts[index] = 0;
					this.__mappedPortIndex = index;
					return port;
				}
				index++;
			}
			index = 0;
			while (index < this.__mappedPortIndex)
			{
				int port = this.__mappedPorts[index];
				if (port > 0)
				{
					this.__mappedPorts[index] = 0;
					this.__mappedPortIndex = index;
					return port;
				}
				index++;
			}
			throw new java.lang.RuntimeException(new java.lang.Exception("All ports in use!"));
		}

		public virtual int getTimeout()
		{
			return this._timeout;
		}

		public virtual VirtualNatMode getMode()
		{
			return this._mode;
		}

		public virtual VirtualNatMapping[] getMappings()
		{
			object obj;
			Monitor.Enter(obj = this.__mappingsLock);
			try
			{
				return (VirtualNatMapping[])this.__mappings.toArray(new VirtualNatMapping[0]);
			}
			finally
			{
				Monitor.Exit(obj);
			}
		}

		private void setMode(VirtualNatMode value)
		{
			this._mode = value;
		}

		/// <summary>
		/// The timeout is read only when a mapping is created, so a change affects later mappings,
		/// not existing ones.
		/// </summary>
		public virtual void setTimeout(int value)
		{
			this._timeout = value;
		}

		/// <summary>
		/// The port output is set on both paths: the reused mapping's port or a freshly taken one.
		/// Reuse and creation share one locked block, so two callers cannot both create a mapping
		/// for the same pair.
		/// </summary>
		internal virtual void addMapping(IntegerHolder port, string internalIPAddress, int internalPort, string externalIPAddress, int externalPort)
		{
			TransportAddress transportAddress = new TransportAddress(internalIPAddress, internalPort);
			TransportAddress transportAddress2 = new TransportAddress(externalIPAddress, externalPort);
			object obj;
			Monitor.Enter(obj = this.__mappingsLock);
			try
			{
				bool reused = this.reuseMapping(port, transportAddress, transportAddress2);
				if (!reused)
				{
					port.setValue(this.retainPort());
					// The removal action is given to the mapping so it can call back into this NAT
					// to remove itself and free its port.
					VirtualNatMapping virtualNatMapping = new VirtualNatMapping(this.getTimeout(), new VirtualNat.RemoveMappingAction(this));
					virtualNatMapping.setInternalAddress(transportAddress);
					virtualNatMapping.setPort(port.getValue());
					VirtualNatMapping virtualNatMapping2 = virtualNatMapping;
					virtualNatMapping2.addExternalPermission(transportAddress2, this.getMode());
					this.__mappings.add(virtualNatMapping2);
				}
			}
			finally
			{
				Monitor.Exit(obj);
			}
		}

		/// <summary>
		/// Works on a copy from getMappings, so the lock is not held while permissions are checked.
		/// The first mapping that matches the port and is either forwarding or permits the external
		/// endpoint wins. On a miss the outputs are set to null and 0.
		/// </summary>
		public virtual bool getMapping(int port, Holder internalIPAddress, IntegerHolder internalPort, string externalIPAddress, int externalPort)
		{
			TransportAddress transportAddress = new TransportAddress(externalIPAddress, externalPort);
			VirtualNatMapping[] mappings = this.getMappings();
			int count = mappings.Length;
			for (int i = 0; i < count; i++)
			{
				VirtualNatMapping virtualNatMapping = mappings[i];
				bool otherPort = virtualNatMapping.getPort() != port;
				if (otherPort)
				{
					continue;
				}
				bool permitted = virtualNatMapping.getIsForwarding() || virtualNatMapping.checkExternalPermission(transportAddress, this.getMode());
				if (permitted)
				{
					internalIPAddress.setValue(virtualNatMapping.getInternalAddress().getIPAddress());
					internalPort.setValue(virtualNatMapping.getInternalAddress().getPort());
					return true;
				}
			}
			internalIPAddress.setValue(null);
			internalPort.setValue(0);
			return false;
		}

		private void releasePort(int port)
		{
			// Writes the port back into the slot at port minus 49152, so port 49160 goes to slot
			// 8.
			this.__mappedPorts[port - 49152] = port;
		}

		public VirtualNat(VirtualNatMode mode)
		{
			this.__mappings = new java.util.ArrayList();
			this.__mappingsLock = new java.lang.Object();
			this.__mappedPorts = new int[16384];
			this.__mappedPortIndex = 0;
			this.setMode(mode);
			// The default timeout given to new mappings. Its unit is whatever VirtualNatMapping
			// expects.
			this.setTimeout(60000);
			int port = 49152;
			while (port <= 65535)
			{
				this.__mappedPorts[port - 49152] = port;
				port++;
			}
			int i = ArrayExtensions.getLength(this.__mappedPorts);
			// Shuffles the filled pool by swapping each slot, from the last down to the second,
			// with a slot at a random index from LockedRandomizer.next(count).
			while (i > 1)
			{
				int count = i;
				i--;
				int swapIndex = LockedRandomizer.next(count);
				int swapped = this.__mappedPorts[i];
				this.__mappedPorts[i] = this.__mappedPorts[swapIndex];
				this.__mappedPorts[swapIndex] = swapped;
			}
		}

		/// <summary>
		/// Callback object that removes a mapping from the NAT it was created with.
		/// </summary>
		internal class RemoveMappingAction : java.lang.Object, IActionDelegate1, IAction1
		{
			internal VirtualNat _nat;

			public virtual void invoke(VirtualNatMapping mapping)
			{
				VirtualNat.removeMappingFrom(this._nat, mapping);
			}

			internal RemoveMappingAction(VirtualNat nat)
			{
				this._nat = nat;
			}

			public virtual string getId()
			{
				return "valmebex.mitavik.VirtualNat.removeMapping";
			}

			/// <summary>
			/// Untyped entry point. It casts the argument to VirtualNatMapping and forwards to the
			/// typed invoke.
			/// </summary>
			public virtual void invoke(object obj)
			{
				this.invoke((VirtualNatMapping)obj);
			}
		}

	}
}
