// Stand-in for the Windows Update Agent COM library (WUApiLib.UpdateType).
namespace WUApiLib
{
    public enum UpdateType
    {
        utSoftware = 1,
        utDriver = 2
    }
}
