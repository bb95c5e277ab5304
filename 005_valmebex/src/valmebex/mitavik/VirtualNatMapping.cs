/*
 * Models one mapping of a simulated NAT: an internal transport address bound to a port, plus a
 * lock-guarded list of external addresses allowed through it, filtered by a VirtualNatMode.
 * Callers add, check and remove permissions passing the same mode each time, because the mode
 * decides both what is stored and how entries are compared. tryReuse combines the permission check
 * with keepAlive to decide whether an existing mapping can serve a new flow. With a positive
 * timeout a TimeoutTimer runs from construction, each successful keepAlive replaces it with a
 * fresh one, and when it fires the supplied callback receives this mapping.
 */
#pragma warning disable 109
namespace valmebex.mitavik
{
  internal class VirtualNatMapping : java.lang.Object
  {
    /// <summary>
    /// Permitted external addresses. In AddressRestrictedCone mode entries carry port 0, so only
    /// the IP is meaningful. Entries are never deduplicated, so repeated adds of one address leave
    /// several copies.
    /// </summary>
    private java.util.ArrayList __externalAddresses;
    /// <summary>
    /// Guards every read and write of __externalAddresses, including the snapshot taken by
    /// getExternalAddresses.
    /// </summary>
    private object __externalAddressesLock;
    private valmebex.mitavik.TransportAddress _internalAddress;
    private bool _isForwarding;
    private int _port;
    /// <summary>
    /// Passed to TimeoutTimer.start; zero or negative disables the timer entirely and makes
    /// keepAlive always report success.
    /// </summary>
    private int _timeout;
    private valmebex.mitavik.IAction1 _timeoutCallback;
    private valmebex.mitavik.TimeoutTimer _timer;
    
    public VirtualNatMapping(int timeout, valmebex.mitavik.IAction1 timeoutCallback) : 
            base()
    {
      this.__externalAddresses = new java.util.ArrayList();
      this.__externalAddressesLock = new java.lang.Object();
      this._timeout = timeout;
      // Without a positive timeout the callback is not stored either, so timerCallback would find
      // it null and do nothing.
      if (this._timeout > 0)
      {
        this._timeoutCallback = timeoutCallback;
        this._timer = new valmebex.mitavik.TimeoutTimer(new valmebex.mitavik.VirtualNatMapping.InitialTimeoutCallback(this), null);
        try
        {
          this._timer.start(this._timeout);
        }
        catch (java.lang.Exception e)
        {
          // A failed start is only logged; the mapping is still returned and usable, but this
          // timer will not expire it.
          valmebex.mitavik.Log.error("Could not create virtual NAT mapping timer.", e);
        }
      }
      
    }
    
    public virtual void setInternalAddress(valmebex.mitavik.TransportAddress value)
    {
      this._internalAddress = value;
      return ;
    }
    
    public virtual void setPort(int value)
    {
      this._port = value;
      return ;
    }
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal virtual valmebex.mitavik.VirtualNatMapping addExternalPermission(valmebex.mitavik.TransportAddress externalAddress, valmebex.mitavik.VirtualNatMode natMode)
    {
      // FullCone stores nothing because checkExternalPermission admits every address in that mode.
      // AddressRestrictedCone keeps the IP with port 0; every other mode keeps both IP and port.
      if (!valmebex.mitavik.Global.equals(natMode, valmebex.mitavik.VirtualNatMode.FullCone))
      {
        if (valmebex.mitavik.Global.equals(natMode, valmebex.mitavik.VirtualNatMode.AddressRestrictedCone))
        {
          lock (this.__externalAddressesLock)
          {
            this.__externalAddresses.add(new valmebex.mitavik.TransportAddress(externalAddress.getIPAddress(), 0));
          }
        }
        else
        {
          lock (this.__externalAddressesLock)
          {
            this.__externalAddresses.add(new valmebex.mitavik.TransportAddress(externalAddress.getIPAddress(), externalAddress.getPort()));
          }
        }
        
      }
      
      return this;
    }
    
    public virtual int getPort()
    {
      return this._port;
    }
    
