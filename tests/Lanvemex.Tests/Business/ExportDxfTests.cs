using System.Collections.Generic;
using System.IO;
using Lanvemex.Components.Business;
using Lanvemex.Components.ViewModelFactory;
using Xunit;

namespace Lanvemex.Tests.Business
{
    public class ExportDxfTests
    {
        // The shape export dialog's DXF export, resolved through the binding as its OK resolves it:
        // with no single shape it writes nothing, so a file of that name stays as it was. (A shape
        // itself doesn't reach it under Mono: its view models hold Key16, which needs PresentationCore.)
        [Fact]
        public void AnEmptyListLeavesTheFileAsItWas()
        {
            var file = Path.GetTempFileName();
            File.WriteAllText(file, "kept");

            DependencyInjectionFactory.GetInstance<IExportDxf>().ExportDxfAama(new List<ISingleShapeViewModel>(), file);

            Assert.Equal("kept", File.ReadAllText(file));
            File.Delete(file);
        }
    }
}
