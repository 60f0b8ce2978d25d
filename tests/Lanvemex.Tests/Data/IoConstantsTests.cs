using System;
using Lanvemex.Components.Data.IO.KnittingElements;
using Xunit;

namespace Lanvemex.Tests.Data
{
    public class IoConstantsTests
    {
        // The library ids are read from the string pool; its resource is not in this build, so
        // reading them fails as the string table does without its resource.
        [Fact]
        public void LibraryIdsAreNotReadWithoutTheStringResource()
        {
            var e = Assert.Throws<TypeInitializationException>(() => IoConstants.DbRootId);
            Assert.IsType<NullReferenceException>(e.InnerException);
        }
    }
}
