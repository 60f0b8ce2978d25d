using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.State;
using System;

namespace Lanvemex.Vision.DoubleBed
{
    /// <summary>
    /// One repetition unit of a double-bed band motif, laid out by the repetition calculator
    /// (<see cref="RepetitionCalculator"/>) from the four marked areas it finds together: the
    /// doublet pair (BlackN), its square (WhiteN), the horizontal marker touching the pair (BlackBCN)
    /// and the vertical marker touching that (WhiteBCN). The unit's geometry is a plain one: each
    /// repetition adds the horizontal marker's width and the
    /// vertical marker's height (negative where the marker lies left of, or below, the square); a
    /// replication repeats the horizontal marker side by side and moves the pair and the square that
    /// lie beyond the markers on by the added width and height.
    /// </summary>
    internal sealed class RepetitionUnit
    {
        private Position<int> offset;

        public RepetitionUnit(CartesianRectangle squareRange, CartesianRectangle doubletPairRange, CartesianRectangle horizontalMarkerRange, CartesianRectangle verticalMarkerRange)
        {
            SquareRange = squareRange;
            DoubletPairRange = doubletPairRange;
            HorizontalMarkerRange = horizontalMarkerRange;
            VerticalMarkerRange = verticalMarkerRange;
            InitialUnitSize = new Dimension<int>(
                horizontalMarkerRange.X < squareRange.X ? -horizontalMarkerRange.Width : horizontalMarkerRange.Width,
                verticalMarkerRange.Y < squareRange.Y ? -verticalMarkerRange.Height : verticalMarkerRange.Height);
            UnitSize = InitialUnitSize;
            ResetPosition();
        }

        /// <summary>The unit's number among the units of the calculator (kept as set).</summary>
        public int Index { get; set; }

        public CartesianRectangle SquareRange { get; }

        public CartesianRectangle DoubletPairRange { get; }

        public CartesianRectangle HorizontalMarkerRange { get; }

        public CartesianRectangle VerticalMarkerRange { get; }

        /// <summary>The growth of the unit by one repetition, as found.</summary>
        public Dimension<int> InitialUnitSize { get; }

        /// <summary>The growth of the unit by one repetition.</summary>
        public Dimension<int> UnitSize { get; }

        public bool IsWidthReference { get; set; }

        public bool IsHeightReference { get; set; }

        public bool IsIntraHeightReference { get; set; }

        /// <summary>Where the doublet pair is copied to (set by <see cref="PrepareReplication"/>).</summary>
        public Position<int> DoubletPairPosition { get; private set; }

        /// <summary>Where the square is copied to (set by <see cref="PrepareReplication"/>).</summary>
        public Position<int> SquarePosition { get; private set; }

        /// <summary>Where the markers are copied to, the horizontal marker's copies side by side.</summary>
        public ReplicatedPosition MarkerPosition { get; private set; }

        /// <summary>The repetition inside the unit: the whole unit.</summary>
        public Dimension<int> GetIntraRepetitionUnit(IStateDataBase stateData)
        {
            return UnitSize;
        }

        /// <summary>Moves the unit back to where it was found.</summary>
        public void ResetPosition()
        {
            offset = new Position<int>(0, 0);
            PrepareReplication(1);
        }

        public void MoveBy(int x, int y)
        {
            offset = new Position<int>(offset.X + x, offset.Y + y);
        }

        /// <summary>Sets the positions the unit's areas are copied to for the replication factor.</summary>
        public void PrepareReplication(int replicationFactor)
        {
            int addedWidth = Math.Max(0, replicationFactor - 1) * Math.Abs(UnitSize.Width);
            int addedHeight = Math.Max(0, replicationFactor - 1) * Math.Abs(UnitSize.Height);
            DoubletPairPosition = GetTargetPosition(DoubletPairRange, addedWidth, addedHeight);
            SquarePosition = GetTargetPosition(SquareRange, addedWidth, addedHeight);
            MarkerPosition = new ReplicatedPosition(
                new Position<int>(HorizontalMarkerRange.X + offset.X, HorizontalMarkerRange.Y + offset.Y),
                HorizontalMarkerRange.Width);
        }

        private Position<int> GetTargetPosition(CartesianRectangle range, int addedWidth, int addedHeight)
        {
            int x = range.X + offset.X;
            int y = range.Y + offset.Y;
            if (range.X >= HorizontalMarkerRange.X + HorizontalMarkerRange.Width)
            {
                x += addedWidth;
            }

            if (range.Y >= VerticalMarkerRange.Y + VerticalMarkerRange.Height)
            {
                y += addedHeight;
            }

            return new Position<int>(x, y);
        }

        /// <summary>
        /// A position and the copies beside it, one step apart: <see cref="Offset"/> gives the i-th
        /// copy's position; the position itself is the first.
        /// </summary>
        internal struct ReplicatedPosition
        {
            private readonly Position<int> position;

            private readonly int step;

            public ReplicatedPosition(Position<int> position, int step)
            {
                this.position = position;
                this.step = step;
            }

            public Position<int> Offset(int index)
            {
                return new Position<int>(position.X + (index * step), position.Y);
            }

            public static implicit operator Position<int>(ReplicatedPosition replicatedPosition)
            {
                return replicatedPosition.position;
            }
        }
    }
}
