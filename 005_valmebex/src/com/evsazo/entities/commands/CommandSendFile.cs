/*
 * A command that carries one repository file's metadata. Its description names the file, and its
 * requirements depend on that metadata: a file marked as split is limited to Android and to a
 * minimum agent version, while any other file may go to Android, Windows or iOS.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Security;
using ikvm.@internal;
using ikvm.lang;
using ikvm.runtime;
namespace com.evsazo.entities.commands
{
	using RepositoryFileMetaData = com.evsazo.entities.RepositoryFileMetaData;
	using PermissionsAC1 = global::evsazo.security.ACLConsts.PermissionsAC1;
	using StringUtils = org.apache.commons.lang3.StringUtils;
	
	[Serializable]
	public class CommandSendFile : CommandData
	{
		private const long serialVersionUID = 1L;

		internal RepositoryFileMetaData repositoryFileMetaData;

		public CommandSendFile()
		{
		}

		public virtual void  setRepositoryFileMetaData(RepositoryFileMetaData repositoryFileMetaData)
		{
			this.repositoryFileMetaData = repositoryFileMetaData;
		}

		public virtual RepositoryFileMetaData getRepositoryFileMetaData()
		{
			return repositoryFileMetaData;
		}

		public override CommandData genMockData()
		{
			// Builds a fixed sample file entry so the mock has something to describe.
			RepositoryFileMetaData repositoryFileMetaData = new RepositoryFileMetaData("mockId", "demo.apk", "aFile", "admin", "mockorg", java.lang.Boolean.valueOf(true), "mock desk", "pm install FILE_NAME");
			CommandSendFile cmd = new CommandSendFile();
			cmd.setRepositoryFileMetaData(repositoryFileMetaData);
			return cmd;
		}

		public override string createDesc()
		{
			string description = "Install : ";
			// With metadata named demo.apk this yields "Install : demo.apk"; without it, "Install
			// :  ( File missing )".
			if (repositoryFileMetaData != null)
			{
				description = description + (repositoryFileMetaData.getFileName());
			}
			else
			{
				description = description + (" ( File missing )");
			}
			return description;
		}

		public override PermissionsAC1 getPermission()
		{
			return PermissionsAC1.ovq;
		}

		public override CommandRequirements getCommandRequirements()
		{
			// A new object on every call, so callers can merge into it without touching this
			// command.
			CommandRequirements temp = new CommandRequirements();
			temp.setSupportedOS(new System.String[]{"ANDROID", "WINDOWS", "IOS"});
			
			// Check if file is split apk
			RepositoryFileMetaData repositoryFileMetaData = getRepositoryFileMetaData();
			if (repositoryFileMetaData != null && repositoryFileMetaData.getProperties() != null)
			{
				// Narrows only when the properties contain "split" mapped to true; a missing key
				// or false leaves the three-system list and minVersion 0.
				if (repositoryFileMetaData.getProperties().containsKey("split") && ((java.lang.Boolean) repositoryFileMetaData.getProperties().get("split")).booleanValue())
				{
					// split is only supported on Andorid
					temp.setSupportedOS(new System.String[]{"ANDROID"});
					
					// files assume min version of agent that supports slipt
					temp.setMinVersion(100100242);
				}
			}
			return temp;
		}
	}
}
