/*
 * Pairs an app's PackageMetaData with a flag saying whether it is running now. The flag is a boxed
 * Boolean, so it can be null after the parameterless constructor or a setRunningNow(null) call.
 * The two-argument constructor boxes its bool argument, so objects built that way always return a
 * non-null flag.
 */
namespace com.evsazo.entities
{
    using global::System.Collections;
    using global::System.Collections.Generic;
    using global::System.Runtime.CompilerServices;
    using global::IKVM.Attributes;
    using global::java.lang;

    public class InstalledAppDataItem : Object
    {
        internal PackageMetaData packageMetaData;
        /// <summary>
        /// Boxed Boolean with three states: true, false, or null when never set.
        /// </summary>
        internal Boolean runningNow;

        [LineNumberTable(10)]
        public virtual PackageMetaData getPackageMetaData()
        {
            return packageMetaData;
        }

        [LineNumberTable(new byte[] { 159, 139, 130, 104 })]
        public virtual void setPackageMetaData(PackageMetaData packageMetaData)
        {
            this.packageMetaData = packageMetaData;
        }

        [LineNumberTable(18)]
        public virtual Boolean getRunningNow()
        {
            return runningNow;
        }

        [LineNumberTable(new byte[] { 159, 137, 130, 104 })]
        public virtual void setRunningNow(Boolean runningNow)
        {
            this.runningNow = runningNow;
        }

        [LineNumberTable(new byte[] { 159, 136, 98, 137 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public InstalledAppDataItem()
        {
        }

        [LineNumberTable(new byte[] { 159, 135, 129, 67, 105, 109, 104 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public InstalledAppDataItem(bool running, PackageMetaData createAppMetaData)
            : this()
        {
            // Boxes the primitive bool with Boolean.valueOf, so the stored value is never null on
            // this path.
            this.runningNow = Boolean.valueOf(running);
            this.packageMetaData = createAppMetaData;
        }
    }
}
