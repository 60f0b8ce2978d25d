using Lanvemex.Components.UI.Printing2;

namespace Lanvemex.Components.Infrastructure.Extensions
{
    /// <summary>
    /// The name a knitting range card gives its shape (KnittingRangesCardViewModel.Caption).
    /// The shape's name.
    /// </summary>
    internal static class ShapeItemKnittingRangesViewModelExtensions
    {
        public static string GetName(this ShapeItemKnittingRangesViewModel shape)
        {
            return shape.Name;
        }
    }
}
