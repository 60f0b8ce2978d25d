/*
 * Presents one grading dimension between two grading points in the single-shape view. Its length
 * and correction come from a size-specific dimensioning model, and its offset, orientation, master
 * flag and formula flag come from a concrete dimensioning model. The constructor stores both
 * models, subscribes to their ItemChanged events and computes the UI points once; Cleanup removes
 * those subscriptions again. Relevant model changes only OR the GradingDimensions flag onto the
 * owning shape's UpdateKindAfterTransaction, so the refresh waits until the transaction ends.
 * CreateActions yields nine ribbon commands in a fixed order, and the flip, invert and set-master
 * commands each run their business call inside a TransactionUnit.
 */
#region Using Directives

using ActiproSoftware.Windows.Controls.Ribbon.Input;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.UI.TelrozoViews.Common.DrawingTools;
using Lanvemex.Components.UI.TelrozoViews.Common.Helpers;
using Lanvemex.Components.UI.TelrozoViews.Common.Interfaces;
using Lanvemex.Components.UI.ITelrozoViews.DrawingTools;
using Lanvemex.Components.ViewModelFactory;
using Lanvemex.Extensions;
using System;
using System.Collections.Generic;
using System.Windows;

#endregion

namespace Lanvemex.Components.UI.TelrozoViews.Common.ViewModels.SingleShapeParts
{
    /// <summary>
    /// The grading dimension view model.
    /// </summary>
    public class GradingDimensionViewModel : DimensionViewModelBase
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="GradingDimensionViewModel"/> class.
        /// </summary>
        /// <param name="telrozoSingleShapeViewModel">
        /// The telrozo single shape view model.
        /// </param>
        /// <param name="concreteDimensioningViewModel">
        /// The concrete dimensioning view model.
        /// </param>
        /// <param name="sizeSpecificDimensioningViewModel">
        /// The size specific dimensioning view model.
        /// </param>
        /// <param name="startGradingPoint">The start grading point view model.</param>
        /// <param name="endGradingPoint">The end grading point view model.</param>
        public GradingDimensionViewModel(
            TelrozoSingleShapeViewModel telrozoSingleShapeViewModel, 
            IConcreteDimensioningViewModel concreteDimensioningViewModel,
            ISizeSpecificDimensioningViewModel sizeSpecificDimensioningViewModel,
            ITelrozoGradingPoint startGradingPoint, 
            ITelrozoGradingPoint endGradingPoint) :
            base(telrozoSingleShapeViewModel, startGradingPoint, endGradingPoint)
        {
            // Either model may be null. The getters below then fall back to defaults instead of
            // throwing.
            ConcreteDimensioningViewModel = concreteDimensioningViewModel;
            SizeSpecificDimensioningViewModel = sizeSpecificDimensioningViewModel;
            // Without a size-specific model the dimension value is 0 cm.
            DimensionValueInCm = SizeSpecificDimensioningViewModel?.LengthInCm ?? 0;

            // Decided only here: a correction of 0.5 cm gives true and 0 gives false. Without a
            // size-specific model the flag keeps its default of false. Later correction changes
            // are not written back into it by this class; they only raise the refresh flag.
            if (SizeSpecificDimensioningViewModel != null)
            {
                HasDimensionCorrectionValue =
                    !SizeSpecificDimensioningViewModel.CorrectionInCm.Equals(0);
            }

            // Subscribing happens before the UI points are computed. The grading points used are
            // the ones already handed to the base constructor.
            AttachEvents();
            CalculateDimensionUiPointsOfGradingPoints();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the concrete dimensioning view model.
        /// </summary>
        public IConcreteDimensioningViewModel ConcreteDimensioningViewModel
        {
            get;
            private set;
        }

        /// <inheritdoc />
        internal sealed override double DimensionValueInCm
        {
            // A plain stored value, set once in the constructor from LengthInCm. The size-specific
            // change handler does not update it.
            get;
            set;
        }

        /// <summary>
        /// Gets a value indicating whether has dimension correction value.
        /// </summary>
        public bool HasDimensionCorrectionValue
        {
            // Public setter, but this class assigns it only in the constructor.
            get;
            set;
        }

        /// <summary>
        /// Gets a value indicating whether is formula.
        /// </summary>
        internal bool IsFormula => ConcreteDimensioningViewModel?.TableItemDimensioningViewModel?.IsDependentOnFormula ?? false;

        /// <inheritdoc />
        internal sealed override bool IsHorizontal => ConcreteDimensioningViewModel?.TableItemDimensioningViewModel?.IsHorizontal ?? false;

        /// <summary>
        /// Gets or sets a value indicating whether this dimensioning is the master dimension.
        /// </summary>
        internal bool IsMasterDimension
        {
            // Without a concrete model the dimension counts as master (true), unlike IsHorizontal
            // and IsFormula, which fall back to false.
            get
            {
                return ConcreteDimensioningViewModel?.IsMasterDimension ?? true;
            }

            set
            {
                // Written straight to the concrete model without opening a TransactionUnit, unlike
                // OffsetToStartPoint.
                ConcreteDimensioningViewModel.IsMasterDimension = value;
            }
        }

        /// <inheritdoc />
        internal sealed override double OffsetToStartPoint
        {
            // Reads 0 when there is no concrete model.
            get => ConcreteDimensioningViewModel?.Offset ?? 0d;

            set
            {
                // The equality check avoids opening a transaction for a no-op. Setting 2.0 when
                // the offset is already 2.0 returns before any ChangeGradingDimensionDistance unit
                // is created.
                if (ConcreteDimensioningViewModel.Offset.Equals(value))
                {
                    return;
                }

                // The new offset is written inside this unit, and the unit is disposed when the
                // using block ends.
                using (new TransactionUnit(TransactionId.ChangeGradingDimensionDistance))
                {
                    ConcreteDimensioningViewModel.Offset = value;
                }
            }
        }

        /// <summary>
        /// Gets the size specific dimensioning view model.
        /// </summary>
        public ISizeSpecificDimensioningViewModel SizeSpecificDimensioningViewModel
        {
            get;
            private set;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Attach events.
        /// </summary>
        private void AttachEvents()
        {
            // Each handler is attached only when its model exists. Cleanup repeats the same null
            // checks so that it detaches exactly what was attached.
            if (ConcreteDimensioningViewModel != null)
            {
                ConcreteDimensioningViewModel.ItemChanged += ConcreteDimensioningViewModelOnItemChanged;
            }

            if (SizeSpecificDimensioningViewModel != null)
            {
                SizeSpecificDimensioningViewModel.ItemChanged += SizeSpecificDimensioningViewModelOnItemChanged;
            }
        }

        /// <inheritdoc />
        public override void Cleanup()
        {
            // A subscribed model holds a reference to this instance through the handler. Cleanup
            // detaches both handlers before base cleanup runs so that the model no longer calls
            // back into it.
            if (ConcreteDimensioningViewModel != null)
            {
                ConcreteDimensioningViewModel.ItemChanged -= ConcreteDimensioningViewModelOnItemChanged;
            }

            if (SizeSpecificDimensioningViewModel != null)
            {
                SizeSpecificDimensioningViewModel.ItemChanged -= SizeSpecificDimensioningViewModelOnItemChanged;
            }
            // Base cleanup runs last, after this class has released its own subscriptions.
            base.Cleanup();
        }

        /// <summary>
        /// Event method which is executed if the concrete dimensioning view model is changed.
        /// Updates the update kind after transaction.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="eventArgs">
        /// The event arguments.
        /// </param>
        private void ConcreteDimensioningViewModelOnItemChanged(object sender, EventArgs<ConcreteDimensioningDataProperties> eventArgs)
        {
            // Only the end grading point key and the master flag matter here; every other property
            // change is ignored.
            switch (eventArgs.Argument)
            {
                case ConcreteDimensioningDataProperties.EndGradingPointKey:
                case ConcreteDimensioningDataProperties.IsMasterDimension:
                    // The OR keeps flags other parts have already set. Several changes in one
                    // transaction therefore collapse into one GradingDimensions refresh.
                    TelrozoSingleShapeViewModel.UpdateKindAfterTransaction |= UpdateKindAfterTransaction.GradingDimensions;
                    break;
            }
        }

        /// <summary>
        /// Copy dimension execute method.
        /// </summary>
        /// <param name="obj">
        /// The obj.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        private bool CopyDimension_CanExecute(object obj)
        {
            // The copy command is enabled unconditionally.
            return true;
        }

        /// <summary>
        /// Copy dimension executed method.
        /// </summary>
        private void CopyDimension_Executed()
        {
            DrawingToolsController drawingToolsController = TelrozoSingleShapeViewModel.TelrozoViewViewModelBase.DrawingToolsController;

            // The active tool kind is recorded on the controller before the tool itself is
            // requested.
            drawingToolsController.CurrentActiveDrawingToolKind = TelrozoDrawingToolKind.CopyGradingDimension;

            // The cast yields null if the returned tool is not a CopyGradingDimensionDrawingTool;
            // the method then stops without starting anything.
            var action = drawingToolsController.SetDrawingTool(TelrozoDrawingToolKind.CopyGradingDimension) as CopyGradingDimensionDrawingTool;

           if (action == null)
           {
               return;
           }

            // Started as a single action, with this dimension, the controller's mouse-button
            // visual host and the last mouse-button position in cm.
            action.IsMultiAction = false;
            action.StartAction(drawingToolsController.MouseButtonActionTelrozoSingleShapeVisualHost, this, TelrozoSingleShapeViewModel.TelrozoViewViewModelBase.DrawingToolsController.MouseButtonActionPositionInCm);
        }

        /// <inheritdoc />
        protected override IEnumerable<ActionRibbonCommand> CreateActions()
        {
            // Edit is always enabled. Its handler does nothing unless the pointer tool is active.
            ActionRibbonCommand editCommand = new ActionRibbonCommand(this.EditCommand_Executed, obj => true, false);
            ActionRibbonCommandHelper.InitAsEditCommand(editCommand);
            yield return editCommand;

            // Set master is the only command here built with true as its third argument. Its
            // CanExecute is also the only one that fills a checkable command parameter.
            yield return new ActionRibbonCommand(this.SetMasterDimension_Executed, MasterDimension_CanExecute, true)
            {
                LabelTranslationKey = "SingleShapeBox_Dimension_SetMaster"
            };

            // Invert is enabled by the business rule alone, with no orientation pre-check.
            yield return new ActionRibbonCommand(this.InvertPoints_Executed, this.InvertPoints_CanExecute, false)
            {
                LabelTranslationKey = "SingleShapeBox_Dimension_InvertPoints"
            };

            // Up and down flips are enabled only for non-horizontal dimensions, and left and right
            // flips only for horizontal ones, as their CanExecute methods check.
            yield return new ActionRibbonCommand(this.FlipUp_Executed, this.FlipUp_CanExecute, false)
            {
                LabelTranslationKey = "SingleShapeBox_Dimension_FlipDownOverUp"
            };

            yield return new ActionRibbonCommand(this.FlipDown_Executed, this.FlipDown_CanExecute, false)
            {
                LabelTranslationKey = "SingleShapeBox_Dimension_FlipUpOverDown"
            };

            yield return new ActionRibbonCommand(this.FlipRight_Executed, this.FlipRight_CanExecute, false)
            {
                LabelTranslationKey = "SingleShapeBox_Dimension_FlipLeftOverRight"
            };

            yield return new ActionRibbonCommand(this.FlipLeft_Executed, this.FlipLeft_CanExecute, false)
            {
                LabelTranslationKey = "SingleShapeBox_Dimension_FlipRightOverLeft"
            };
            // Copy goes through the helper that initialises copy-dimension commands, then is
            // yielded after the four flips.
            ActionRibbonCommand copyDimensioningCommand = new ActionRibbonCommand(this.CopyDimension_Executed, this.CopyDimension_CanExecute, false);
            ActionRibbonCommandHelper.InitAsCopyDimensionCommand(copyDimensioningCommand);
            yield return copyDimensioningCommand;

            // Delete is always enabled and is the last command yielded.
            ActionRibbonCommand deleteCommand = new ActionRibbonCommand(this.DeleteCommand_Executed, obj => true, false);
            ActionRibbonCommandHelper.InitAsEraserCommand(deleteCommand);
            yield return deleteCommand;
        }

        /// <summary>
        /// Deletes this dimension.
        /// </summary>
        private void DeleteCommand_Executed()
        {
            // Goes through the shape's delete handler for selected parts rather than removing this
            // dimension directly, so what is deleted follows the current selection.
            ViewModelCommandHelper.DeleteSelectedSingleShapePartsCommandHandler(TelrozoSingleShapeViewModel.TelrozoViewViewModelBase.DrawingToolsController, TelrozoSingleShapeViewModel);
        }

        /// <summary>
        /// Edit this dimension.
        /// </summary>
        private void EditCommand_Executed()
        {
            // OpenMeasurementEditor is called only when the active drawing tool is the pointer
            // tool; with any other tool the command has no effect.
            var pointerDrawingTool = TelrozoSingleShapeViewModel.TelrozoViewViewModelBase.DrawingToolsController.CurrentActiveDrawingTool as PointerDrawingTool;
            pointerDrawingTool?.OpenMeasurementEditor(this);
        }

        /// <summary>
        /// Executed flip down command.
        /// </summary>
        /// <param name="obj">
        /// The object.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        private bool FlipDown_CanExecute(object obj)
        {
            // Vertical flips make no sense for a horizontal dimension, so this returns early. The
            // business check below is then always called with IsHorizontal false.
            if (IsHorizontal)
            {
                return false;
            }

            return Shaping.GradingPointBusiness.CanFlipDimensioning(StartGradingPoint.TableItemGradingPointViewModel, EndGradingPoint.TableItemGradingPointViewModel, IsHorizontal);
        }

        /// <summary>
        /// Executed flip down command.
        /// </summary>
        private void FlipDown_Executed()
        {
            // Positions are read before the transaction so that the protected and affected roles
            // are fixed by the current geometry.
            var startSizePositionInCm = StartGradingPoint.PositionInCm;
            var endSizePositionInCm = EndGradingPoint.PositionInCm;

            ITelrozoGradingPoint offsetProtectedGradingPointViewModels;
            ITelrozoGradingPoint offsetAffectedGradingPointViewModels;

            // The point with the larger Y is protected. With start Y=10 and end Y=4, start is
            // protected and end is affected; equal Y values make end the protected point.
            if (startSizePositionInCm.Y > endSizePositionInCm.Y)
            {
                offsetProtectedGradingPointViewModels = StartGradingPoint;
                offsetAffectedGradingPointViewModels = EndGradingPoint;
            }
            else
            {
                offsetProtectedGradingPointViewModels = EndGradingPoint;
                offsetAffectedGradingPointViewModels = StartGradingPoint;
            }

            // Flips and invert all share the FlipOverGradingPoint transaction id.
            using (new TransactionUnit(TransactionId.FlipOverGradingPoint))
            {
                // Down passes the protected point first and the affected point second. FlipUp uses
                // the same role choice but swaps this argument order, which is the only difference
                // between the two.
                Shaping.GradingPointBusiness.MirrorOnGradingPoint(
                    offsetProtectedGradingPointViewModels.TableItemGradingPointViewModel,
                    offsetAffectedGradingPointViewModels.TableItemGradingPointViewModel,
                    IsHorizontal,
                    null);
            }
        }

        /// <summary>
        /// Executed flip left command.
        /// </summary>
        /// <param name="obj">
        /// The object.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        private bool FlipLeft_CanExecute(object obj)
        {
            // Horizontal flips are refused for non-horizontal dimensions before the business rule
            // is asked.
            if (!IsHorizontal)
            {
                return false;
            }

            return Shaping.GradingPointBusiness.CanFlipDimensioning(StartGradingPoint.TableItemGradingPointViewModel, EndGradingPoint.TableItemGradingPointViewModel, IsHorizontal);
        }

        /// <summary>
        /// Executed flip left command.
        /// </summary>
        private void FlipLeft_Executed()
        {
            var startSizePositionInCm = StartGradingPoint.PositionInCm;
            var endSizePositionInCm = EndGradingPoint.PositionInCm;

            ITelrozoGradingPoint offsetProtectedGradingPointViewModels;
            ITelrozoGradingPoint offsetAffectedGradingPointViewModels;

            // The point with the smaller X is protected. With start X=2 and end X=7, start is
            // protected; equal X values make end protected.
            if (startSizePositionInCm.X < endSizePositionInCm.X)
            {
                offsetProtectedGradingPointViewModels = StartGradingPoint;
                offsetAffectedGradingPointViewModels = EndGradingPoint;
            }
            else
            {
                offsetProtectedGradingPointViewModels = EndGradingPoint;
                offsetAffectedGradingPointViewModels = StartGradingPoint;
            }

            using (new TransactionUnit(TransactionId.FlipOverGradingPoint))
            {
                // Left passes the affected point first, the reverse of FlipRight, which shares the
                // same role choice.
                Shaping.GradingPointBusiness.MirrorOnGradingPoint(
                    offsetAffectedGradingPointViewModels.TableItemGradingPointViewModel,
                    offsetProtectedGradingPointViewModels.TableItemGradingPointViewModel,
                    IsHorizontal,
                    null);
            }
        }

        /// <summary>
        /// Executed flip right command.
        /// </summary>
        /// <param name="obj">
        /// The object.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        private bool FlipRight_CanExecute(object obj)
        {
            // Same guard as FlipLeft_CanExecute; the two differ only in the command they enable.
            if (!IsHorizontal)
            {
                return false;
            }

            return Shaping.GradingPointBusiness.CanFlipDimensioning(StartGradingPoint.TableItemGradingPointViewModel, EndGradingPoint.TableItemGradingPointViewModel, IsHorizontal);
        }

        /// <summary>
        /// Executed flip right command.
        /// </summary>
        private void FlipRight_Executed()
        {
            var startSizePositionInCm = StartGradingPoint.PositionInCm;
            var endSizePositionInCm = EndGradingPoint.PositionInCm;

            ITelrozoGradingPoint offsetProtectedGradingPointViewModels;
            ITelrozoGradingPoint offsetAffectedGradingPointViewModels;

            // Same role rule as FlipLeft: smaller X is protected, and ties go to end.
            if (startSizePositionInCm.X < endSizePositionInCm.X)
            {
                offsetProtectedGradingPointViewModels = StartGradingPoint;
                offsetAffectedGradingPointViewModels = EndGradingPoint;
            }
            else
            {
                offsetProtectedGradingPointViewModels = EndGradingPoint;
                offsetAffectedGradingPointViewModels = StartGradingPoint;
            }

            using (new TransactionUnit(TransactionId.FlipOverGradingPoint))
            {
                // Right passes the protected point first; this argument order is what separates it
                // from FlipLeft.
                Shaping.GradingPointBusiness.MirrorOnGradingPoint(
                    offsetProtectedGradingPointViewModels.TableItemGradingPointViewModel,
                    offsetAffectedGradingPointViewModels.TableItemGradingPointViewModel,
                    IsHorizontal,
                    null);
            }
        }

        /// <summary>
        /// Executed flip up command.
        /// </summary>
        /// <param name="obj">
        /// The object.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        private bool FlipUp_CanExecute(object obj)
        {
            // Same guard as FlipDown_CanExecute: refused for horizontal dimensions.
            if (IsHorizontal)
            {
                return false;
            }

            return Shaping.GradingPointBusiness.CanFlipDimensioning(StartGradingPoint.TableItemGradingPointViewModel, EndGradingPoint.TableItemGradingPointViewModel, IsHorizontal);
        }

        /// <summary>
        /// Executed flip up command.
        /// </summary>
        private void FlipUp_Executed()
        {
            var startSizePositionInCm = StartGradingPoint.PositionInCm;
            var endSizePositionInCm = EndGradingPoint.PositionInCm;

            ITelrozoGradingPoint offsetProtectedGradingPointViewModels;
            ITelrozoGradingPoint offsetAffectedGradingPointViewModels;

            // Same rule as FlipDown: larger Y is protected, and ties go to end.
            if (startSizePositionInCm.Y > endSizePositionInCm.Y)
            {
                offsetProtectedGradingPointViewModels = StartGradingPoint;
                offsetAffectedGradingPointViewModels = EndGradingPoint;
            }
            else
            {
                offsetProtectedGradingPointViewModels = EndGradingPoint;
                offsetAffectedGradingPointViewModels = StartGradingPoint;
            }

            using (new TransactionUnit(TransactionId.FlipOverGradingPoint))
            {
                // Up passes the affected point first, the reverse of FlipDown.
                Shaping.GradingPointBusiness.MirrorOnGradingPoint(
                    offsetAffectedGradingPointViewModels.TableItemGradingPointViewModel,
                    offsetProtectedGradingPointViewModels.TableItemGradingPointViewModel,
                    IsHorizontal,
                    null);
            }
        }

        /// <summary>
        /// Executed invert command.
        /// </summary>
        /// <param name="obj">
        /// The object.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        private bool InvertPoints_CanExecute(object obj)
        {
            // Start and end points plus orientation are handed to the business check unchanged.
            return Shaping.GradingPointBusiness.CanGradingPointsBeInverted(StartGradingPoint.TableItemGradingPointViewModel, EndGradingPoint.TableItemGradingPointViewModel, IsHorizontal);
        }

        /// <summary>
        /// Executed invert command.
        /// </summary>
        private void InvertPoints_Executed()
        {
            // Unlike the flips, invert assigns no protected or affected role; start and end are
            // passed in their stored order.
            ITableItemGradingPointViewModel startGradingPointViewModel = StartGradingPoint.TableItemGradingPointViewModel;
            ITableItemGradingPointViewModel endGradingPointViewModels = EndGradingPoint.TableItemGradingPointViewModel;

            using (new TransactionUnit(TransactionId.FlipOverGradingPoint))
            {
                Shaping.GradingPointBusiness.InvertToGradingPoint(startGradingPointViewModel, endGradingPointViewModels, IsHorizontal, null);
            }
        }

        /// <summary>
        /// Gets a value indicating whether master dimension can be executed.
        /// </summary>
        /// <param name="obj">
        /// The object.
        /// </param>
        /// <returns>
        /// A value indicating whether master dimension can be executed.
        /// </returns>
        private bool MasterDimension_CanExecute(object obj)
        {
            // Only a checkable parameter is touched. For any other parameter, including null, the
            // command is simply enabled.
            if (obj is ICheckableCommandParameter commandParameter)
            {
                // Writes the current master state into the parameter so the UI can show it as
                // checked, and marks the parameter handled.
                commandParameter.IsChecked = IsMasterDimension;
                commandParameter.Handled = true;

                // A dimension that is already master disables its own set-master command. With
                // IsMasterDimension true, IsChecked becomes true and this returns false.
                if (commandParameter.IsChecked == true)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Executed for master dimension command.
        /// </summary>
        private void SetMasterDimension_Executed()
        {
            using (new TransactionUnit(TransactionId.ToggleStatusIsMasterMeasurementFlag))
            {
                // SetMasterDimensioning runs inside a transaction, and the resulting
                // IsMasterDimension change triggers the refresh flag in
                // ConcreteDimensioningViewModelOnItemChanged.
                Shaping.MeasurementBusiness.SetMasterDimensioning(ConcreteDimensioningViewModel);
            }
        }

        /// <summary>
        /// Event method which is executed if the size specific dimesioning is changed.
        /// Updates the update kind after transaction.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="eventArgs">
        /// The event arguments.
        /// </param>
        private void SizeSpecificDimensioningViewModelOnItemChanged(object sender, EventArgs<SizeSpecificDimensioningViewModelProperties> eventArgs)
        {
            // Only correction and length changes matter here. This handler sets the refresh flag
            // but does not itself update DimensionValueInCm or HasDimensionCorrectionValue.
            switch (eventArgs.Argument)
            {
                case SizeSpecificDimensioningViewModelProperties.CorrectionInCm:
                case SizeSpecificDimensioningViewModelProperties.LengthInCm:
                    // The same GradingDimensions flag as the concrete-model handler, so both
                    // sources merge into one refresh.
                    TelrozoSingleShapeViewModel.UpdateKindAfterTransaction |= UpdateKindAfterTransaction.GradingDimensions;
                    break;
            }
        }

        #endregion
    }
}
