using java.lang;

namespace com.evsazo.agent.commons.model
{
	/// <summary>
	/// A POST that could not be sent: the server path and the body. It is stored as the op data of
	/// a network pending op and sent again through RestClientBase.sendData.
	/// </summary>
	public class PendingOpMetaDataNetwork : Object
	{
		internal string path;

		internal string data;

		public PendingOpMetaDataNetwork()
		{
		}

		public PendingOpMetaDataNetwork(string path, string data)
		{
			this.path = path;
			this.data = data;
		}

		public virtual string getPath()
		{
			return path;
		}

		public virtual void setPath(string path)
		{
			this.path = path;
		}

		public virtual string getData()
		{
			return data;
		}

		public virtual void setData(string data)
		{
			this.data = data;
		}
	}
}
