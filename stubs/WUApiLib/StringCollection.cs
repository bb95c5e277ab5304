// Stand-in for the Windows Update Agent COM library (WUApiLib.StringCollection).
using System.Collections;
using System.Collections.Generic;

namespace WUApiLib
{
    public class StringCollection : IEnumerable
    {
        private readonly List<string> items = new List<string>();

        public int Count => items.Count;
        public string this[int index] => items[index];
        public int Add(string value) { items.Add(value); return items.Count - 1; }
        public IEnumerator GetEnumerator() => items.GetEnumerator();
    }
}
