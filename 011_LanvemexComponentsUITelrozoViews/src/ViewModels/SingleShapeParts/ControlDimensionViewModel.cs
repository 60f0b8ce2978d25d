/*
 * Shows one control dimension between two grading points, taking its displayed value, offset and
 * orientation from a table item and a size-specific item. The constructor wires change events
 * before computing the base class's start and end points. Edits to the offset are written back to
 * the table item inside a transaction. A change of offset or length in stitches marks control
 * dimensions for refresh after the transaction, and Cleanup unsubscribes both handlers before
 * clearing the command cache.
 */
using Lanvemex.Components.Data;
using Lanvemex.Components.UI.TelrozoViews.Common.Helpers;
using Lanvemex.Components.UI.TelrozoViews.Common.Interfaces;
using Lanvemex.Components.ViewModelFactory;
using System;
using System.Collections.Generic;

namespace Lanvemex.Components.UI.TelrozoViews.Common.ViewModels.SingleShapeParts
{
    public class ControlDimensionViewModel : DimensionViewModelBase
    {
        public ControlDimensionViewModel(TelrozoSingleShapeViewModel telrozoSingleShapeViewModel, ITableItemControlDimensioningViewModel tableItemTableItemControlDimensioningViewModel, ISizeSpecificControlDimensioningViewModel sizeSpecificControlDimensioningViewModel, ITelrozoGradingPoint startGradingPoint, ITelrozoGradingPoint endGradingPoint, int stitchDensityTransitionValue)
            : base(telrozoSingleShapeViewModel, startGradingPoint, endGradingPoint)
        {
            TableItemControlDimensioningViewModel = tableItemTableItemControlDimensioningViewModel;
            SizeSpecificControlDimensioningViewModel = sizeSpecificControlDimensioningViewModel;
            StitchDensityTransitionValue = stitchDensityTransitionValue;

            AttachEvents();

            // IsHorizontal must be set before the point calculation below, which reads it and
            // OffsetToStartPoint to choose the axis of the offset; with no table item the
            // dimension is treated as vertical with offset 0.
            IsHorizontal = TableItemControlDimensioningViewModel?.IsHorizontal ?? false;

            CalculateDimensionUiPointsOfGradingPoints();
        }

        public int StitchDensityTransitionValue { get; }
        public ISizeSpecificControlDimensioningViewModel SizeSpecificControlDimensioningViewModel { get; }
        public ITableItemControlDimensioningViewModel TableItemControlDimensioningViewModel { get; }
        internal sealed override double DimensionValueInCm
        {
            // The value returned is the length in stitches from the size-specific item, or 0 when
            // that item is missing; the setter discards assignments.
            get => SizeSpecificControlDimensioningViewModel?.LengthInStitches ?? 0;
            set
            {
            }
        }
        internal override bool IsHorizontal { get; }

        internal override double OffsetToStartPoint
        {
            get => TableItemControlDimensioningViewModel?.Offset ?? 0;
            set
            {
                // Each assignment is its own transaction, so the Offset change raised by the table
                // item reaches the handler below and flags control dimensions for refresh.
                using (new TransactionUnit(TransactionId.ModifyAssistanceObjectsControlDimension))
                {
                    TableItemControlDimensioningViewModel.Offset = value;
                }
            }
        }

        private void AttachEvents()
        {
            // Both items are subscribed under the table item's null check alone, so the
            // size-specific item is expected whenever the table item is present.
            if (TableItemControlDimensioningViewModel != null)
            {
                TableItemControlDimensioningViewModel.ItemChanged += TableItemControlDimensioningViewModelOnItemChanged;
                SizeSpecificControlDimensioningViewModel.ItemChanged += SizeSpecificControlDimensioningViewModelOnItemChanged;
            }
        }

        private void TableItemControlDimensioningViewModelOnItemChanged(object sender, EventArgs<Data.PatternData.Tables.TableItemRefControlDimensioningProperties> eventArgs)
        {
            var properties = eventArgs.Argument;

            if (properties == Data.PatternData.Tables.TableItemRefControlDimensioningProperties.Offset)
            {
                TelrozoSingleShapeViewModel.UpdateKindAfterTransaction |= UpdateKindAfterTransaction.ControlDimensions;
            }
        }

        private void SizeSpecificControlDimensioningViewModelOnItemChanged(object sender, EventArgs<Data.PatternData.Tables.SizeSpecificControlDimensioningDataProperties> eventArgs)
        {
            var properties = eventArgs.Argument;

            if (properties == Data.PatternData.Tables.SizeSpecificControlDimensioningDataProperties.LengthInStitches)
            {
                TelrozoSingleShapeViewModel.UpdateKindAfterTransaction |= UpdateKindAfterTransaction.ControlDimensions;
            }
        }

        public override void Cleanup()
        {
            if (TableItemControlDimensioningViewModel != null)
            {
                TableItemControlDimensioningViewModel.ItemChanged -= TableItemControlDimensioningViewModelOnItemChanged;
                SizeSpecificControlDimensioningViewModel.ItemChanged -= SizeSpecificControlDimensioningViewModelOnItemChanged;
            }

            base.Cleanup();
        }

        /// <summary>
        /// Yields a single eraser command whose can-execute check always returns true.
        /// </summary>
        protected override IEnumerable<ActionRibbonCommand> CreateActions()
        {
            // Delete Command
            var command = new ActionRibbonCommand(DeleteCommand_Executed, _ => true, false);
            ActionRibbonCommandHelper.InitAsEraserCommand(command);
            yield return command;
        }

        private void DeleteCommand_Executed()
        {
            // Deletion is delegated to the shared helper with the drawing tools controller and the
            // owning single shape; this view model itself is not passed.
            ViewModelCommandHelper.DeleteSelectedSingleShapePartsCommandHandler(TelrozoSingleShapeViewModel.TelrozoViewViewModelBase.DrawingToolsController, TelrozoSingleShapeViewModel);
        }
    }
}
