/*
 * Implements IDrawingAttributeDefault as an empty, sealed, internal class with no fields or logic.
 */
namespace Lanvemex.Components.Vision.VisionResource {
    using Lanvemex.Components.Business;

    internal sealed class DrawingAttributeDefault : IDrawingAttributeDefault {
        public DrawingAttributeDefault() {
        }
    }
}
