using System;

namespace Lanvemex.Components.Data.PatternData.Shape
{
    /// <summary>
    /// The values a new or imported shape's metadata takes at once (ShapeData's <c>SetValues</c>
    /// calls).
    /// </summary>
    public sealed class ShapeMetaDataValues
    {
        public DateTime Creation { get; set; }

        public DateTime LastModification { get; set; }

        public HistoryClassification LastModificationHistroyType { get; set; }

        public string ModificationHistroy { get; set; }
    }
}
