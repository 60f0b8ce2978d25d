namespace Lanvemex.Components.ViewModelFactory
{
    using System.Windows;

    using JetBrains.Annotations;

    using Lanvemex.Components.Data;
    using Lanvemex.Components.Data.PatternData.Tables;

    /// <summary>
    /// Interface to all items in <see cref="ITablePositionInfoBaseViewModel" /> and ITablePositionInfoBaseViewModelT
    /// </summary>
    public interface ITableItemRefPositionInfoBaseViewModel : ITableItemRefBaseViewModel
    {
        // ReSharper disable once HiddenBaseClass
        new ITableItemRefPositionInfoBase DataItem
        {
            // The new keyword narrows DataItem to ITableItemRefPositionInfoBase. The generic
            // interface below narrows it again to TDataTableItem.
            get;
        }

        /// <summary>
        /// The fixed and moved flags are kept per axis, so X and Y are set independently.
        /// </summary>
        /// <summary>
        /// Gets whether the position is on a seam: a shape line marked as seam.
        /// </summary>
        bool IsSeam { get; }

        bool IsAbsolutePositionXFixedAllSizes
        {
            get; set;
        }

        bool IsAbsolutePositionYFixedAllSizes
        {
            get; set;
        }

        bool IsAbsolutePositionXMovedInternal
        {
            get; set;
        }

        bool IsAbsolutePositionYMovedInternal
        {
            get; set;
        }

        /// <summary>
        /// This is the Point form of the position. X and Y are also exposed as separate doubles
        /// further down, and both forms are settable.
        /// </summary>
        Point AbsolutePositionInCm
        {
            get; set;
        }

        /// <summary>
        /// The target position is a separate settable Point, independent of AbsolutePositionInCm.
        /// </summary>
        Point TargetPositionInCm
        {
            get; set;
        }

        /// <summary>Stores the absolute shape position in cm to restore the position after changing the unit.</summary>
        /// <value>The absolute position in cm.</value>
        Point LastAbsolutePositionInCm
        {
            get; set;
        }

        /// <summary>
        /// The internal position is a fourth settable Point, next to the absolute, target and last
        /// positions.
        /// </summary>
        Point AbsolutePositionInternalInCm
        {
            get; set;
        }

        /// <summary>Gets or sets a value indicating whether [relative moving inside group] is fixed x.</summary>
        /// <value><c>true</c> if [relative moving inside group fixed x]; otherwise, <c>false</c>.</value>
        bool IsRelativeMovingInsideGroupFixedX
        {
            get; set;
        }

        /// <summary>Gets or sets a value indicating whether [relative moving inside group] is fixed y.</summary>
        /// <value><c>true</c> if [relative moving inside group fixed y]; otherwise, <c>false</c>.</value>
        bool IsRelativeMovingInsideGroupFixedY
        {
            get; set;
        }

        /// <summary>
        /// The group position is given as a percentage, not in cm like the Point members.
        /// </summary>
        Position<double> GroupPositionInPercentage
        {
            get; set;
        }

        /// <summary>
        /// This is the X coordinate in cm as a double. AbsolutePositionInCm holds the same axis as
        /// part of a Point.
        /// </summary>
        double AbsolutePositionXInCm
        {
            get; set;
        }

        double AbsolutePositionYInCm
        {
            get; set;
        }

        /// <summary>
        /// Gets or sets the Grading point of the shape.
        /// </summary>
        Key16 GradingPointKey
        {
            get; set;
        }

        /// <summary>
        /// Gets or sets the Grading point of the shape.
        /// </summary>
        // ReSharper disable once HiddenBaseClass
        ITableItemGradingPointViewModel TableItemGradingPointViewModel
        {
            get;
        }

        /// <summary>Gets the knitting range placement collection.</summary>
        /// <value>The knitting range placement collection.</value>
        System.Collections.ObjectModel.ReadOnlyObservableCollection<IKnittingRangePlacementDataViewModel> KnittingRangePlacementCollection
        {
            get;
        }

        /// <summary>
        /// IsShapeLine and IsShapeMark are get-only. Nothing in this interface forces only one of
        /// them to be true.
        /// </summary>
        bool IsShapeLine
        {
            get;
        }

        bool IsShapeMark
        {
            get;
        }

        /// <summary>
        /// Gets the shape of the current size.
        /// </summary>
        ISingleShapeViewModel SingleShapeViewModel
        {
            get;
        }

        /// <summary>Creates a new data instance of a new <see cref="KnittingRangePlacementDataViewModel" />.</summary>
        /// <returns>The new data instance.</returns>
        IKnittingRangePlacementData CreateKnittingRangePlacementData();

        /// <summary>Adds the knitting range placement data.</summary>
        /// <param name="knittingRangePlacementData">The knitting range placement data.</param>
        /// <returns>New added view model.</returns>
        IKnittingRangePlacementDataViewModel AddKnittingRangePlacementData([NotNull] IKnittingRangePlacementData knittingRangePlacementData);

        /// <summary>
        /// The [NotNull] attribute applies to the array itself, which must not be null.
        /// </summary>
        void AddKnittingRangePlacementDataRange([NotNull] IKnittingRangePlacementData[] knittingRangePlacementData);

        /// <summary>Removes the knitting range placement data.</summary>
        /// <param name="knittingRangePlacementData">The knitting range placement data.</param>
        /// <returns>True if the connection was removed false if the connection is not part of the kind collection.</returns>
        bool RemoveKnittingRangePlacementData([NotNull] IKnittingRangePlacementData knittingRangePlacementData);

        /// <summary>Clears all knitting range placement data.</summary>
        void ClearAllKnittingRangePlacementData();

        /// <summary>Gets whether no shape line or mark of the single shape lies right of this point.</summary>
        bool IsRightmostPoint();

        /// <summary>Gets whether no shape line or mark of the single shape lies below this point.</summary>
        bool IsLowestPoint();

        /// <summary>
        /// True when another point of the same single shape stands at this point's position.
        /// </summary>
        bool HasSamePosition();

        /// <summary>
        /// True when another point of the same single shape stands in this point's column (the
        /// same X).
        /// </summary>
        bool HasSamePositionColumn();
    }

    /// <summary>
    /// Interface to all items in <see cref="ITablePositionInfoBaseViewModel"/>
    /// </summary>
    /// <typeparam name="TDataTableItem">The type of the data table item.</typeparam>
    public interface ITableItemRefPositionInfoBaseViewModel<out TDataTableItem> : ITableItemRefBaseViewModel<TDataTableItem>, ITableItemRefPositionInfoBaseViewModel
        where TDataTableItem : ITableItemRefPositionInfoBase
    {
        // ReSharper disable once HiddenBaseClass
        new TDataTableItem DataItem
        {
            // The out modifier on TDataTableItem is allowed because its only use here is the
            // get-only DataItem.
            get;
        }
    }
}
