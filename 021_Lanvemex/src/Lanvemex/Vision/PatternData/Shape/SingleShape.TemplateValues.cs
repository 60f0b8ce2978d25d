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
            // Returns the first additional element of whatever kind, so this can be the folding
            // line that Fold returns. CreateAdditionalShapeElement is called with None only when
            // there are no additional elements.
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
            // Deferred LINQ: the filter runs each time the result is enumerated, so it reflects
            // the elements at that moment. MirroringModel is not consulted.
            get { return AllShapeElements.Where(element => element.MirrorType != ShapeMirrorType.NotMirrored); }
        }

        public string Identifier { get; set; }

        public IShapeElement Outline
        {
            // CreateBaseShapeElement is called only when BaseShapeElement is null.
            get { return BaseShapeElement ?? CreateBaseShapeElement(); }
        }

        public IShapeElement Fold
        {
            // Takes the first additional element of kind ShapeFoldingLine; elements of other kinds
            // never match.
            get { return AdditionalShapeElements.FirstOrDefault(element => element.ShapeElementType == ShapeElementType.ShapeFoldingLine) ?? CreateAdditionalShapeElement(ShapeElementType.ShapeFoldingLine); }
        }

        public Lanvemex.Components.Data.Templates.Vector2D OffsetPoint { get; set; }

        public int MirrorLocationX { get; set; }

        public global::Lanvemex.Components.Data.Templates.SingleShapeTransmissionChanges TransmissionOfChanges { get; set; }

        /// <summary>
        /// Stored on its own: MirrorElements uses each element's MirrorType, not this value.
        /// </summary>
        public global::Lanvemex.Components.Data.PatternData.Shape.ShapeMirrorType MirroringModel { get; set; }

        public global::Lanvemex.Components.Data.Key16 TopologicalAnchor { get; set; }

        public global::Lanvemex.Components.Data.Key16 ConstructionInfoId { get; set; }

        public System.Guid RefMirrorPieceShapeGroupKey { get; set; }
        /// <summary>
        /// The kind of the shape's marks, kept as set.
        /// </summary>
        public ShapeMarkKind ShapeMarkKind { get; set; }

        public global::Lanvemex.Components.Data.Key16 CommonWidth { get; set; }

        public string LinkingProductId { get; set; }

        public int LinkingUniqueNameId { get; set; }

        public int LineColor { get; set; }

        public int TextSize { get; set; }
    }
}
