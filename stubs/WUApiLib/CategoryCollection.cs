// Stand-in for the Windows Update Agent COM library: the categories of one update.
using System.Collections;
using System.Collections.Generic;

namespace WUApiLib
{
    public class CategoryCollection : ICategoryCollection
    {
        private readonly List<ICategory> items = new List<ICategory>();

        public int Count => items.Count;
        public ICategory this[int index] => items[index];
        public void Add(ICategory category) => items.Add(category);
        public IEnumerator GetEnumerator() => items.GetEnumerator();
    }
}
