using System;
using System.Collections.Generic;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Vision
{
    /// <summary>
    /// A spike line of a shape: its coordinates and side positions (IReadWriteShapeLine), its
    /// reference line and mark, its step counts and corrections and the keys of its reference
    /// marks, which its loader (ShapeLine.DataProvider) fills from the line's XML form.
    /// </summary>
    internal sealed partial class ShapeLine : IReadWriteShapeLine
    {
        private readonly List<Key16> refMarks = new List<Key16>();

        public ShapeLineCoordinates Coordinates { get; } = new ShapeLineCoordinates();

        public ShapeLinePoint LineBase { get; } = new ShapeLinePoint();

        public double ApproximatePercent { get; set; }

        public ShapeMultiStepSpikeType MultiStepSpikeType { get; set; }

        public UnionKeyOrId? ReferenceLine { get; set; }

        public UnionKeyOrId? MarkRef { get; set; }

        public ushort StepsCountUp { get; set; }

        public ushort StepsCountDown { get; set; }

        public ushort StepsCountLeft { get; set; }

        public ushort StepsCountRight { get; set; }

        public ushort OffsetVertical { get; set; }

        public ushort OffsetHorizontal { get; set; }

        public Guid NameOfTemplate { get; set; }

        /// <summary>
        /// The keys of the shape mark table's items that belong to this line, in the order added.
        /// </summary>
        public IReadOnlyList<Key16> RefMarks => refMarks;

        public void AddRefMark(Key16 key)
        {
            refMarks.Add(key);
        }

        /// <summary>
        /// Adds a mark made for this line to the shape mark table and keeps its key.
        /// </summary>
        private void AddRefMarks(ITableRefShapeMark references, ITableItemRefShapeMark refItem)
        {
            references.Add(refItem);
            AddRefMark(refItem.Key);
        }
    }
}
