using System.Collections.Generic;

namespace Lanvemex.Components.Data.PatternData.Shape
{
    /// <summary>
    /// The asset references that a shape's gradient file collects (ShapeData.SaveGradientFile):
    /// substitutes of the allocation table that the shape's lines, marks, elements, fabric pieces,
    /// knitting ranges, grading configuration and default line values refer to by id. The
    /// lines and tables hold no asset ids, so these hold what is set and are empty otherwise.
    /// </summary>
    public interface IShapeLineReferenceSet
    {
        UnionKeyOrId ShapeLine { get; }

        UnionKeyOrId StartOffsetShapeMark { get; }

        UnionKeyOrId EndOffsetShapeMark { get; }
    }

    public sealed class ShapeLineReferenceSet : IShapeLineReferenceSet
    {
        public UnionKeyOrId ShapeLine { get; set; }

        public UnionKeyOrId StartOffsetShapeMark { get; set; }

        public UnionKeyOrId EndOffsetShapeMark { get; set; }
    }

    public sealed class ShapeAssetReference
    {
        public UnionKeyOrId? AssetId { get; set; }
    }

    /// <summary>
    /// A line of a single shape with the assets of its line, mark, offset marks and tolerance line.
    /// </summary>
    public sealed class ShapeLineAssetReferences
    {
        public ShapeAssetReference ShapeLine { get; } = new ShapeAssetReference();

        public ShapeAssetReference ShapeMark { get; } = new ShapeAssetReference();

        public ShapeAssetReference StartOffsetShapeMark { get; } = new ShapeAssetReference();

        public ShapeAssetReference EndOffsetShapeMark { get; } = new ShapeAssetReference();

        public ShapeAssetReference ToleranceShapeLine { get; } = new ShapeAssetReference();

        public UnionKeyOrId? AssetId { get; set; }
    }

    public sealed class ShapeMarkAssetReference
    {
        public UnionKeyOrId AssetId { get; set; }
    }

    /// <summary>
    /// A knitting range of the grading; only a host reference names a substitute.
    /// </summary>
    public sealed class KnittingRangeAssetReference
    {
        public bool IsHostReference { get; set; }

        public UnionKeyOrId Key { get; set; }
    }

    public sealed class FabricPieceAssetReference
    {
        public UnionKeyOrId Image { get; set; }

        public IShapeLineReferenceSet Offsets { get; set; } = new ShapeLineReferenceSet();

        public FabricPieceOutlineReference Outline { get; } = new FabricPieceOutlineReference();
    }

    public sealed class FabricPieceOutlineReference
    {
        public UnionKeyOrId S0ShapeLine { get; set; }

        public UnionKeyOrId S1ShapeLine { get; set; }
    }

    /// <summary>
    /// The lines that the grading configuration measures its length, width and height on.
    /// </summary>
    public sealed class GradingConfigurationAssetReferences
    {
        public UnionKeyOrId ShapeLineReference { get; set; }

        public IShapeLineReferenceSet Length { get; set; } = new ShapeLineReferenceSet();

        public IShapeLineReferenceSet Width { get; set; } = new ShapeLineReferenceSet();

        public IShapeLineReferenceSet Height { get; set; } = new ShapeLineReferenceSet();
    }

    /// <summary>
    /// The grading's measurement parameters: whether its measurements are scaled (an old file's
    /// stitch density add-ons are doubled on load when they are) and the assets of its default
    /// line values.
    /// </summary>
    public sealed class MeasurementParameterReferences
    {
        public bool IsScaled { get; set; }

        public DefaultShapeLineValueReferences DefaultShapeLineValues { get; } = new DefaultShapeLineValueReferences();
    }

    public sealed class DefaultShapeLineValueReferences
    {
        public UnionKeyOrId ShapeLineReference { get; set; }

        public UnionKeyOrId ShapeMarkReference { get; set; }

        public UnionKeyOrId StartOffsetShapeMarkReference { get; set; }

        public UnionKeyOrId EndOffsetShapeMarkReference { get; set; }

        public UnionKeyOrId TolerancePlusShapeLineReference { get; set; }

        public UnionKeyOrId ToleranceMinusShapeLineReference { get; set; }
    }

    /// <summary>
    /// The type of a shape line as its <c>LineType</c> number holds it: a plain line (None) or a
    /// line that others are placed by (Reference), as the merge of a size loaded twice reads it.
    /// </summary>
    public enum ShapeLineType
    {
        None,
        Reference,
        // A construction line, which the DXF export walks without its sub lines.
        Cline,
        // The outline and spline lines whose sub lines the single shape business copies with their references.
        Contour,
        Spline
    }

    /// <summary>
    /// The keys of the lines a single shape is outlined by: those of its base element
    /// (<see cref="IShapeElement.ShapeLineKeys"/>), changed in place.
    /// </summary>
    public sealed class ShapeLineKeyList : IEnumerable<Key16>
    {
        private readonly IShapeElement element;

        public ShapeLineKeyList(IShapeElement element) => this.element = element;

        private Key16[] Keys => element?.ShapeLineKeys ?? new Key16[0];

        /// <summary>
        /// Replaces the key by the other one: its first place, or with all each place it holds.
        /// </summary>
        public void Replace(Key16 key, Key16 replacement, bool all)
        {
            var keys = Keys;
            for (var i = 0; i < keys.Length; i++)
            {
                if (keys[i] != key) { continue; }
                keys[i] = replacement;
                if (!all) { break; }
            }
            if (element != null) { element.ShapeLineKeys = keys; }
        }

        public bool Remove(Key16 key)
        {
            var keys = new List<Key16>(Keys);
            if (!keys.Remove(key)) { return false; }
            element.ShapeLineKeys = keys.ToArray();
            return true;
        }

        public IEnumerator<Key16> GetEnumerator() => ((IEnumerable<Key16>)Keys).GetEnumerator();

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
