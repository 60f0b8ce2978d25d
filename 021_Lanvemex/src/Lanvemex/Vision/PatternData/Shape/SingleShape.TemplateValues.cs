#pragma warning disable 1591
namespace Lanvemex.Vision.PatternData.Shape
{
    using System.Linq;
    using Lanvemex.Components.Data;
    using Lanvemex.Components.Data.PatternData.Shape;

    /// <summary>
    /// The values that the template 83 gives a single shape and it holds nowhere else (each keeps what is set), and its additional element: the first, one of no kind created where the shape has none.
    /// </summary>
    internal sealed partial class SingleShape
    {
        public int CreationOptionsKey { get; set; }

        public IShapeElement AddIShapeElement
        {
            get { return AdditionalShapeElements.FirstOrDefault() ?? CreateAdditionalShapeElement(ShapeElementType.None); }
        }

        public int ShapeSubType { get; set; }

        public Key16 DeltaMeasureLength { get; set; }

        public string Position { get; set; }

        public string MeasurementBaseShapeUserId { get; set; }

        public Key16 HGrad { get; set; }

        public Key16 UIndex { get; set; }

        public Key16 Angle { get; set; }

        public string Direction { get; set; }

        public Key16 Layer { get; set; }

        public int FirstPointKey { get; set; }

        public int SecondPointKey { get; set; }

        public System.Guid XFormula { get; set; }

        public int FirstItem { get; set; }

        public System.Collections.Generic.IEnumerable<IShapeElement> MirrorElements
        {
            get { return AllShapeElements.Where(element => element.MirrorType != ShapeMirrorType.NotMirrored); }
        }

        /// <summary>
        /// The kind of the shape's marks, kept as set.
        /// </summary>
        public ShapeMarkKind ShapeMarkKind { get; set; }
    }
}
