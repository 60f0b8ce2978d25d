using System.IO;
using Lanvemex.Components.Business.Importers;
using Xunit;

namespace Lanvemex.Tests.Business
{
    public class SintralCheckImportTests
    {
        // The Sintral check import through the binding: a file whose root is not "sintral" is
        // refused before any pattern is made (a pattern's state data can't load under Mono).
        [Fact]
        public void AFileOfAnotherRootGivesNoPattern()
        {
            var file = Path.GetTempFileName();
            File.WriteAllText(file, "<pattern><knittingarea>1,4</knittingarea></pattern>");

            var pattern = DependencyInjectionFactory.GetInstance<ISintralCheckImport>().ImportPattern(file);

            File.Delete(file);
            Assert.Null(pattern);
        }
    }
}
