using Lanvemex.Components.Infrastructure;
using Xunit;

namespace Lanvemex.Tests.Infrastructure
{
    public class PropertyTests
    {
        private sealed class Row
        {
            public Row Item { get; set; }

            public int Distance { get; set; }
        }

        [Fact]
        public void BindingPathsStartAfterTheDummyRowAndChangesMatchByName()
        {
            Row dummyItem = null;

            Assert.Equal("Item.Distance", Property.NameOf(() => dummyItem.Item.Distance));
            Assert.True(Property.ChangedValidation("Distance", Property.NameOf(() => dummyItem.Distance)));
            Assert.False("Item".ChangedValidation(Property.NameOf(() => dummyItem.Distance)));
            Assert.True("Distance".ChangedValidation(Property.NameOf(() => dummyItem.Item.Distance)));
            Assert.True(string.Empty.ChangedValidation("Distance"));
        }
    }
}
