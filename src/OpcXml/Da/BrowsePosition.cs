using System;

namespace OpcXml.Da
{
    /// <summary>
    /// Position reached by a browse, holding what the browse goes on with.
    /// </summary>
    [Serializable]
    public class BrowsePosition
    {
        internal Opc.ItemIdentifier ItemID;
        internal Opc.Da.BrowseFilters Filters;
        internal string Locale;
        internal bool ReturnErrorText;

        internal BrowsePosition(Opc.ItemIdentifier itemID, Opc.Da.BrowseFilters filters, string locale, bool returnErrorText)
        {
            ItemID = itemID;
            Filters = filters;
            Locale = locale;
            ReturnErrorText = returnErrorText;
        }
    }
}
