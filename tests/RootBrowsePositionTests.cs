/*
 * Checks that a RootBrowsePosition, seen as a BrowsePosition, keeps the same item and filter
 * objects plus the locale and error-text flag it was built with.
 */
using OpcXml.Da;
using Xunit;

namespace OpcXml.Tests
{
    public class RootBrowsePositionTests
    {
        [Fact]
        public void KeepsWhatItWasMadeWith()
        {
            var item = new Opc.ItemIdentifier();
            var filters = new Opc.Da.BrowseFilters();
            BrowsePosition position = new RootBrowsePosition(item, filters, "en-US", true);
            Assert.Same(item, position.ItemID);
            Assert.Same(filters, position.Filters);
            Assert.Equal("en-US", position.Locale);
            Assert.True(position.ReturnErrorText);
        }
    }
}