    public virtual bool getIsForwarding()
    {
      return this._isForwarding;
    }
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal virtual bool checkExternalPermission(valmebex.mitavik.TransportAddress externalAddress, valmebex.mitavik.VirtualNatMode natMode)
    {
      if (valmebex.mitavik.Global.equals(natMode, valmebex.mitavik.VirtualNatMode.FullCone))
      {
        return true;
      }
      
      lock (this.__externalAddressesLock)
      {
        int i = 0;
        while (i < valmebex.mitavik.ArrayListExtensions.getCount(this.__externalAddresses))
        {
          valmebex.mitavik.TransportAddress existingExternalAddress = (valmebex.mitavik.TransportAddress) valmebex.mitavik.ArrayListExtensions.getItem(this.__externalAddresses).get(i);
          // The mode picks the comparison: AddressRestrictedCone matches on IP alone, other modes
          // need IP and port. For example, a stored entry with IP A and port 5000 admits A with
          // port 6000 only in AddressRestrictedCone mode.
          if (valmebex.mitavik.Global.equals(natMode, valmebex.mitavik.VirtualNatMode.AddressRestrictedCone))
          {
            if (valmebex.mitavik.Global.equals(existingExternalAddress.getIPAddress(), externalAddress.getIPAddress()))
            {
              return true;
            }
            
          }
          else
          {
            if (valmebex.mitavik.Global.equals(existingExternalAddress.getIPAddress(), externalAddress.getIPAddress()) && existingExternalAddress.getPort() == externalAddress.getPort())
            {
              return true;
            }
            
          }
          
          i++;
        }
        return false;
      }
    }
    
    public virtual valmebex.mitavik.TransportAddress getInternalAddress()
    {
      return this._internalAddress;
    }
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal virtual bool tryReuse(valmebex.mitavik.TransportAddress internalAddress, valmebex.mitavik.TransportAddress externalAddress, valmebex.mitavik.VirtualNatMode natMode)
    {
      // Reuse requires the same internal address first; a mismatch returns false before any timer
      // or permission is touched.
      if (!this.getInternalAddress().equals(internalAddress))
      {
        return false;
      }
      
      // A symmetric mapping only serves external addresses it already permits; other modes accept
      // any external address and record it below.
      if (valmebex.mitavik.Global.equals(natMode, valmebex.mitavik.VirtualNatMode.Symmetric) && !this.checkExternalPermission(externalAddress, natMode))
      {
        return false;
      }
      
      bool keptAlive = this.keepAlive();
      // The permission is added only after the timer was refreshed, so a mapping whose keepAlive
      // failed gains no new entries and is not reused.
      if (keptAlive && !valmebex.mitavik.Global.equals(natMode, valmebex.mitavik.VirtualNatMode.Symmetric))
      {
        this.addExternalPermission(externalAddress, natMode);
      }
      
      return keptAlive;
    }
    
    private void timerCallback(object state)
    {
      if (this._timeoutCallback != null)
      {
        // The mapping itself, not the timer state, is passed on, so the owner can tell which
        // mapping expired.
        this._timeoutCallback.invoke(this);
      }
      
      return ;
    }
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual valmebex.mitavik.TransportAddress[] getExternalAddresses()
    {
      lock (this.__externalAddressesLock)
      {
        // Returns a copy taken under the lock, so callers can iterate without holding the lock and
        // without seeing later changes.
        return (valmebex.mitavik.TransportAddress[]) (object[]) __externalAddresses.toArray(new valmebex.mitavik.TransportAddress[0]);
      }
    }
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal virtual bool keepAlive()
    {
      // Restarts the expiry countdown. When stop() on the current timer returns false, the mapping
      // is reported as not kept alive and no replacement timer is made, which makes tryReuse
      // refuse it.
      if (this._timeout > 0)
      {
        if (this._timer.stop())
        {
          // A new TimeoutTimer is built instead of restarting the stopped one; its callback ends
          // in the same timerCallback as the initial timer.
          this._timer = new valmebex.mitavik.TimeoutTimer(new valmebex.mitavik.VirtualNatMapping.KeepAliveTimeoutCallback(this), null);
          try
          {
            this._timer.start(this._timeout);
          }
          catch (java.lang.Exception e)
          {
            valmebex.mitavik.Log.error("Could not start virtual NAT mapping keep-alive timer.", e);
          }
          
          // Returns true even when start threw above, since the old timer was already stopped.
          return true;
        }
        else
        {
          return false;
        }
        
      }
      else
      {
        return true;
      }
      
    }
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal virtual bool removeExternalPermission(valmebex.mitavik.TransportAddress externalAddress, valmebex.mitavik.VirtualNatMode natMode)
    {
      // Only the first matching entry is removed, so duplicates from repeated adds remain. In
      // FullCone mode nothing is stored and the method always returns false.
      if (!valmebex.mitavik.Global.equals(natMode, valmebex.mitavik.VirtualNatMode.FullCone))
      {
        lock (this.__externalAddressesLock)
        {
          int i = 0;
          while (i < valmebex.mitavik.ArrayListExtensions.getCount(this.__externalAddresses))
          {
            valmebex.mitavik.TransportAddress existingExternalAddress = (valmebex.mitavik.TransportAddress) valmebex.mitavik.ArrayListExtensions.getItem(this.__externalAddresses).get(i);
            if (valmebex.mitavik.Global.equals(natMode, valmebex.mitavik.VirtualNatMode.AddressRestrictedCone))
            {
              if (valmebex.mitavik.Global.equals(existingExternalAddress.getIPAddress(), externalAddress.getIPAddress()))
              {
                valmebex.mitavik.ArrayListExtensions.removeAt(this.__externalAddresses, i);
                return true;
              }
              
            }
            else
            {
              if (valmebex.mitavik.Global.equals(existingExternalAddress.getIPAddress(), externalAddress.getIPAddress()) && existingExternalAddress.getPort() == externalAddress.getPort())
              {
                valmebex.mitavik.ArrayListExtensions.removeAt(this.__externalAddresses, i);
                return true;
              }
              
            }
            
            i++;
          }
        }
      }
      
      return false;
    }
    
