using System.Collections.Generic;
using System.Linq;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.State;

namespace Lanvemex.Vision.PatternBusiness.Repetitions
{
    /// <summary>
    ///     Represents a rectangular area of repetition that can be moved around.
    /// </summary>
    internal sealed class RepetitionArea
    {
        /// <summary>
        ///     The four rectangles that define the repetition area: start rectangle,
        ///     first and second repetition rectangle and end rectangle.
        /// </summary>
        private CartesianRectangle mSourceEndRectangle;

        /// <summary>
        /// Together these four fields hold the start, repeat and end rectangles described above.
        /// </summary>
        private CartesianRectangle mSourceRepeat1Rectangle; // See above.
        private CartesianRectangle mSourceRepeat2Rectangle; // See above.
        private CartesianRectangle mSourceStartRectangle; // See above.

        /// <summary>
        /// These are repetition positions without the moved offset. They are filled by IsVisible
        /// and read through RepetitionsPos.
        /// </summary>
        private readonly List<Position<int>> mCalculatedRectanglesPos = new List<Position<int>>();
        private Position<int> mEndPos;
        private Position<int> mOffset;
        private Position<int> mRepeat1Pos;
        private Position<int> mStartPos;

        public RepetitionArea(CartesianRectangle repeat1Rectangle, CartesianRectangle repeat2Rectangle)
        {
            Init( repeat1Rectangle, repeat2Rectangle);
        }

        public RepetitionArea(CartesianRectangle startRectangle,
                              CartesianRectangle repeat1Rectangle,
                              CartesianRectangle repeat2Rectangle,
                              CartesianRectangle endRectangle)
        {
            Init( startRectangle, repeat1Rectangle, repeat2Rectangle, endRectangle);
        }

        /// <summary>
        ///     A nr used for debugging purposes
        /// </summary>
        public int DebugNr { get; set; }

        /// <summary>
        ///     Returns true if the area is horizontal. Horizontal means two or more calculated
        ///     repetitionLayoutAreas are next to each other in horizontal direction, resulting
        ///     in a row of repetitionLayoutAreas.
        ///     1 2 3
        ///     If a repetitionLayoutArea of horizontal body repetition is moved from 1 to 3, the
        ///     area is moved along the row.
        /// </summary>
        public bool IsHorizontal => StartPos.X < 1 || Repeat1Pos.X < 1 || EndPos.X < 1 || 
                                    RepetitionsPos.Exists( calculatedRectanglePos => calculatedRectanglePos.X < 1);

        /// <summary>
        ///     Returns true if the area is vertical. Vertical means two or more calculated
        ///     repetitionLayoutAreas are positioned below/above each other, resulting in a column
        ///     of repetitionLayoutAreas.
        ///     2
        ///     3
        ///     1
        ///     If a repetitionLayoutArea of a vertical body repetition is moved from 1 to 3, the
        ///     area is moved vertical along the column.
        /// </summary>
        public bool IsVertical => StartPos.Y < 1 || Repeat1Pos.Y < 1 || EndPos.Y < 1 ||
                                  RepetitionsPos.Exists(calculatedRectanglePos => calculatedRectanglePos.Y < 1);

        /// <summary>
        ///     Returns true if the area is moved horizontal in Design view. The position in the
        ///     machine view moves automatic. At beginning (move in design mode) the machine
        ///     stroke bias can differ from the design stroke bias.
        /// </summary>
        public bool IsMoveHorizontal { get; set; }

        /// <summary>
        ///     Returns true if the area is moved vertical in Machine view.
        ///     The Design view moves automatic and at beginning (move in machine mode) the machines
        ///     repeat height can differ from the designs repeat height.
        /// </summary>
        public bool IsMoveVertical { get; set; }

        /// <summary>
        ///     Returns true if the area is moved vertical in Design view.
        ///     The position in the machine view moves automatic.At beginning(move in design mode) the machine
        ///     repeat height can differ from the designs repeat height.
        ///     Note: this property is really only evaluated in design view.The property is checked when dragging the repetition
        ///     element vertically up and its position has at least passed the middle of the top 2-row needle bed rectangle. In
        ///     this case the property is set to true - which means: after passing the middle the element will not be shifted upwards.
        /// </summary>
        public bool IsMoveVerticalDesign { get; set; }

        /// <summary>
        ///     The offset between two successive repetitions of the area.
        /// </summary>
        public Dimension<int> RepetitionOffset { get; private set; }

