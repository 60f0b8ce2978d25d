using System;
using System.Xml.Linq;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Machine;
using Xunit;

namespace Lanvemex.Tests.Data
{
    public class MachineSetupTests
    {
        private static IMcAttribSetup NewSetup()
        {
            return (IMcAttribSetup)Activator.CreateInstance(typeof(FileReport).Assembly.GetType("A.McAttribSetup", true));
        }

        // A chosen setup is saved under the machine definition's version and loaded back; a setup never chosen writes no node.
        [Fact]
        public void AChosenSetupIsSavedAndLoadedBack()
        {
            IStorageSchema schema = DependencyInjectionFactory.GetInstance<IStorageSchema>();
            Assert.True(schema.LoadLatestSchema());
            Assert.Null(NewSetup().Save(schema, new XElement("Setup")));

            IMcAttribSetup saved = NewSetup();
            saved.Type = SetupType.Setup2;
            XElement node = saved.Save(schema, new XElement("Setup"));
            Assert.Equal("1", (string)node.Attribute("v"));

            IMcAttribSetup loaded = NewSetup();
            loaded.Load(node);
            Assert.Equal(SetupType.Setup2, loaded.Type);
        }

        // A setup name that doesn't parse is reported and leaves the type as it was.
        [Fact]
        public void AnUnknownSetupNameIsReported()
        {
            FileReport.Init();
            IMcAttribSetup loaded = NewSetup();
            loaded.Load(new XElement("Setup", new XAttribute("v", 1), new XAttribute("a0", "Setup9")));

            Assert.Equal(SetupType.Undefined, loaded.Type);
            Assert.False(FileReport.CreateErrorReport(out string report));
            Assert.Contains("MandatoryAttribute", report);
            FileReport.Init();
        }
    }
}
