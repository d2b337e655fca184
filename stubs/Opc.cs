// Stand-in for outside OPC types that no registry serves here; the library calls none of their members.
using System;

namespace Opc
{
    /// <summary>
    /// Identifies an item on a server.
    /// </summary>
    [Serializable]
    public class ItemIdentifier
    {
    }
}

namespace Opc.Da
{
    /// <summary>
    /// Filters applied to a browse.
    /// </summary>
    [Serializable]
    public class BrowseFilters
    {
    }
}
