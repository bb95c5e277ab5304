/*
 * Holds descriptive details of one monitor as settable properties; no code here fills, checks or
 * formats them.
 */
namespace valrerel.common.windows.ScreenTools
{
    public class MonitorInfo
    {
        public string Name { get; set; }
        public string Manufacture { get; set; }
        public string UserFriendlyName { get; set; }
        public string Model { get; set; }
        public string Resolution { get; set; }
        public string Serial { get; set; }
        public double SizeInches { get; set; }
    }
}
