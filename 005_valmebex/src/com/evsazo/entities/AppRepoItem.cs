/*
 * Repository item that adds one file-metadata reference to what RepositoryItemBase holds, read and
 * replaced through a plain getter and setter.
 */
using IKVM.Attributes;
using java.lang;
using java.util;

namespace com.evsazo.entities
{
    public class AppRepoItem : RepositoryItemBase
    {
        internal RepositoryFileMetaData repositoryFileMetaData;

        [LineNumberTable(new byte[] {159, 141, 130, 105})]
        public AppRepoItem()
          : base()
        {
        }

        [LineNumberTable((ushort) 10)]
        public virtual RepositoryFileMetaData getRepositoryFileMetaData()
        {
            return this.repositoryFileMetaData;
        }

        [LineNumberTable(new byte[] {159, 139, 130, 104})]
        public virtual void setRepositoryFileMetaData(RepositoryFileMetaData repositoryFileMetaData)
        {
            // Keeps the given object itself, null included, with no copy or check.
            this.repositoryFileMetaData = repositoryFileMetaData;
        }
    }
}
