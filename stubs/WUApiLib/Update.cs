// Stand-in for the Windows Update Agent COM library: one update of the catalog.
namespace WUApiLib
{
    public class Update : IUpdate
    {
        public string Title { get; set; }
        public UpdateType Type { get; set; } = UpdateType.utSoftware;
        public string MsrcSeverity { get; set; }
        public StringCollection KBArticleIDs { get; } = new StringCollection();
        public CategoryCollection Categories { get; } = new CategoryCollection();
        ICategoryCollection IUpdate.Categories => Categories;
        public bool IsInstalled { get; set; }
        public bool IsHidden { get; set; }
        public bool RebootRequired { get; set; }
    }
}
