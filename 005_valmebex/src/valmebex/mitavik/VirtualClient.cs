/*
 * Holds one named client's virtual adapters and its connection, all set once in the constructor.
 * Remote candidates it is given are passed to that connection.
 */
using System;

namespace valmebex.mitavik
{
	internal partial class VirtualClient : java.lang.Object
	{

		private VirtualAdapter[] _adapters;

		private Connection _connection;

		private string _name;

		public virtual Connection getConnection()
		{
			return this._connection;
		}

		private void setName(string value)
		{
			this._name = value;
		}

		private void setAdapters(VirtualAdapter[] value)
		{
			this._adapters = value;
		}

		private void setConnection(Connection value)
		{
			this._connection = value;
		}

		public virtual VirtualAdapter[] getAdapters()
		{
			return this._adapters;
		}

		public virtual string getName()
		{
			return this._name;
		}

		public virtual void send(string text)
		{
		}

		public virtual void sessionServerNotify(VirtualSessionServerEventType eventType, string peerClientName)
		{
		}

		/// <summary>
		/// Does nothing when there is no connection. Otherwise the candidate goes straight to
		/// addRemoteCandidate.
		/// </summary>
		public virtual void setCandidate(Candidate candidate, string peerClientName)
		{
			if (this.getConnection() != null)
			{
				this.getConnection().addRemoteCandidate(candidate);
			}
		}

		public VirtualClient(VirtualSessionServer sessionServer, string clientName, VirtualAdapter[] adapters, Connection connection)
		{
			this.setName(clientName);
			this.setAdapters(adapters);
			this.setConnection(connection);
		}

	}
}