    public virtual void setIsForwarding(bool value)
    {
      this._isForwarding = value;
      return ;
    }
    
    public override string toString()
    {
      // Produces the internal address, an arrow and the port; the external addresses are appended
      // in parentheses, comma-separated, only when the list is non-empty.
      string result = valmebex.StringExtensions.format("{0} -> {1}", this.getInternalAddress().toString(), (object) valmebex.mitavik.IntegerExtensions.toString(java.lang.Integer.valueOf(this.getPort())));
      java.util.ArrayList stringAddresses = new java.util.ArrayList();
      foreach (valmebex.mitavik.TransportAddress a in this.getExternalAddresses())
      {
        stringAddresses.add(a.toString());
      }
      
      if (valmebex.mitavik.ArrayListExtensions.getCount(stringAddresses) > 0)
      {
        result = valmebex.StringExtensions.format("{0} ({1})", result, (object) valmebex.StringExtensions.join(", ", (string[]) (object[]) stringAddresses.toArray(new string[0])));
      }
      
      return result;
    }
    
    /// <summary>
    /// Adapter letting TimeoutTimer reach the private timerCallback; it is used for timers created
    /// by keepAlive and behaves the same as InitialTimeoutCallback.
    /// </summary>
    internal class KeepAliveTimeoutCallback : java.lang.Object, valmebex.mitavik.IActionDelegate1, valmebex.mitavik.IAction1
    {
      private valmebex.mitavik.VirtualNatMapping _mapping;
      
      internal KeepAliveTimeoutCallback(valmebex.mitavik.VirtualNatMapping mapping) : 
              base()
      {
        this._mapping = mapping;
      }
      
      public virtual string getId()
      {
        return "fm.mitavik.VirtualNatMapping.timerCallback";
      }
      
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public virtual void invoke(object state)
      {
        this._mapping.timerCallback(state);
        return ;
      }
    }
    
    /// <summary>
    /// Adapter used only for the timer started in the constructor; it forwards to the same
    /// timerCallback as KeepAliveTimeoutCallback.
    /// </summary>
    internal class InitialTimeoutCallback : java.lang.Object, valmebex.mitavik.IActionDelegate1, valmebex.mitavik.IAction1
    {
      private valmebex.mitavik.VirtualNatMapping _mapping;
      
      internal InitialTimeoutCallback(valmebex.mitavik.VirtualNatMapping mapping) : 
              base()
      {
        this._mapping = mapping;
      }
      
      public virtual string getId()
      {
        return "fm.mitavik.VirtualNatMapping.timerCallback";
      }
      
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public virtual void invoke(object state)
      {
        this._mapping.timerCallback(state);
        return ;
      }
    }
  }
}
#pragma warning restore 109
