using Lanvemex.Components.Data.PatternData.Shape;

namespace Lanvemex.Components.Data.Templates
{
    /// <summary>
    /// The forms in which the templates 1 and 29 set a single shape's values that the shape holds nowhere:
    /// each goes to the property bag, kept as set.
    /// </summary>
    internal static class PatternTemplateExtensions
    {
        /// <summary>
        /// Sets the shape's kind and sub kind.
        /// </summary>
        internal static void SetKind(this ISingleShape shape, int kind, int subKind)
        {
            shape.SetS("Kind", kind);
            shape.SetS("SubKind", subKind);
        }

        /// <summary>
        /// Sets the keys of the rectangle that identifies the shape (the template 29's).
        /// </summary>
        internal static void SetIdentityRectangle(this ISingleShape shape, int first, int second) => shape.SetS("IdentityRectangle", new[] { first, second });
    }
}
