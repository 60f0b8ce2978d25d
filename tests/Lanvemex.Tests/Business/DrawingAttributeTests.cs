using Lanvemex.Components.Business;
using Lanvemex.Components.Infrastructure;
using Xunit;

namespace Lanvemex.Tests.Business
{
    public class DrawingAttributeTests
    {
        // The global delete and default commands put the attribute the factory hands out into the
        // drawing attributes, and the drawing tools tell the two apart by their type.
        [Fact]
        public void TheFactoryHandsOutTheDeleteAndDefaultAttributes()
        {
            object delete = DependencyInjectionFactory.GetInstance<IDrawingAttributeDelete>();
            object byDefault = DependencyInjectionFactory.GetInstance<IDrawingAttributeDefault>();

            Assert.IsAssignableFrom<IDrawingAttributeDelete>(delete);
            Assert.False(delete is IDrawingAttributeDefault);
            Assert.IsAssignableFrom<IDrawingAttributeDefault>(byDefault);
            Assert.False(byDefault is IDrawingAttributeDelete);
        }
    }
}
