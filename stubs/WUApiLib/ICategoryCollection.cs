// Stand-in for the Windows Update Agent COM library (WUApiLib.ICategoryCollection).
using System.Collections;

namespace WUApiLib
{
    public interface ICategoryCollection : IEnumerable
    {
        int Count { get; }
        ICategory this[int index] { get; }
    }
}
