using Lanvemex.Components.Data.PatternData.Shape;

namespace Lanvemex.Components.Data.Templates
{
    /// <summary>
    /// The forms in which the notch template (setter 83) builds its shape: a shape's <c>Create()</c>
    /// creates its base element, an element's bound keys are its ordered key list
    /// (<see cref="TableDataTemplateExtensions.GetShapeElementInternalData"/>: a key bound is added,
    /// a binding made with a key replaces it, added where missing), a shape's binding goes to the
    /// property bag.
    /// </summary>
    internal static class NotchTemplateExtensions
    {
        internal static IShapeElement Create(this ISingleShape shape) => shape.CreateBaseShapeElement();

        internal static void SetBinding(this ISingleShape shape, int first, int second) =>
            shape.SetS("Binding", System.Tuple.Create(first, second));

        internal static void AddIsBoundObject2ShapeElementKey(this IShapeElement element, int key) =>
            element.SetShapeElementInternalDataAdd((Key16)key);

        internal static void SetBinding2(this IShapeElement element, int key, Key16 bound, bool addIfMissing) =>
            element.SetShapeElementInternalDataReplace((Key16)key, bound, addIfMissing);
    }

    /// <summary>
    /// The sub types of a size entry's value that the template 83 gives: a small and a large
    /// integer, in their order.
    /// </summary>
    internal enum UnitSize16 : byte
    {
        SmallInteger,
        LargeInteger
    }
}
