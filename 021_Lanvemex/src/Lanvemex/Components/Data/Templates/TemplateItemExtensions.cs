using System;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Data.Templates
{
    /// <summary>
    /// The forms in which the templates name keys and size entries, handed on to the members of the same meaning.
    /// </summary>
    internal static class TemplateItemExtensions
    {
        /// <summary>
        /// The key the text stands for (<see cref="Key16.Parse"/>).
        /// </summary>
        internal static Key16 AsKey(this string text) => Key16.Parse(text);

        /// <summary>
        /// Creates the item's entry for the size of the given id; the caller adds it.
        /// </summary>
        internal static ISizeSpecificMeasurementOrFormulaData AddSize(this ITableItemRefMeasurementOrFormulaBase item, Guid sizeId)
        {
            var size = item.CreateSizeSpecificMeasurementOrFormulaData();
            size.ShapeSizeId = sizeId;
            return size;
        }

        /// <summary>
        /// Creates the dimensioning's entry for the size of the given id; the caller adds it.
        /// </summary>
        internal static ISizeSpecificDimensioningData AddSize(this ITableItemRefDimensioning item, Guid sizeId)
        {
            var size = item.CreateSizeSpecificDimensioningData();
            size.ShapeSizeId = sizeId;
            return size;
        }
    }
}
