/*
 * Scans installed applications from the registry and the Start menu, converts each into the shared
 * PackageMetaData entity, and records the scan through DBInnstalledApps. It then compares the scan
 * with the rows that are present and already reported. The full scan, with the hardware id, is
 * returned only when forced or when the two differ; otherwise the result is null. A static lock
 * serializes scans, and the latest scan list is kept in a static field.
 */
using windows_kiosk.Apps;
using log4net;
using System.Collections.Generic;

namespace Evsazo.Agent.BL.Apps
{
    public class EvsazoAppsManager
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(EvsazoAppsManager));

        /// <summary>
        /// Replaced on every scan.
        /// </summary>
        private static List<com.evsazo.entities.PackageMetaData> packagesMetaDatas;
        private static readonly object GetInstalledAppsDataLock = new object();

        public EvsazoAppsManager()
        {
        }

        public static com.evsazo.entities.InstalledAppsData GetInstalledAppsData(bool fullData, bool force)
        {
            // Waits up to five minutes for a running scan to finish. On timeout the caller gets a
            // TimeoutException and no scan runs.
            if (!System.Threading.Monitor.TryEnter(GetInstalledAppsDataLock, System.TimeSpan.FromMinutes(5)))
            {
                throw new System.TimeoutException();
            }

            try
            {
                return _GetInstalledAppsData(fullData, force);
            }
            finally
            {
                System.Threading.Monitor.Exit(GetInstalledAppsDataLock);
            }
        }

        /// <summary>
        /// Takes no lock itself; GetInstalledAppsData is the entry point that serializes calls.
        /// </summary>
        public static com.evsazo.entities.InstalledAppsData _GetInstalledAppsData(bool fullData, bool force)
        {
            // A null registry result throws inside the converter's foreach, so nothing is written
            // to the table.
            packagesMetaDatas = CDotNetPackageMetaDataListToAndroidPackageMetaDataList(InstalledAppsManager.GetInstalledAppsFromReg(fullData));
            var appsFromStartMenu = InstalledAppsManager.GetInstalledAppsStartMenu();
            if (appsFromStartMenu != null)
            {
                packagesMetaDatas.AddRange(CDotNetPackageMetaDataListToAndroidPackageMetaDataList(appsFromStartMenu));
            }
            // The table is updated before the comparison, so the sent list read next holds only
            // packages that are present now and already reported.
            DBInnstalledApps.Instance.UpdateInstalledAppsList(packagesMetaDatas);

            bool dbListChanged = false;
            if (!force)
            {
                List<com.evsazo.entities.PackageMetaData> sentPackagesMetaDatas = DBInnstalledApps.Instance.GetInstalledAndSentAppsList();
                // Differing counts mean a change: with 10 scanned packages of which one is new,
                // only 9 rows are present and sent. Duplicate ids from the two sources also make
                // the counts differ, since the table holds one row per id.
                if (packagesMetaDatas != null && sentPackagesMetaDatas.Count != packagesMetaDatas.Count)
                {
                    dbListChanged = true;
                }
                else if (packagesMetaDatas != null)
                    foreach (com.evsazo.entities.PackageMetaData packageMetaData in packagesMetaDatas)
                    {
                        // Equal counts still require each scanned package to be found in the sent
                        // list; Contains uses the entity's Equals.
                        if (!sentPackagesMetaDatas.Contains(packageMetaData))
                        {
                            dbListChanged = true;
                            break;
                        }
                    }
            }

            if (force || dbListChanged)
            {
                com.evsazo.entities.InstalledAppsData iad = new com.evsazo.entities.InstalledAppsData();
                java.util.List list = GetInstalledAppDataItemsFromPackageMetaDataList(packagesMetaDatas);
                iad.setInstalledAppDataItems(list);
                // Added only to data that is returned; a null result means there is nothing to
                // send.
                iad.setHardwareID(ConfigManagerWindows.Instance.getID());
                return iad;
            }

            return null;
        }

        private static java.util.List GetInstalledAppDataItemsFromPackageMetaDataList(List<com.evsazo.entities.PackageMetaData> packagesMetaData)
        {
            var list = new java.util.ArrayList();
            foreach (var packageMetaData in packagesMetaData)
            {
                list.add(new com.evsazo.entities.InstalledAppDataItem(false, packageMetaData));
            }

            return list;
        }

        //dotnet to android
        public static List<com.evsazo.entities.PackageMetaData> CDotNetPackageMetaDataListToAndroidPackageMetaDataList(List<windows_kiosk.Apps.InstalledAppMetaData> installedAppMetaDatas)
        {
            List<com.evsazo.entities.PackageMetaData> rPackageMetaDatas = new List<com.evsazo.entities.PackageMetaData>();
            // A null input list throws NullReferenceException here.
            foreach (InstalledAppMetaData packageMetaData in installedAppMetaDatas)
            {
                rPackageMetaDatas.Add(CDotNetPackageMetaDataToAndroidPackageMetaData(packageMetaData));
            }

            return rPackageMetaDatas;
        }

        public static com.evsazo.entities.PackageMetaData CDotNetPackageMetaDataToAndroidPackageMetaData(InstalledAppMetaData packageMetaData)
        {
            com.evsazo.entities.PackageMetaData r = new com.evsazo.entities.PackageMetaData();
            r.setOs(packageMetaData.Os);
            r.setCompanyName(packageMetaData.CompanyName);
            r.setExecPath(packageMetaData.ExecPath);
            r.setIconHash(packageMetaData.IconHash);
            r.setPackageID(packageMetaData.PackageId);
            r.setPackageLabel(packageMetaData.PackageLabel);
            r.setPackageName(packageMetaData.PackageName);
            // The version number is boxed into a Java Integer for the entity.
            r.setPackageVersion(new java.lang.Integer(packageMetaData.PackageVersion));
            r.setPackageVersionName(packageMetaData.PackageVersionName);
            r.setPackageVersionString(packageMetaData.PackageVersionString);
            r.setType(packageMetaData.Type);
            return r;
        }
    }
}
