/*
 * Adds to TableItemRefShapeMark plain properties for position, size, anchor, alignment and
 * transform, with no change notice. It also adds a family of private setters. Each setter stores
 * one field and then calls OnTableItemChanged with the matching TableItemRefShapeMarkProperties
 * value. The field is always written before the notice, so a listener that reads the item back
 * when notified sees the new value.
 */
using System.Windows;

using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Melnoro.Tables.Shape
{
    /// <summary>
    /// The shape mark item's members that its other piece calls: the
    /// default number of knitting elements (0, the value Save leaves out), the setters that undo,
    /// redo and copy go through (each stores the value and tells the listeners, recording no undo
    /// step), and the values an older file's position info and flags carry, kept as set.
    /// </summary>
    internal sealed partial class TableItemRefShapeMark
    {
        /// <summary>
        /// This is a const, so its value is built into each use at compile time.
        /// </summary>
        private const int DefaultNumberOfKnittingElements = 0;

        public bool Hidden { get; set; }

        public int StitchDensity { get; set; }

        public bool Locked { get; set; }

        public Position<double> PositionInUnit { get; set; }

        public Position<double> SizeInUnit { get; set; }

        public Position<double> AnchorInUnit { get; set; }

        /// <summary>
        /// Both alignments come from System.Windows. Their defaults are the first enum members, so
        /// an unset mark reads as HorizontalAlignment.Left and VerticalAlignment.Top.
        /// </summary>
        public HorizontalAlignment HorizontalAlignment { get; set; }

        public VerticalAlignment VerticalAlignment { get; set; }

        public double Rotation { get; set; }

        /// <summary>
        /// Scale starts at 0, not 1, until it is set. Code that multiplies by it gets 0 for a mark
        /// whose scale was never given.
        /// </summary>
        public double Scale { get; set; }

        private void setShapeMarkKind(ShapeMarkKind value)
        {
            // The field is assigned before the notice, so a handler that reads the kind back sees
            // the new value. There is no equality test, so setting the same value again still
            // raises the notice.
            this.shapeMarkKind = value;
            this.OnTableItemChanged(TableItemRefShapeMarkProperties.ShapeMarkKind);
        }

        private void setName(string value)
        {
            this.name = value;
            this.OnTableItemChanged(TableItemRefShapeMarkProperties.Name);
        }

        private void setPositionAtShapeLine(ShapeMarkLinePos value)
        {
            this.positionAtShapeLine = value;
            this.OnTableItemChanged(TableItemRefShapeMarkProperties.PositionAtShapeLine);
        }

        private void setMarkContentKind(MarkContentKind value)
        {
            this.markContentKind = value;
            this.OnTableItemChanged(TableItemRefShapeMarkProperties.MarkContentKind);
        }

        private void setKnittingElement(UnionKeyOrId value)
        {
            this.knittingElement = value;
            this.OnTableItemChanged(TableItemRefShapeMarkProperties.KnittingElement);
        }

        private void setKnittingElementAlignment(ShapeSide value)
        {
            this.knittingElementAlignment = value;
            this.OnTableItemChanged(TableItemRefShapeMarkProperties.KnittingElementAlignment);
        }

        private void setNumberOfKnittingElements(int value)
        {
            // Any int is stored, with no check for negatives. Setting 0 returns the item to the
            // default count.
            this.numberOfKnittingElements = value;
            this.OnTableItemChanged(TableItemRefShapeMarkProperties.NumberOfKnittingElements);
        }

        private void setPatternElement(UnionKeyOrId value)
        {
            this.patternElement = value;
            this.OnTableItemChanged(TableItemRefShapeMarkProperties.PatternElement);
        }

        private void setPatternElementAlignment(ShapeSideAnchor value)
        {
            this.patternElementAlignment = value;
            this.OnTableItemChanged(TableItemRefShapeMarkProperties.PatternElementAlignment);
        }

        private void setOffsetInUnitAtShapeLine(Position<double> value)
        {
            this.offsetInUnitAtShapeLine = value;
            this.OnTableItemChanged(TableItemRefShapeMarkProperties.OffsetInUnitAtShapeLine);
        }

        private void setOffsetInStitchesAtShapeLine(Position<int> value)
        {
            this.offsetInStitchesAtShapeLine = value;
            this.OnTableItemChanged(TableItemRefShapeMarkProperties.OffsetInStitchesAtShapeLine);
        }

        private void setZIndex(int value)
        {
            this.zIndex = value;
            // The z-index is stored as given, and nothing here reorders the other marks when it
            // changes.
            this.OnTableItemChanged(TableItemRefShapeMarkProperties.ZIndex);
        }
    }
}
