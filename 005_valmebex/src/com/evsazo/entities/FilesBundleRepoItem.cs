/*
 * Extends RepositoryItemBase with the description of a bundle of files: a bundle id, a destination
 * path, an ArrayList of file name strings, a bundle URL and a string-keyed property map. Every
 * setter stores the reference it is given, and every getter returns the stored reference.
 * Collections handed out are therefore shared with this object, not copied. All five fields are
 * null after the parameterless constructor.
 */
namespace com.evsazo.entities
{
    using global::System;
    using global::System.Collections;
    using global::System.Collections.Generic;
    using global::System.Runtime.CompilerServices;
    using global::IKVM.Attributes;
    using global::java.util;

    public class FilesBundleRepoItem : RepositoryItemBase
    {
        /// <summary>
        /// Identifier of the bundle, kept apart from any identity the base class holds.
        /// </summary>
        internal string filesBundleId;
        /// <summary>
        /// Destination path string, stored as given without normalization.
        /// </summary>
        internal string destPath;
        [Signature("Ljava/util/ArrayList<Ljava/lang/String;>;")]
        internal global::java.util.ArrayList files;
        /// <summary>
        /// URL string, stored as given without validation.
        /// </summary>
        internal string bundleUrl;
        [Signature("Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/Object;>;")]
        internal global::java.util.HashMap properties;

        [Signature("()Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/Object;>;")]
        [LineNumberTable(19)]
        public virtual global::java.util.HashMap getProperties()
        {
            // Returns the live map, so entries a caller adds or removes change this item.
            return properties;
        }

        [Signature("(Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/Object;>;)V")]
        [LineNumberTable(new byte[] { 159, 137, 162, 104 })]
        public virtual void setProperties(global::java.util.HashMap properties)
        {
            this.properties = properties;
        }

        [LineNumberTable(27)]
        public virtual string getBundleUrl()
        {
            return bundleUrl;
        }

        [LineNumberTable(new byte[] { 159, 135, 162, 104 })]
        public virtual void setBundleUrl(string bundleUrl)
        {
            this.bundleUrl = bundleUrl;
        }

        [Signature("()Ljava/util/ArrayList<Ljava/lang/String;>;")]
        [LineNumberTable(35)]
        public virtual global::java.util.ArrayList getFiles()
        {
            // Returns the live file list, not a copy.
            return files;
        }

        [Signature("(Ljava/util/ArrayList<Ljava/lang/String;>;)V")]
        [LineNumberTable(new byte[] { 159, 133, 162, 104 })]
        public virtual void setFiles(global::java.util.ArrayList files)
        {
            this.files = files;
        }

        [LineNumberTable(43)]
        public virtual string getFilesBundleId()
        {
            return this.filesBundleId;
        }

        [LineNumberTable(new byte[] { 159, 131, 162, 104 })]
        public virtual void setFilesBundleId(string filesBundleId)
        {
            this.filesBundleId = filesBundleId;
        }

        [LineNumberTable(51)]
        public virtual string getDestPath()
        {
            return destPath;
        }

        [LineNumberTable(new byte[] { 159, 129, 162, 104 })]
        public virtual void setDestPath(string destPath)
        {
            this.destPath = destPath;
        }

        [LineNumberTable(new byte[] { 159, 128, 130, 105 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public FilesBundleRepoItem()
        {
        }
    }
}
