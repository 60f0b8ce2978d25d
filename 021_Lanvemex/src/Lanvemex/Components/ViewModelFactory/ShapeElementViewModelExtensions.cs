namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// Helpers on shape element view models.
    /// </summary>
    public static class ShapeElementViewModelExtensions
    {
        /// <summary>
        /// Whether the element is an extension element, which the shape element navigation skips
        /// and the stepping summary gives no total size. The shape elements here (the base element
        /// and the additional elements of a single shape, typed by ShapeElementType) hold no
        /// extension kind, so no element is one.
        /// </summary>
        public static bool IsExtension(this IShapeElementViewModel shapeElementViewModel)
        {
            return false;
        }
    }
}
