/*
 * Saves and loads control data and history items from assembly A, reached only by reflection, and
 * checks the exact attributes they write. The version is written as "v" or "Version" depending on
 * the type, and values are written as strings. The lock-rearrange-row tests also load hand-built
 * nodes: the version is found under an upper-case "V", and a node of version 2 leaves the value
 * unset. Each save uses a schema freshly loaded through LatestSchema.
 */
using System;
using System.Xml.Linq;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.State;
using Xunit;

namespace Lanvemex.Tests.PatternStore
{
    // The lock-rearrange-row control data (A's ControlDataLockRearrangeRow) writes its version and value through A's
    // XmlAttributeExtensions.SetAttribute and reads its version back with GetIntAttribute.
    public class StoredAttributeTests
    {
        /// <summary>
        /// Resolved once from the assembly holding FileReport; true makes GetType throw if the type
        /// is missing, so every test here fails at first use.
        /// </summary>
        private static readonly Type LockRearrangeRow = typeof(FileReport).Assembly.GetType("A.ControlDataLockRearrangeRow", true);

        /// <summary>
        /// A fresh schema per call, asserted loaded, so each save writes the form the latest schema
        /// names.
        /// </summary>
        private static IStorageSchema LatestSchema()
        {
            IStorageSchema schema = DependencyInjectionFactory.GetInstance<IStorageSchema>();
            Assert.True(schema.LoadLatestSchema());
            return schema;
        }

        [Fact]
        public void ALockRearrangeRowIsSavedUnderTheProMasterVersionAndLoadedBack()
        {
            IControlDataLockRearrangeRowRw saved = (IControlDataLockRearrangeRowRw)Activator.CreateInstance(LockRearrangeRow);
            saved.IsLockRearrangeRow = true;

            XElement node = saved.Save(LatestSchema(), new XElement("LockRearrangeRow"));
            // Exact string checks: the version is written as "1" and the boolean as its ToString
            // text, "True".
            Assert.Equal("1", (string)node.Attribute("v"));
            Assert.Equal("True", (string)node.Attribute("lockrearrangerow"));

            IControlDataLockRearrangeRowRw loaded = (IControlDataLockRearrangeRowRw)Activator.CreateInstance(LockRearrangeRow);
            loaded.Load(node);
            Assert.True(loaded.IsLockRearrangeRow);
            // IsEmpty is false once a value has been read.
            Assert.False(loaded.IsEmpty);
        }

        [Fact]
        public void TheVersionIsFoundUnderItsUpperCaseSpelling()
        {
            IControlDataLockRearrangeRowRw loaded = (IControlDataLockRearrangeRowRw)Activator.CreateInstance(LockRearrangeRow);
            // The extra SchemaType attribute does not stop the read, and the lower-case "true" is
            // still accepted as the value.
            loaded.Load(new XElement("LockRearrangeRow", new XAttribute("V", "1"), new XAttribute("SchemaType", "1"), new XAttribute("lockrearrangerow", "true")));
            Assert.True(loaded.IsLockRearrangeRow);

            // another version: nothing is read
            IControlDataLockRearrangeRowRw other = (IControlDataLockRearrangeRowRw)Activator.CreateInstance(LockRearrangeRow);
            other.Load(new XElement("LockRearrangeRow", new XAttribute("v", "2"), new XAttribute("lockrearrangerow", "true")));
            // The value stays false because the version-2 node is skipped instead of read.
            Assert.False(other.IsLockRearrangeRow);
            // Reset so anything the skipped load logged does not reach later tests.
            FileReport.Init();
        }

        // A's pattern element history item writes its version with SetAttribute and reads it back
        // with GetIntAttribute, its values as child elements.
        [Fact]
        public void APatternElementHistoryItemIsSavedUnderItsSchemaVersionAndLoadedBack()
        {
            Type itemType = typeof(FileReport).Assembly.GetType("A.PatternElementModificationHistoryItem", true);
            object saved = Activator.CreateInstance(itemType);
            // The values are set by reflection on the concrete type, and the same object is then
            // saved through IDataContract and loaded through IModificationHistoryItem.
            itemType.GetProperty("Processor").SetValue(saved, "Anna");
            itemType.GetProperty("Timestamp").SetValue(saved, new DateTime(2020, 5, 4, 3, 2, 1));
            itemType.GetProperty("Modification").SetValue(saved, HistoryClassification.Changed);

            XElement node = ((IDataContract)saved).Save(LatestSchema(), new XElement("Item"));
            // This item spells its version attribute "Version", not "v" like the
            // lock-rearrange-row data.
            Assert.Equal("1", (string)node.Attribute("Version"));

            IModificationHistoryItem loaded = (IModificationHistoryItem)Activator.CreateInstance(itemType);
            Assert.True(loaded.Load(node));
            Assert.Equal("Anna", loaded.Processor);
            Assert.Equal(new DateTime(2020, 5, 4, 3, 2, 1), loaded.Timestamp);
            Assert.Equal(HistoryClassification.Changed, loaded.Modification);
            // a value never set stays unset
            Assert.Equal(string.Empty, loaded.Version);
        }
    }
}