        public CartesianRectangle SourceEndRectangle
        {
            get { return mSourceEndRectangle; }

            private set { mSourceEndRectangle = value; }
        }

        public CartesianRectangle SourceRepeat1Rectangle
        {
            get { return mSourceRepeat1Rectangle; }

            private set { mSourceRepeat1Rectangle = value; }
        }

        public CartesianRectangle SourceRepeat2Rectangle
        {
            get { return mSourceRepeat2Rectangle; }

            private set { mSourceRepeat2Rectangle = value; }
        }

        public CartesianRectangle SourceStartRectangle
        {
            get { return mSourceStartRectangle; }

            private set { mSourceStartRectangle = value; }
        }

        /// <summary>
        ///     Returns the position of the end rectangle including the moved offset
        /// </summary>
        public Position<int> EndPos => AddOffset( mEndPos);

        /// <summary>
        ///     Returns the position of the first repetition rectangle including the moved offset
        /// </summary>
        public Position<int> Repeat1Pos => AddOffset( mRepeat1Pos);

        /// <summary>
        ///     Returns a list of calculated repetition area positions
        /// </summary>
        public List<Position<int>> RepetitionsPos =>
            mCalculatedRectanglesPos.Select( AddOffset).ToList();

        /// <summary>
        ///     Returns the position of the start rectangle including the moved offset
        /// </summary>
        public Position<int> StartPos => AddOffset( mStartPos);

        /// <summary>
        ///     Calculates the positions of the given number of repetitions and moves the end
        ///     position behind the last repetition.
        /// </summary>
        /// <param name="repetitionHeight">No of repetitions.</param>
        public bool IsVisible( int repetitionHeight)
        {
            if ( repetitionHeight < 1)
            {
                return false;
            }
            // An unset repeat rectangle means there is nothing to repeat, so no positions are
            // calculated and the stored end position stays as it was.
            if ( SourceRepeat1Rectangle == CartesianRectangle.Empty || SourceRepeat2Rectangle == CartesianRectangle.Empty)
            {
                return false;
            }
            // The end position is moved on by one offset for each repetition beyond the first. For
            // example, with an offset of (20, 0) and 3 repetitions, X grows by 40. The move starts
            // from the source end position on each call.
            mEndPos = new Position<int>(
                SourceEndRectangle.Location.X + ( repetitionHeight - 1) * RepetitionOffset.Width,
                SourceEndRectangle.Location.Y + ( repetitionHeight - 1) * RepetitionOffset.Height);
            // The list is rebuilt on each call, so only the last requested count is kept.
            mCalculatedRectanglesPos.Clear();
            // The count starts at 1, so the first calculated position is one offset past repeat 1,
            // which is where repeat 2 lies. For example, with repeat 1 at (10, 5), an offset of
            // (20, 0) and 3 repetitions, the positions are (30, 5), (50, 5) and (70, 5).
            for ( int i = 1; i <= repetitionHeight; ++i)
            {
                mCalculatedRectanglesPos.Add( new Position<int>(
                                                  mRepeat1Pos.X + i * RepetitionOffset.Width,
                                                  mRepeat1Pos.Y + i * RepetitionOffset.Height));
            }
            return true;
        }

        /// <summary>
        ///     A debug string that displays all available members in a string.
        /// </summary>
        public string DebugString()
        {
            return string.Format( "Area_nr:{0} SourceRepeat1Rectangle:{1} RepetitionOffset:{2} " +
                                  "StartPos:{3} EndPos:{4} CalculatedRectanglesPos:{{{5}}}",
                                  DebugNr, SourceRepeat1Rectangle, RepetitionOffset, StartPos, EndPos, RepetitionsPos);
        }

        /// <summary>
        ///     Calculates the repetition offset from the visual row numbers of the two repetition rectangles.
        /// </summary>
        /// <param name="stateData">Actual state data that is relevant.</param>
        /// <returns>The repetition width and the visual row distance of the repetitions.</returns>
        public Dimension<int> GetRepetitionOffset( IStateDataBase stateData)
        {
            // Both rows are looked up by the bottom edge of their rectangle. The offset height is
            // the distance in visual row numbers rather than in source rows. For example, visual
            // rows 12 and 20 give a height of 8.
            int row0 = stateData.GetRowByIndex( SourceRepeat1Rectangle.Bottom)
                .GetOrDefault<IControlDataRowNumberVisual>( ControlDataKind.RowNumberVisual).Number;
            int row1 = stateData.GetRowByIndex( SourceRepeat2Rectangle.Bottom)
                .GetOrDefault<IControlDataRowNumberVisual>( ControlDataKind.RowNumberVisual).Number - row0;
            // Only the height is recalculated here, and the width from RepetitionOffset is kept as
            // it is.
            return new Dimension<int>( RepetitionOffset.Width, row1);
        }

