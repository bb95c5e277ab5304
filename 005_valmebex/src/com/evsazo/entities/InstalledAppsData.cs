/*
 * Holds a device's installed-app items and a map of account main apps keyed by string, with
 * accessors that store and return the collection references as given. The one piece of logic is
 * missingData, which scans the item list for any entry whose package label is null or empty.
 */
using System;

using IKVM.Attributes;
using IKVM.Runtime;

using j = java;


namespace com.evsazo.entities {

    public class InstalledAppsData : DeviceData {

        /// <summary>
        /// The element type InstalledAppDataItem is stated only by the Signature attribute, and the
        /// raw List accepts any object. missingData casts each element, so an element of another
        /// type throws InvalidCastException there.
        /// </summary>
        [Signature("Ljava/util/List<Lcom/evsazo/entities/InstalledAppDataItem;>;")]
        internal j.util.List installedAppDataItems;

        [Signature("Ljava/util/HashMap<Ljava/lang/String;Lcom/evsazo/entities/PackageMetaData;>;")]
        internal j.util.HashMap accountMainApps;

        public InstalledAppsData() {}

        [Signature("()Ljava/util/HashMap<Ljava/lang/String;Lcom/evsazo/entities/PackageMetaData;>;")]
        public virtual j.util.HashMap getAccountMainApps() => accountMainApps;

        [Signature("(Ljava/util/HashMap<Ljava/lang/String;Lcom/evsazo/entities/PackageMetaData;>;)V")]
        public virtual void setAccountMainApps(j.util.HashMap accountMainApps) {
            this.accountMainApps = accountMainApps;
        }

        [Signature("()Ljava/util/List<Lcom/evsazo/entities/InstalledAppDataItem;>;")]
        public virtual j.util.List getInstalledAppDataItems() => installedAppDataItems;

        [Signature("(Ljava/util/List<Lcom/evsazo/entities/InstalledAppDataItem;>;)V")]
        public virtual void setInstalledAppDataItems(j.util.List installedAppDataItems) {
            this.installedAppDataItems = installedAppDataItems;
        }

        /// <summary>
        /// Returns true at the first item whose packageMetaData.packageLabel is null or empty, and
        /// false otherwise, including for an empty list. For example, labels "Maps" then "" give
        /// true at the second item. The list must be set first, and every item needs a non-null
        /// packageMetaData, or the walk fails on a null dereference.
        /// </summary>
        public virtual bool missingData() {
            j.util.Iterator iterator = installedAppDataItems.iterator();
            while (iterator.hasNext()) {
                InstalledAppDataItem installedAppDataItem = (InstalledAppDataItem) iterator.next();
                object packageLabel = installedAppDataItem.packageMetaData.packageLabel;
                if (org.apache.commons.lang3.StringUtils.isEmpty(j.lang.CharSequence.Cast(packageLabel))) {
                    return true;
                }
            }
            return false;
        }
    }
}
