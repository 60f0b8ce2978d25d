using System;
using System.Xml.Linq;
using Lanvemex.Components.Data.PatternData;
using Xunit;

namespace Lanvemex.Tests.Data
{
    /// <summary>
    /// A pattern's machine node (MachineData, internal): a schema attribute that is no number, where
    /// Save writes the schema, is reported and the load refused.
    /// </summary>
    public class MachineDataLoadTests
    {
        [Fact]
        public void ASchemaAttributeThatIsNoNumberIsReported()
        {
            FileReport.Init();
            Type type = typeof(FileReport).Assembly.GetType("Lanvemex.Components.Data.PatternData.Machine.MachineData", true);
            var machine = (IDataContract)Activator.CreateInstance(type, true);
            Assert.False(machine.Load(new XElement("Machine", new XAttribute("schema", "one"))));
            Assert.Contains(FileReport.Errors, e => e.TypeOfError == FileReport.ErrorType.InvalidXmlValue);
        }
    }
}
