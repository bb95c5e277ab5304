/*
 * Lists the updates that the Windows Update Agent finds online and that are neither installed nor
 * hidden, as java.util.HashMap records. WindowsUpdatesOnlineCheck runs the search and derives a KB
 * number and an Importance label for each update. It wraps these in an instance of this class,
 * then copies its fields into a map with the keys title, type, kb and value. Any error from the
 * search reaches the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using WUApiLib;
using java.util;
using System.Security.AccessControl;
using static Evsazo.Agent.BL.Inventory.WindowsUpdatesOnlineList;

namespace Evsazo.Agent.BL.Inventory
{
    public class WindowsUpdatesOnlineList
    {

        public enum Importance
        {
            Unspecified,
            Recommended,
            Important,
            Critical
        }
    

        public string Title { get; set; }
        public string Type { get; set; }
        public string Kb { get; set; }
        public Importance value;


        private WindowsUpdatesOnlineList(string Title, string Type, string Kb, Importance value)
        {
            this.Title = Title;
            this.Type = Type;
            this.Kb = Kb;
            this.value = value;
        }


        public static HashMap[] WindowsUpdatesOnlineCheck()
        {
            List<HashMap> windowsUpdatesOnlineList = new List<HashMap>();
            try
            {
                IUpdateSearcher updateSearcher = (IUpdateSearcher)(new UpdateSession()).CreateUpdateSearcher();
                // Online = true makes the searcher query the update service instead of relying
                // only on locally cached data.
                updateSearcher.Online = true;
                // The criteria select updates with IsInstalled=0 and IsHidden=0; if none match,
                // the method returns an empty array.
                ISearchResult results = updateSearcher.Search("IsInstalled=0 AND IsHidden=0");
                foreach (IUpdate result in results.Updates)
                {
                    string kb =  "";

                    Importance priorityLabel = Importance.Unspecified;
                    // Only a Critical MSRC severity or the Critical Updates classification raises
                    // the label. Nothing here ever sets Recommended or Important.
                    if (result.MsrcSeverity != null && result.MsrcSeverity.Equals("Critical", StringComparison.OrdinalIgnoreCase))
                    {
                        priorityLabel = Importance.Critical;
                    }

                    foreach (ICategory cat in result.Categories)
                    {
                        // Type names the kind of category ("UpdateClassification", "Product", ...); the
                        // classification itself is its Name ("Critical Updates").
                        if(cat.Type == "UpdateClassification" && (cat.Name ?? "").StartsWith("Critical Update", StringComparison.OrdinalIgnoreCase))
                        {
                            priorityLabel = Importance.Critical;
                        }
                    }

                    kb = "";
                    // Only the first KB article ID is kept; an update without any gets an empty
                    // string.
                    if (result.KBArticleIDs.Count > 0)
                    {
                        kb = result.KBArticleIDs[0];
                    }

                    // The Type string is the name of the WUApiLib update type enum value.
                    WindowsUpdatesOnlineList winUpdate = new WindowsUpdatesOnlineList(result.Title, result.Type.ToString(), kb, priorityLabel);

                    HashMap update = new HashMap();
                    update.put("title", winUpdate.Title);
                    update.put("type", winUpdate.Type);
                    update.put("kb", winUpdate.Kb);
                    // The enum is stored by name, for example "Critical" or "Unspecified".
                    update.put("value", winUpdate.value.ToString());
                   

                    windowsUpdatesOnlineList.Add(update);
                }
                return windowsUpdatesOnlineList.ToArray();

            }
            catch (Exception ex)
            {
              // Rethrown unchanged, keeping its stack trace, so the caller sees the original
              // search error.
              throw;
            }
        }
    }
}
