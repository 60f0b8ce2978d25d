/*
 * Implements IDrawingAttributeDelete as an empty, sealed class that holds no state.
 */
namespace Lanvemex.Components.Vision.VisionResource {
    using Lanvemex.Components.Business;

    internal sealed class DrawingAttributeDelete : IDrawingAttributeDelete {
        public DrawingAttributeDelete() {
        }
    }
}
