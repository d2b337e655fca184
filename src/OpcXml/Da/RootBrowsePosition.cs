using System;

namespace OpcXml.Da
{
    /// <summary>
    /// Browse position where the browse root is located.
    /// </summary>
    [Serializable]
    public class RootBrowsePosition : BrowsePosition
    {
        /// <summary>
        /// Names and Index record the position reached while browsing from the root.
        /// </summary>
        internal string[] Names;
        internal int Index;

        internal RootBrowsePosition(Opc.ItemIdentifier itemID, Opc.Da.BrowseFilters filters, string locale, bool returnErrorText)
            : base(itemID, filters, locale, returnErrorText)
        {
        }
    }
}
