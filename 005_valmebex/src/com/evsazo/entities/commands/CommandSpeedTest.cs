/*
 * Holds the settings for a network speed test: separate download and upload addresses, and three
 * flags saying whether to run the download, upload and ping parts. It only stores and returns
 * these values through plain accessors. It has a fixed permission, offers no mock instance and
 * does not override createDesc here.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using evsazo.security;

namespace com.evsazo.entities.commands
{
	[Serializable]
	public class CommandSpeedTest : CommandData
	{
		/// <summary>
		/// Both addresses stay null until their setters are called. Nothing here checks their form
		/// or ties them to the flags.
		/// </summary>
		internal string downloadUrl;

		internal string uploadUrl;

		/// <summary>
		/// The three flags start false, so a fresh instance selects no test until a setter turns
		/// one on.
		/// </summary>
		internal bool downloadTest;

		internal bool uploadTest;

		internal bool pingTest;

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159,
			139,
			162,
			105
		})]
		public CommandSpeedTest()
		{
		}

		[LineNumberTable(20)]
		public override CommandData genMockData()
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(25)]
		public override ACLConsts.PermissionsAC1 getPermission()
		{
			return ACLConsts.PermissionsAC1.ovr;
		}

		[LineNumberTable(29)]
		public virtual string getDownloadUrl()
		{
			return this.downloadUrl;
		}

		[LineNumberTable(new byte[]
		{
			159,
			134,
			98,
			104
		})]
		public virtual void setDownloadUrl(string downloadUrl)
		{
			this.downloadUrl = downloadUrl;
		}

		[LineNumberTable(37)]
		public virtual string getUploadUrl()
		{
			return this.uploadUrl;
		}

		[LineNumberTable(new byte[]
		{
			159,
			132,
			98,
			104
		})]
		public virtual void setUploadUrl(string uploadUrl)
		{
			this.uploadUrl = uploadUrl;
		}

		[LineNumberTable(45)]
		public virtual bool isDownloadTest()
		{
			return this.downloadTest;
		}

		[LineNumberTable(new byte[]
		{
			159,
			130,
			97,
			67,
			104
		})]
		public virtual void setDownloadTest(bool downloadTest)
		{
			this.downloadTest = downloadTest;
		}

		[LineNumberTable(52)]
		public virtual bool isPingTest()
		{
			return this.pingTest;
		}

		[LineNumberTable(new byte[]
		{
			159,
			129,
			129,
			67
		})]
		public virtual void setPingTest(bool pingTest)
		{
			this.pingTest = pingTest;
		}

		[LineNumberTable(57)]
		public virtual bool isUploadTest()
		{
			return this.uploadTest;
		}

		[LineNumberTable(new byte[]
		{
			159,
			127,
			65,
			67,
			104
		})]
		public virtual void setUploadTest(bool uploadTest)
		{
			this.uploadTest = uploadTest;
		}
	}
}
