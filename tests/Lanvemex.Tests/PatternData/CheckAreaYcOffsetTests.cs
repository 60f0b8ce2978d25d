/*
 * Checks the check-area Yc offset list: how Add keeps the kinds of its entries consistent, and how
 * the list round-trips through XML. Each test builds a fresh, empty list by reflection, so no
 * entries carry over between tests.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.State;
using Xunit;
using Kind = Lanvemex.Components.Data.PatternData.State.IControlDataEnums.CheckAreaYcOffsetKind;

namespace Lanvemex.Tests.PatternData
{
    public class CheckAreaYcOffsetTests
    {
        /// <summary>
        /// The type is looked up in the assembly that holds FileReport; passing true makes GetType
        /// throw rather than return null when it is not there.
        /// </summary>
        private static IControlDataCheckAreaYcOffsetRw NewData()
        {
            return (IControlDataCheckAreaYcOffsetRw)Activator.CreateInstance(typeof(FileReport).Assembly.GetType("A.ControlDataCheckAreaYcOffset", true));
        }

        // The entries are saved under the schema's version, one param node each, and loaded back equal.
        [Fact]
        public void TheEntriesAreSavedAndLoadedBack()
        {
            IStorageSchema schema = DependencyInjectionFactory.GetInstance<IStorageSchema>();
            // The latest schema must be loaded before Save, which writes the entries under its
            // version.
            Assert.True(schema.LoadLatestSchema());
            IControlDataCheckAreaYcOffsetRw saved = NewData();
            saved.Add(new CheckAreaYcOffsetData(Kind.Plus, 3));
            saved.Add(new CheckAreaYcOffsetData(Kind.Minus, 2));

            XElement node = saved.Save(schema, new XElement("CheckAreaYcOffset"));
            Assert.Equal(2, node.Elements("CheckAreaYcOffsetParam").Count());

            IControlDataCheckAreaYcOffsetRw loaded = NewData();
            Assert.True(loaded.Load(node));
            Assert.Equal(saved, loaded);
            // The order of addition is kept: the plus entry's 3 needles come before the minus
            // entry's 2.
            Assert.Equal(new byte[] { 3, 2 }, loaded.Values.Select(v => v.OffsetNeedles).ToArray());
        }

        // An unknown entry drops the others; an entry other than plus drops the minus one.
        [Fact]
        public void AnUnknownEntryReplacesTheOthers()
        {
            IControlDataCheckAreaYcOffsetRw data = NewData();
            data.Add(new CheckAreaYcOffsetData(Kind.Minus, 2));
            // Minus 2 followed by NoMoveYc 1 leaves only the NoMoveYc entry.
            data.Add(new CheckAreaYcOffsetData(Kind.NoMoveYc, 1));
            Assert.Equal(new[] { Kind.NoMoveYc }, data.Values.Select(v => v.CheckAreaYcOffsetKind).ToArray());

            // Whatever Plus 4 does to the NoMoveYc entry, the unknown entry added next leaves
            // itself alone in the list.
            data.Add(new CheckAreaYcOffsetData(Kind.Plus, 4));
            data.Add(new CheckAreaYcOffsetData(Kind.Unknown, 0));
            Assert.Equal(new[] { Kind.Unknown }, data.Values.Select(v => v.CheckAreaYcOffsetKind).ToArray());
        }

        // A plus or minus entry added after an unknown one replaces it.
        [Fact]
        public void AnEntryAfterAnUnknownOneReplacesIt()
        {
            IControlDataCheckAreaYcOffsetRw data = NewData();
            data.Add(new CheckAreaYcOffsetData(Kind.Unknown, 0));
            data.Add(new CheckAreaYcOffsetData(Kind.Plus, 4));
            Assert.Equal(new[] { Kind.Plus }, data.Values.Select(v => v.CheckAreaYcOffsetKind).ToArray());

            // The same sequence is repeated with minus, so the rule is shown for both signed
            // kinds.
            data.Add(new CheckAreaYcOffsetData(Kind.Unknown, 0));
            data.Add(new CheckAreaYcOffsetData(Kind.Minus, 2));
            Assert.Equal(new[] { Kind.Minus }, data.Values.Select(v => v.CheckAreaYcOffsetKind).ToArray());
        }
    }
}
