using System;
using System.Xml.Linq;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Xunit;

namespace Lanvemex.Tests.PatternStore
{
    /// <summary>
    /// A fabric piece's protection rows (the element or needle action knitted with and without a comb), loaded from
    /// their stored form.
    /// </summary>
    public class ProtectionRowsStoreTests
    {
        private static IProtectionRowsRef NewProtectionRows()
        {
            Type type = typeof(IProtectionRowsRef).Assembly.GetType("Lanvemex.Vision.Data.ProtectionRowsRef", true);
            return (IProtectionRowsRef)Activator.CreateInstance(type, new object[] { null });
        }

        /// <summary>
        /// (Saving asks the knitting element allocation table, whose database doesn't open under Mono, for the
        /// elements the keys stand for; the stored form is written here as the saving writes it.)
        /// </summary>
        [Fact]
        public void TheStoredProtectionRowsAreLoaded()
        {
            var withComb = new UnionKeyOrId(new FKey16(7), Components.Data.PatternData.KnittingTechnology.OneXOne, MirrorKind.Mirrored);
            var withoutComb = new UnionKeyOrId(new Guid("0cf61e62-1a89-42e6-bf9b-6ec63281b7ee"), null, MirrorKind.NotMirrored);
            var node = new XElement("ProtectionRows", new XAttribute("v", 1), new XAttribute("t0", withComb), new XAttribute("t2", withoutComb), new XAttribute("t4", true));
            IProtectionRowsRef loaded = NewProtectionRows();

            Assert.True(loaded.Load(node));
            Assert.True(loaded.WithCombKnittingElementOrNeedleAction == withComb);
            Assert.True(loaded.WithoutCombKnittingElementOrNeedleAction == withoutComb);
            Assert.True(loaded.IsUsed);
            Assert.False(NewProtectionRows().Load(new XElement("ProtectionRows", new XAttribute("t4", true))));
        }
    }
}
