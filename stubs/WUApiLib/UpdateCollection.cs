// Stand-in for the Windows Update Agent COM library (WUApiLib.UpdateCollection).
using System.Collections;
using System.Collections.Generic;

namespace WUApiLib
{
    public class UpdateCollection : IEnumerable
    {
        private readonly List<IUpdate> items = new List<IUpdate>();

        public int Count => items.Count;
        public IUpdate this[int index] => items[index];
        public int Add(IUpdate update) { items.Add(update); return items.Count - 1; }
        public IEnumerator GetEnumerator() => items.GetEnumerator();
    }
}
