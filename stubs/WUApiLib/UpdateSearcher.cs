// Stand-in for the Windows Update Agent COM library (WUApiLib.UpdateSearcher): evaluates the search criteria
// (terms "Name=Value" joined by AND; IsInstalled, IsHidden, Type, RebootRequired) over the update catalog.
using System;
using System.Collections.Generic;
using System.Linq;

namespace WUApiLib
{
    public class UpdateSearcher : IUpdateSearcher
    {
        private readonly IEnumerable<IUpdate> catalog;

        public UpdateSearcher(IEnumerable<IUpdate> catalog)
        {
            this.catalog = catalog;
        }

        public bool Online { get; set; } = true;

        public ISearchResult Search(string criteria)
        {
            var terms = new List<KeyValuePair<string, string>>();
            if (!string.IsNullOrWhiteSpace(criteria))
            {
                foreach (string term in System.Text.RegularExpressions.Regex.Split(criteria, @"\s+AND\s+", System.Text.RegularExpressions.RegexOptions.IgnoreCase))
                {
                    string[] parts = term.Split('=');
                    if (parts.Length != 2)
                        throw new ArgumentException("Unsupported search criteria: " + term, nameof(criteria));
                    terms.Add(new KeyValuePair<string, string>(parts[0].Trim(), parts[1].Trim().Trim('\'')));
                }
            }

            var found = new UpdateCollection();
            foreach (IUpdate update in catalog.ToList())
            {
                if (terms.All(t => Matches(update, t.Key, t.Value)))
                    found.Add(update);
            }
            return new SearchResult(found);
        }

        private static bool Matches(IUpdate update, string name, string value)
        {
            switch (name.ToLowerInvariant())
            {
                case "isinstalled": return update.IsInstalled == (value == "1");
                case "ishidden": return update.IsHidden == (value == "1");
                case "rebootrequired": return update.RebootRequired == (value == "1");
                case "type": return string.Equals(update.Type == UpdateType.utDriver ? "Driver" : "Software", value, StringComparison.OrdinalIgnoreCase);
                default: throw new ArgumentException("Unsupported search criterion: " + name);
            }
        }
    }
}
