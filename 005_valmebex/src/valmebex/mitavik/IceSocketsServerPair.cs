/*
 * Pairs one IceServer with an array of ManagedSocket objects, set once in the constructor and read
 * back through virtual getters.
 */
using System;
using System.Collections.Concurrent;
using valmebex.mitavik;
namespace valmebex.mitavik
{
	internal class IceSocketsServerPair : java.lang.Object
	{
		private IceServer _server;
		private ManagedSocket[] _sockets;
		public virtual IceServer getServer()
		{
			return _server;
		}

		public virtual ManagedSocket[] getSockets()
		{
			// Returns the held array itself, not a copy, so element changes by callers show here.
			return _sockets;
		}

		public IceSocketsServerPair(ManagedSocket[] sockets, IceServer server)
		{
			setSockets(sockets);
			setServer(server);
		}

		private void setSockets(ManagedSocket[] value)
		{
			_sockets = value;
		}

		private void setServer(IceServer value)
		{
			_server = value;
		}
	}
}
