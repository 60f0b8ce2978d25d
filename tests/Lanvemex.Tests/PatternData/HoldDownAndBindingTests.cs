using System;
using System.Linq;
using System.Xml.Linq;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.State;
using Xunit;

namespace Lanvemex.Tests.PatternData
{
    /// <summary>
    /// The hold down and intarsia binding control data (A's KeyBag.cs), created by the control data
    /// type factory, saved under the shipped schema's entries of their kinds and loaded back. (The
    /// key bag holds Key16, whose type does not load under Mono.)
    /// </summary>
    public class HoldDownAndBindingTests
    {
        private static IControlDataBase Create(ControlDataKind kind)
        {
            Type factory = typeof(FileReport).Assembly.GetType("A.ControlDataTypeFactory", true);
            return (IControlDataBase)factory.GetMethod("Create").Invoke(null, new object[] { kind });
        }

        private static IStorageSchema Schema()
        {
            IStorageSchema schema = DependencyInjectionFactory.GetInstance<IStorageSchema>();
            Assert.True(schema.LoadLatestSchema());
            return schema;
        }

        [Fact]
        public void AHoldDownValueIsSavedAndLoadedBack()
        {
            var saved = (IControlDataHoldDownFrontRw)Create(ControlDataKind.HoldDownFront);
            saved.Value = -3;
            XElement node = saved.Save(Schema(), new XElement("h"));

            var loaded = (IControlDataHoldDownFront)Create(ControlDataKind.HoldDownFront);
            Assert.True(loaded.Load(node));
            Assert.Equal(-3, loaded.Value);
        }

        // The intarsia binding keeps its version in the template attribute; left at its default it
        // writes no node.
        [Fact]
        public void AnIntarsiaBindingIsSavedUnderItsTemplateVersionAndADefaultOneNotAtAll()
        {
            var binding = (IControlDataIntarsiaBindingRw)Create(ControlDataKind.IntarsiaBinding);
            Assert.Null(binding.Save(Schema(), new XElement("b")));

            binding.IsIntarsiaBinding = true;
            XElement node = binding.Save(Schema(), new XElement("b"));
            var loaded = (IControlDataIntarsiaBinding)Create(ControlDataKind.IntarsiaBinding);
            Assert.True(loaded.Load(node));
            Assert.True(loaded.IsIntarsiaBinding);
        }

        [Fact]
        public void ANodeOfAnotherVersionIsReportedAndItsValueNotRead()
        {
            FileReport.Init();
            var loaded = (IControlDataHoldDownRear)Create(ControlDataKind.HoldDownRear);
            Assert.True(loaded.Load(new XElement("h", new XAttribute("Version", 7), new XAttribute("value", 5))));
            Assert.Equal(0, loaded.Value);
            Assert.Contains(FileReport.Errors, e => e.TypeOfError == FileReport.ErrorType.CorruptedAttributeValue && e.Tag == "ver");
            FileReport.Init();
        }
    }
}
