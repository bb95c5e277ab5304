/*
 * Asks for either the files under a path or the log file to be collected, as one kind of
 * CommandData, with urlPut and urlGet strings held alongside. All fields are plain values set
 * through setters. createDesc picks its label according to collectLogFile, getPermission returns a
 * fixed permission constant, and genMockData returns null.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using io.swagger.v3.oas.annotations.media;
using java.lang;
using java.util;
using evsazo.security;

namespace com.evsazo.entities.commands {
	[Serializable]
	public class CommandCollectFiles : CommandData {

		internal string path;

		/// <summary>
		/// Neither URL is read by any member here apart from its getter; both pass through
		/// unchanged.
		/// </summary>
		internal string urlPut;

		internal string urlGet;

		/// <summary>
		/// Starts false, so a new instance describes itself as collecting files from path.
		/// </summary>
		internal bool collectLogFile;

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 159, 141, 130, 105 })]
		public CommandCollectFiles() {
		}

		[LineNumberTable(16)]
		public virtual bool isCollectLogFile() {
			return this.collectLogFile;
		}

		[LineNumberTable(new byte[] { 159, 137, 65, 67, 104 })]
		public virtual void setCollectLogFile(bool collectLogFile) {
			this.collectLogFile = collectLogFile;
		}

		[LineNumberTable(24)]
		public virtual string getUrlPut() {
			return this.urlPut;
		}

		[LineNumberTable(new byte[] { 159, 135, 66, 104 })]
		public virtual void setUrlPut(string urlPut) {
			this.urlPut = urlPut;
		}

		[LineNumberTable(32)]
		public virtual string getUrlGet() {
			return this.urlGet;
		}

		[LineNumberTable(new byte[] { 159, 133, 66, 104 })]
		public virtual void setUrlGet(string urlGet) {
			this.urlGet = urlGet;
		}

		[LineNumberTable(40)]
		public virtual string getPath() {
			return this.path;
		}

		[LineNumberTable(new byte[] { 159, 131, 66, 104 })]
		public virtual void setPath(string path) {
			this.path = path;
		}

		[LineNumberTable(50)]
		public override CommandData genMockData() {
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 159, 129, 162, 105, 135 })]
		public override string createDesc() {
			// The log-file flag takes precedence: when collectLogFile is true the label ignores
			// path, and otherwise path "/sdcard/x" gives "Collect files /sdcard/x".
			if (this.collectLogFile) {
				return "Collect log file";
			}
			return new StringBuilder().append("Collect files ").append(this.path).toString();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(63)]
		public override ACLConsts.PermissionsAC1 getPermission() {
			return ACLConsts.PermissionsAC1.ovq;
		}

	}
}
