/*
 * Carries printer fields as plain strings plus one nullable Boolean, setDefault. Each has a
 * virtual getter and setter that store the value as given. Port and ip stay strings with no
 * parsing or format checks, and fileUrlPath is only kept here, never fetched.
 */
using com.evsazo.entities.remotesettings;
using java.io;
using java.lang;
using java.util;

#pragma warning disable 1591

namespace com.evsazo.entities.remotesettings
{
	public class RemoteSettingsItemPrinter : RemoteSettingsItem
	{
		public RemoteSettingsItemPrinter()
		{
		}

		public virtual string getPort()
		{
			return port;
		}

		public virtual void setPort(string port)
		{
			this.port = port;
		}

		public virtual string getFileUrlPath()
		{
			return fileUrlPath;
		}

		public virtual void setFileUrlPath(string fileUrlPath)
		{
			this.fileUrlPath = fileUrlPath;
		}

		public virtual string getModel()
		{
			return model;
		}

		public virtual void setModel(string model)
		{
			this.model = model;
		}

		public virtual string getName()
		{
			return name;
		}

		public virtual void setName(string name)
		{
			this.name = name;
		}

		public virtual string getIp()
		{
			return ip;
		}

		public virtual void setIp(string ip)
		{
			this.ip = ip;
		}

		/// <summary>
		/// Null, true and false are distinct states, and null holds until a setter is called.
		/// </summary>
		public virtual Boolean getSetDefault()
		{
			return setDefault;
		}

		public virtual void setSetDefault(Boolean setDefault)
		{
			this.setDefault = setDefault;
		}

		public virtual string getInfFlieName()
		{
			return infFlieName;
		}

		public virtual void setiInfFlieName(string infFlieName)
		{
			this.infFlieName = infFlieName;
		}

		/// <summary>
		/// The fields are internal, so code in the same assembly can change them without going
		/// through the accessors.
		/// </summary>
		internal string port;
		
		internal string fileUrlPath;

		internal string infFlieName;

		internal string model;

		internal string name;

		internal string ip;

		internal Boolean setDefault;
	}
}
