namespace windows_kiosk.Apps
{
    /// <summary>
    /// One installed program as the registry or the Start menu shows it.
    /// </summary>
    public class InstalledAppMetaData
    {
        public string Os { get; set; }
        public string CompanyName { get; set; }
        public string ExecPath { get; set; }
        public string IconHash { get; set; }
        public string PackageId { get; set; }
        public string PackageLabel { get; set; }
        public string PackageName { get; set; }
        public int PackageVersion { get; set; }
        public string PackageVersionName { get; set; }
        public string PackageVersionString { get; set; }
        public string Type { get; set; }
    }
}