        /// <summary>
        ///     Initializes the repetition areas with two rectangles.
        /// </summary>
        /// <param name="repeat1Rectangle">The repeat1Rectangle.</param>
        /// <param name="repeat2Rectangle">The repeat2Rectangle.</param>
        public void Init( CartesianRectangle repeat1Rectangle, CartesianRectangle repeat2Rectangle)
        {
            // With only two rectangles, the start and end areas are set to Empty.
            SourceStartRectangle = CartesianRectangle.Empty;
            SourceRepeat1Rectangle = repeat1Rectangle;
            SourceRepeat2Rectangle = repeat2Rectangle;
            SourceEndRectangle = CartesianRectangle.Empty;
            // The offset is the step from repeat 1 to repeat 2, measured on left and bottom edges.
            // For example, repeat 1 at left 10 and bottom 5 with repeat 2 at left 30 and bottom 5
            // gives (20, 0). This overload leaves the stored start, repeat and end positions
            // unchanged.
            RepetitionOffset = new Dimension<int>(
                SourceRepeat2Rectangle.Left - SourceRepeat1Rectangle.Left,
                SourceRepeat2Rectangle.Bottom - SourceRepeat1Rectangle.Bottom);
        }

        /// <summary>
        ///     Initializes the repetition areas with four rectangles.
        /// </summary>
        /// <param name="startRectangle">The startRectangle.</param>
        /// <param name="repeat1Rectangle">The repeat1Rectangle.</param>
        /// <param name="repeat2Rectangle">The repeat2Rectangle.</param>
        /// <param name="endRectangle">The endRectangle.</param>
        public void Init(
            CartesianRectangle startRectangle,
            CartesianRectangle repeat1Rectangle,
            CartesianRectangle repeat2Rectangle,
            CartesianRectangle endRectangle)
        {
            SourceStartRectangle = startRectangle;
            SourceRepeat1Rectangle = repeat1Rectangle;
            SourceRepeat2Rectangle = repeat2Rectangle;
            SourceEndRectangle = endRectangle;
            // The positions are taken from the bottom-left corners and are kept apart from
            // mOffset, so moving the area never changes these base values.
            mStartPos = SourceStartRectangle.Location;
            mRepeat1Pos = SourceRepeat1Rectangle.Location;
            mEndPos = SourceEndRectangle.Location;
            // This is the same step calculation as in the two-rectangle overload, so both ways of
            // setting up give the same offset.
            RepetitionOffset = new Dimension<int>(
                SourceRepeat2Rectangle.Left - SourceRepeat1Rectangle.Left,
                SourceRepeat2Rectangle.Bottom - SourceRepeat1Rectangle.Bottom);
        }

        /// <summary>
        ///     Moves the area by the given offsets.
        /// </summary>
        /// <param name="offsetX">Horizontal position offset</param>
        /// <param name="offsetY">Vertical position offset</param>
        public void MoveBy( int offsetX, int offsetY)
        {
            // Offsets add up across calls, so two moves of (1, 0) give the same result as one move
            // of (2, 0).
            mOffset.X += offsetX;
            mOffset.Y += offsetY;
        }

        /// <summary>
        ///     Updates the moved offset to Zero, restores the source positions and
        ///     the calculated repeats are empty.
        /// </summary>
        public void ResetOffset()
        {
            // The offset is cleared and the base positions are taken again from the source
            // rectangles. This undoes both MoveBy and the end shift made by IsVisible.
            mOffset = new Position<int>();
            mStartPos = SourceStartRectangle.Location;
            mRepeat1Pos = SourceRepeat1Rectangle.Location;
            mEndPos = SourceEndRectangle.Location;
            // The calculated repetitions are dropped, so RepetitionsPos is empty until IsVisible
            // runs again.
            mCalculatedRectanglesPos.Clear();
        }

        /// <summary>
        ///     Position with consideration of the moved offset.
        /// </summary>
        private Position<int> AddOffset( Position<int> position)
        {
            // Every public position is reported through this method, so the stored values stay
            // unmoved and the offset is applied when they are read.
            return new Position<int>(position.X + mOffset.X, position.Y + mOffset.Y);
        }
    }
}
