// Stand-in for the Windows Update Agent COM library (WUApiLib.IUpdate).
namespace WUApiLib
{
    public interface IUpdate
    {
        string Title { get; }
        UpdateType Type { get; }
        string MsrcSeverity { get; }
        StringCollection KBArticleIDs { get; }
        ICategoryCollection Categories { get; }
        bool IsInstalled { get; }
        bool IsHidden { get; }
        bool RebootRequired { get; }
    }
}
