using System;
using Lanvemex.Components.Data;
using Lanvemex.Components.UI;
using Xunit;

namespace Lanvemex.Tests.UI
{
    /// <summary>
    /// The text form that a dragged knitting element travels in (the knitting element lists write it,
    /// the drop targets parse it back).
    /// </summary>
    public class DragAndDropDataTests
    {
        [Fact]
        public void ParsedTextGivesBackTheDraggedElement()
        {
            Guid id = Guid.NewGuid();
            string text = new DragAndDropData(DataSource.DataBase) { Id = id }.ToString();

            DragAndDropData parsed = DragAndDropData.Parse(text);

            Assert.Equal(DataSource.DataBase, parsed.Source);
            Assert.Equal(id, parsed.Id);
        }

        [Fact]
        public void TextWithoutItsSourceOrWithAnUnreadableIdGivesNothing()
        {
            string withoutSource = new DragAndDropData(DataSource.DataBase) { Id = Guid.NewGuid() }.ToString()
                .Replace(DataSource.DataBase.ToString(), "NoSuchSource");
            string badId = new DragAndDropData(DataSource.LocalData) { Id = Guid.NewGuid() }.ToString()
                .Replace("-", "x");

            Assert.Null(DragAndDropData.Parse(withoutSource));
            Assert.Null(DragAndDropData.Parse(badId));
        }
    }
}
