// Stand-in for the Windows Update Agent COM library: the updates the update service offers this machine.
// There is no update service here, so the catalog starts empty; whoever plays the service adds Update entries.
using System.Collections.Generic;

namespace WUApiLib
{
    public static class UpdateCatalog
    {
        public static readonly List<IUpdate> Updates = new List<IUpdate>();
    }
}
