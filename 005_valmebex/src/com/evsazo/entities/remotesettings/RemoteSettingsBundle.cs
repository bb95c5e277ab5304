/*
 * Groups remote settings items with descriptive data (name, description, domain, owner, type,
 * colour, icon), access flags, extra key-value data, an account list and a creation date as a
 * persisted record. Accessors read or write single fields and hand out the stored collection
 * references, so callers share them with the bundle. Only the item list is created by the
 * constructor; the other collections start null.
 */
using System.Runtime.CompilerServices;
using java.lang;
using java.util;
using org.springframework.data.annotation;

namespace com.evsazo.entities.remotesettings
{
	public class RemoteSettingsBundle
	{
		/// <summary>
		/// Spring Data's Id annotation marks this field as the record identifier. Nothing here sets
		/// it except setSettingsBundleId.
		/// </summary>
		[Id]
		internal string settingsBundleId;


		internal string settingsBundleName;


		internal string description;


		internal string domain;


		internal string owner;


		internal string settingsType;


		internal string color;


		internal string fontIcon;


		/// <summary>
		/// Both flags default to false. privateRepoItem is read through isPrivateRepoItem, and
		/// isReadOnly through getIsReadOnly and setReadOnly, names that differ from the fields.
		/// </summary>
		internal bool privateRepoItem;


		internal bool isReadOnly;


		
		/// <summary>
		/// Raw HashMap with no key or value types, so entries of any kind can be stored.
		/// </summary>
		internal HashMap moreData;


		
		internal ArrayList accountList;


		
		internal ArrayList remoteSettingsItems;


		internal Date creationDate;


		public virtual string getSettingsBundleName()
		{
			return settingsBundleName;
		}


		public virtual ArrayList getRemoteSettingsItems()
		{
			return remoteSettingsItems;
		}


		public virtual ArrayList getAccountList()
		{
			return accountList;
		}


		public virtual void setAccountList(ArrayList accountList)
		{
			this.accountList = accountList;
		}


		public virtual HashMap getMoreData()
		{
			return moreData;
		}


		public virtual void setMoreData(HashMap moreData)
		{
			this.moreData = moreData;
		}


		public virtual bool isPrivateRepoItem()
		{
			return privateRepoItem;
		}


		public virtual void setPrivateRepoItem(bool privateRepoItem)
		{
			this.privateRepoItem = privateRepoItem;
		}


		public virtual bool getIsReadOnly()
		{
			return isReadOnly;
		}


		public virtual void setReadOnly(bool readOnly)
		{
			isReadOnly = readOnly;
		}


		public virtual Date getCreationDate()
		{
			return creationDate;
		}


		public virtual void setCreationDate(Date creationDate)
		{
			this.creationDate = creationDate;
		}


		public virtual string getColor()
		{
			return color;
		}


		public virtual void setColor(string color)
		{
			this.color = color;
		}


		public virtual string getFontIcon()
		{
			return fontIcon;
		}


		public virtual void setFontIcon(string fontIcon)
		{
			this.fontIcon = fontIcon;
		}

		/// <summary>
		/// Starts the bundle with an empty item list, so getRemoteSettingsItems returns a list
		/// rather than null until setRemoteSettingsItems replaces it, possibly with null.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public RemoteSettingsBundle()
		{
			remoteSettingsItems = new ArrayList();
		}

		public virtual string getSettingsBundleId()
		{
			return settingsBundleId;
		}


		public virtual void setSettingsBundleId(string settingsBundleId)
		{
			this.settingsBundleId = settingsBundleId;
		}


		public virtual void setSettingsBundleName(string settingsBundleName)
		{
			this.settingsBundleName = settingsBundleName;
		}


		public virtual string getDescription()
		{
			return description;
		}


		public virtual void setDescription(string description)
		{
			this.description = description;
		}


		public virtual string getDomain()
		{
			return domain;
		}


		public virtual void setDomain(string domain)
		{
			this.domain = domain;
		}


		public virtual string getOwner()
		{
			return owner;
		}


		public virtual void setOwner(string owner)
		{
			this.owner = owner;
		}


		public virtual string getSettingsType()
		{
			return settingsType;
		}


		public virtual void setSettingsType(string settingsType)
		{
			this.settingsType = settingsType;
		}


		public virtual void setRemoteSettingsItems(ArrayList remoteSettingsItems)
		{
			this.remoteSettingsItems = remoteSettingsItems;
		}
	}
}
