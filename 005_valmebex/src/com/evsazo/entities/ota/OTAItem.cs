/*
 * Describes one downloadable update file, adding to OTAItemBase's version and property map. It
 * records the fetch URL, a hash with its hash type, the file size and name, and several string
 * filters: preceding minimum and maximum, models, a version pattern and a version property path.
 * All of these are plain values with getters and setters. No parsing, matching or downloading
 * happens here.
 */
using IKVM.Attributes;
using IKVM.Runtime;

using j = java;

namespace com.evsazo.entities.ota {
    public class OTAItem : OTAItemBase {

        internal string url;

        internal string hash;

        internal string hashType;

        /// <summary>
        /// Boxed Integer, so the size may be null. As a 32-bit signed value it holds at most
        /// 2,147,483,647 bytes.
        /// </summary>
        internal j.lang.Integer fileSize;

        internal string fileName;

        /// <summary>
        /// precedingMin and precedingMax are kept as strings, not numbers, and this class never
        /// compares them.
        /// </summary>
        internal string precedingMin;

        internal string precedingMax;

        internal string models;

        internal string versionPattern;

        internal string verPropPath;

        public virtual string getVerPropPath() => verPropPath;

        public virtual void setVerPropPath(string verPropPath) {
            this.verPropPath = verPropPath;
        }

        public virtual string getVersionPattern() => versionPattern;

        public virtual void setVersionPattern(string versionPattern) {
            this.versionPattern = versionPattern;
        }

        public virtual string getModels() => models;

        public virtual void setModels(string models) {
            this.models = models;
        }

        public virtual string getPrecedingMin() => precedingMin;

        public virtual void setPrecedingMin(string precedingMin) {
            this.precedingMin = precedingMin;
        }

        public virtual string getPrecedingMax() => precedingMax;

        public virtual void setPrecedingMax(string precedingMax) {
            this.precedingMax = precedingMax;
        }

        public virtual string getFileName() => fileName;

        public virtual void setFileName(string fileName) {
            this.fileName = fileName;
        }

        public virtual j.lang.Integer getFileSize() => fileSize;

        public virtual void setFileSize(j.lang.Integer fileSize) {
            this.fileSize = fileSize;
        }

        public virtual string getHashType() => hashType;

        public virtual void setHashType(string hashType) {
            this.hashType = hashType;
        }

        public virtual string getHash() => hash;

        public virtual void setHash(string hash) {
            this.hash = hash;
        }

        public virtual string getUrl() => url;

        public virtual void setUrl(string url) {
            this.url = url;
        }

        /// <summary>
        /// Leaves every field null, including fileSize.
        /// </summary>
        public OTAItem() {}
    }
}
