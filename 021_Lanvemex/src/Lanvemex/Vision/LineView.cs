using System.Collections.Generic;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Shape;

namespace Lanvemex.Vision
{
    /// <summary>
    /// Graphical representation of one line (sub-shape) of a <see cref="ShapeView"/>: a segment
    /// from <see cref="TopLeft"/> (its start, set when the shape resolves its chain) by
    /// <see cref="Width"/> and <see cref="Height"/>, with the range data it draws and the remarks
    /// attached to it.
    /// </summary>
    internal sealed class LineView
    {
        private static int updateCount;

        private readonly List<RemarkView> attachedRemarks = new List<RemarkView>();
        private readonly int elementCount;

        internal LineView(ShapeElementType elementType, Key16 shapeRangeData, int width, int height, int elementCount)
        {
            ElementType = elementType;
            ShapeRangeData = shapeRangeData;
            Width = width;
            Height = height;
            ShapeWidth = width;
            ShapeHeight = height;
            this.elementCount = elementCount;
            HasSubElements = elementCount > 0;
            IsStepElement = elementCount > 0;
        }

        /// <summary>
        /// A copy of a line, as the shape inserts for step repetitions and sub-elements: it takes
        /// the line's type, size, steps and keys, but no remarks and no sub-elements of its own.
        /// </summary>
        internal LineView(LineView source, bool isCopy)
        {
            ElementType = source.ElementType;
            ShapeRangeData = source.ShapeRangeData;
            AssociatedRangeDataKey = source.AssociatedRangeDataKey;
            Width = source.Width;
            Height = source.Height;
            ShapeWidth = source.ShapeWidth;
            ShapeHeight = source.ShapeHeight;
            StepSize = source.StepSize;
            IsSubLine = source.IsSubLine;
            IsLineEnd = source.IsLineEnd;
            ShapeMarkLinePos = source.ShapeMarkLinePos;
            IsReferenceToStepElement = source.IsReferenceToStepElement;
            IsCopy = isCopy;
        }

        internal ShapeElementType ElementType { get; }

        internal Key16 ShapeRangeData { get; }

        internal Key16 AssociatedRangeDataKey { get; set; }

        internal bool IsCopy { get; }

        internal bool IsFirstSubShape { get; set; }

        internal bool IsLineEnd { get; set; }

        internal bool IsSubLine { get; set; }

        internal int Width { get; set; }

        internal int Height { get; set; }

        internal int ShapeWidth { get; set; }

        internal int ShapeHeight { get; set; }

        internal Dimension<int> StepSize { get; set; }

        internal LineLocation ShapeMarkLinePos { get; set; }

        internal Position<int> ShapePosition { get; set; }

        internal Position<int> TopLeft => ShapePosition;

        internal Position<int> BottomRight => new Position<int>(ShapePosition.X + Width, ShapePosition.Y + Height);

        internal bool IsReferenceToStepElement { get; set; }

        internal bool HasReferenceToStepElement => IsReferenceToStepElement;

        internal bool IsStepElement { get; set; }

        internal bool IsAfterStepElement { get; set; }

        internal bool HasSubElements { get; set; }

        /// <summary>
        /// The number of sub-elements the shape still has to insert for this line; none once they
        /// are inserted (<see cref="HasSubElements"/> cleared).
        /// </summary>
        internal int ElementCount => HasSubElements ? elementCount : 0;

        internal IEnumerable<RemarkView> AttachedRemarks => attachedRemarks;

        internal Dimension<int> RangeDataSize { get; private set; }

        internal Position<int> RangeDataPosition { get; private set; }

        internal static bool IsUpdating => updateCount > 0;

        internal static void BeginUpdate()
        {
            updateCount++;
        }

        internal static void EndUpdate()
        {
            if (updateCount > 0)
            {
                updateCount--;
            }
        }

        internal void AddRemark(RemarkView remark)
        {
            attachedRemarks.Add(remark);
        }

        internal void RemoveRemark(RemarkView remark)
        {
            attachedRemarks.Remove(remark);
        }

        internal void LoadShape(PatternMarkAccessor accessor)
        {
            accessor.LoadRangeData(ShapeRangeData, TopLeft);
        }

        /// <summary>
        /// Adds the line's range data key and, where it has one, its associated key.
        /// </summary>
        internal void AddUsedRangeDataKeys(HashSet<ushort> usedRangeDataKeys)
        {
            usedRangeDataKeys.Add(ShapeRangeData.Key);
            if (!AssociatedRangeDataKey.Equals(Key16.Empty))
            {
                usedRangeDataKeys.Add(AssociatedRangeDataKey.Key);
            }
        }

        /// <summary>
        /// The range data takes the line's current size.
        /// </summary>
        internal void ResizeRangeData()
        {
            RangeDataSize = new Dimension<int>(Width, Height);
        }

        /// <summary>
        /// The range data takes the line's current start.
        /// </summary>
        internal void UpdateRangeData()
        {
            RangeDataPosition = ShapePosition;
        }
    }
}
