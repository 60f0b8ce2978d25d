/*
 * View model for one fabric piece that can be moved, rotated and selected in a view. It wraps a
 * table item and mirrors its description and rotation. Title and rotation edits go back through
 * IShaping's fabric piece business inside transactions. A set of single-shape view models, one
 * flagged for the active size, supplies position and geometry. Assigning that set places the piece
 * at the active shape's grading position and follows that shape's position changes.
 * CalculateOffsetsAndSizes aligns the other shapes to the active one and derives the container
 * offset and size.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.Infrastructure.Selectable;
using Lanvemex.Components.UI.Dialogs;
using Lanvemex.Components.UI.TelrozoViews.Common.Extensions;
using Lanvemex.Components.UI.TelrozoViews.Common.Helpers;
using Lanvemex.Components.UI.TelrozoViews.Common.Selection;
using Lanvemex.Components.ViewModelFactory;
using Lanvemex.ExtensionMethods;
using Lanvemex.Extensions;

namespace Lanvemex.Components.UI.TelrozoViews.Common.ViewModels.FabricPiece {
    public sealed class TelrozoFabricPieceViewModel : ResizeRotateViewModelBase, ISelectable {
        #region private private fields

        /// <summary>
        /// Fired with null arguments when the table item reports a GeometryRefPoints change.
        /// </summary>
        private readonly WeakEvent repositionRequestWeakEvent = new ("TelrozoFabricPieceViewModel.repositionRequestWeakEvent");
        private ActionRibbonCommand combineFabricPieceCommand;
        private IReadOnlyCollection<TelrozoSingleShapeViewModel> telrozoSingleShapeViewModels;
        /// <summary>
        /// Raw flag; the IsSelected getter also requires the piece to be shown.
        /// </summary>
        private Boolean isSelected;
        private ActionRibbonCommand minimizeFabricPieceCommand;
        private ActionRibbonCommand showFabricPiecePropertiesDialogCommand;
        private Double zoom;

        #endregion



        #region constructor

        /// <summary>
        /// Only ItemChanged is subscribed here; the metadata DataChanged subscription is made when
        /// TelrozoSingleShapeViewModels is assigned.
        /// </summary>
        public TelrozoFabricPieceViewModel (ITableItemFabricPieceViewModel tableItemFabricPieceViewModel, Double zoom,
                                           SelectionService mixedItemSelectionService, Boolean isDebugShowDebugOutput) {

            TableItemFabricPieceViewModel = tableItemFabricPieceViewModel;
            Zoom                          = zoom;
            // Kept in step afterwards by the RotationAngle case of the ItemChanged handler.
            NegatedAngle                  = TableItemFabricPieceViewModel.RotationAngle;

            // Shared with other items; this piece removes itself from it when minimized and on
            // cleanup.
            MixedItemSelectionService = mixedItemSelectionService;
            IsDebugShowDebugOutput    = isDebugShowDebugOutput;

            TelrozoFabricPieceViewSettings = new TelrozoFabricPieceViewSettingsViewModel ();

            AttachEvents ();
        }

        #endregion



        #region public properties

        /// <summary>
        /// First with a predicate throws InvalidOperationException when no shape is flagged for the
        /// active size. It yields null only while the collection is unassigned, and most members
        /// use it without a null check.
        /// </summary>
        public TelrozoSingleShapeViewModel ActiveTelrozoSingleShapeViewModel => TelrozoSingleShapeViewModels?.First (item => item.IsSingleShapeForActiveSize);

        public ActionRibbonCommand CombineFabricPieceCommand {
            get {
                // Created on first access. Cleanup sets the field to null, so a later read builds
                // a new command. CanExecute follows IsSelected.
                if (combineFabricPieceCommand == null) {
                    combineFabricPieceCommand = new (CombineFabricPieceCommand_Executed, CombineFabricPieceCommand_CanExecute);
                    combineFabricPieceCommand.InitAsCombineFabricPieceCommand ();
                }

                return combineFabricPieceCommand;
            }
        }

        public String DebugOutput {
            get => Get<String> ();
            set {
                // When debug output is off, writes are dropped and the getter keeps returning the
                // last stored value.
                if (IsDebugShowDebugOutput)
                    Set (value);
            }
        }

        public Point FabricPieceContainerOffset {
            get => Get<Point> ();
            private set => Set (value);
        }

        public String FabricPieceTitle {
            get => TableItemFabricPieceViewModel.Description;
            set {
                // An unchanged value returns early without a notification.
                if (value == TableItemFabricPieceViewModel.Description)
                    return;

                // An invalid value leaves the description untouched, but the notification below
                // still fires, so bindings re-read the stored description and the edit is
                // reverted.
                if (TableItemFabricPieceViewModel.DescriptionValidation.Validate (value) == ErrorState.NoError) {
                    TableItemFabricPieceViewModel.Description = value;

                    using (new TransactionUnit (TransactionId.PIECE_DESCRIPTION_MODIFIED))
                        DependencyInjectionFactory.GetInstance<IShaping> ().FabricPieceBusiness.UpdateFabricPieceProperty (TableItemFabricPieceViewModel, TableItemRefFabricPieceProperties.Description);
                }

                OnAutoPropertyChanged ();
            }
        }

        public TelrozoFabricPieceViewSettingsViewModel TelrozoFabricPieceViewSettings { get; set; }

        public IReadOnlyCollection<TelrozoSingleShapeViewModel> TelrozoSingleShapeViewModels {
            get => telrozoSingleShapeViewModels;
            set {
                // This is a reference comparison. Handlers are removed from every old shape
                // although only the active one was subscribed, and removing a handler that was
                // never added has no effect.
                if (telrozoSingleShapeViewModels == value)
                    return;

                telrozoSingleShapeViewModels?.ForEach (item => {
                                                           item.SingleShapeViewModel.SingleShapeMetaDataViewModel.DataChanged -= SingleShapeMetaDataViewModelOnDataChanged;
                                                       });

                telrozoSingleShapeViewModels = value;
                OnAutoPropertyChanged ();

                // Repositioning reads the new active shape, so the new collection must contain one
                // flagged for the active size.
                RepositionFabricPiece ();
            }
        }

        public Boolean IsDebugShowDebugOutput { get; set; }

        public ActionRibbonCommand MinimizeFabricPieceCommand {
            get {
                if (minimizeFabricPieceCommand == null) {
                    minimizeFabricPieceCommand = new (MinimizeFabricPieceCommand_Executed);
                    minimizeFabricPieceCommand.InitAsHideFabricPieceCommand ();
                }

                return minimizeFabricPieceCommand;
            }
        }

        public ActionRibbonCommand ShowFabricPiecePropertiesDialogCommand {
            get {
                if (showFabricPiecePropertiesDialogCommand == null) {
                    showFabricPiecePropertiesDialogCommand = new (ShowFabricPiecePropertiesDialogCommand_Executed);
                    showFabricPiecePropertiesDialogCommand.InitAsShowFabricPiecePropertiesDialogCommand ();
                }

                return showFabricPiecePropertiesDialogCommand;
            }
        }

        public Size Size {
            get => Get<Size> ();
            set => Set (value);
        }

        public ITableItemFabricPieceViewModel TableItemFabricPieceViewModel { get; }

        public Double Zoom {
            get => zoom;
            set {
                // Changes below 0.1 are ignored. Example: 1.0 to 1.05 is skipped, while 1.0 to 1.2
                // is applied.
                if (Math.Abs (zoom - value) < 0.1)
                    return;

                zoom = value;
                OnAutoPropertyChanged ();

                // Only the active shape recalculates. The null-conditional covers the case where
                // no shapes are assigned yet.
                ActiveTelrozoSingleShapeViewModel?.RecalculateSteppingInfosPosition ();
            }
        }

        #endregion

        private SelectionService MixedItemSelectionService { get; }

        public Boolean IsSelected {
            // A hidden piece reports unselected while keeping its stored flag. The setter compares
            // against the raw field, so showing the piece again restores the earlier selection.
            get => TableItemFabricPieceViewModel.IsShowAndUseShape && isSelected;
            set {
                if (isSelected == value) return;

                isSelected = value;

                OnAutoPropertyChanged ();
            }
        }

        #region public event

        public event EventHandler RepositionRequestHandler {
            // Handlers are stored in the weak event rather than in a normal delegate field.
            add => repositionRequestWeakEvent.Add (value);
            remove => repositionRequestWeakEvent.Remove (value);
        }

        #endregion

        #region public methods

        /// <summary>
        /// Requires TelrozoSingleShapeViewModels to be assigned, because DetachEvents and the ForEach
        /// both read it.
        /// </summary>
        public override void Cleanup () {
            // Nulling the commands forces new ones to be built on the next access.
            combineFabricPieceCommand     = null;
            minimizeFabricPieceCommand    = null;
            showFabricPiecePropertiesDialogCommand = null;

            DetachEvents ();

            // Does nothing if the piece is not in the shared selection.
            MixedItemSelectionService.RemoveFromSelection (this);

            TelrozoSingleShapeViewModels.ForEach (item => {
                                                  item.Cleanup ();
                                              });
            base.Cleanup ();
        }

        public override void MoveCompleted (Point point) {
            // Only the active shape's grading position is written; Left and Top follow through the
            // DataChanged handler.
            ActiveTelrozoSingleShapeViewModel.SingleShapeViewModel.SingleShapeMetaDataViewModel.GradingViewPosition = point.ToPosition ();
        }

        public override void RotationCompleted (Double angle) {
            // Convert.ToInt16 rounds to the nearest whole number and throws OverflowException
            // outside the Int16 range. Example: RotationAngle 30 and angle 12.6 give 13, so the
            // new angle is 30 - 13 = 17.
            var newRotationAngle = TableItemFabricPieceViewModel.RotationAngle + -Convert.ToInt16 (angle);

            // The business update runs only when the angle changes, but the assignment below runs
            // either way.
            if (TableItemFabricPieceViewModel.RotationAngle != newRotationAngle) {
                using (new TransactionUnit (TransactionId.PIECE_ROTATION_MODIFIED))
                    DependencyInjectionFactory.GetInstance<IShaping> ().FabricPieceBusiness.UpdateFabricPieceRotationAngle (TableItemFabricPieceViewModel, newRotationAngle);
            }

            TableItemFabricPieceViewModel.RotationAngle = newRotationAngle;
        }

        #endregion

        #region internal events methods

        internal void CalculateOffsetsAndSizes () {
            // Order matters. Each shape first computes its own offset and size, then alignment
            // sets VisualOffsetToActiveSize. The container offset then shifts those offsets, and
            // the size must read them after that shift.
            TelrozoSingleShapeViewModels.ForEach (item => item.CalculateOffsetAndSize ());
            AlignSingleShapesDependOnVerticalCenterPoint ();

            FabricPieceContainerOffset = CalculateFabricPieceContainerOffset ();
            Size                       = CalculateFabricPieceSize ();
        }

        #endregion

        #region private methods

        /// <summary>
        /// Each non-active shape is offset from the active shape by the difference of their minimum
        /// positions. Y is then adjusted by the difference between the two vertical reference
        /// points, and InvertY is applied.
        /// </summary>
        private void AlignSingleShapesDependOnVerticalCenterPoint () {
            // With zero shapes or one shape there is nothing to align.
            if (TelrozoSingleShapeViewModels.Count <= 1)
                return;

            // Only the active shape's reference point is checked; the other shapes' reference
            // points are read without a check.
            if (ActiveTelrozoSingleShapeViewModel.VerticalReferencePointViewModel == null)
                return;

            var verticalCenterPointYAchse              = ActiveTelrozoSingleShapeViewModel.VerticalReferencePointViewModel.PositionInCm.Y;
            // The active shape is the reference, so its own offset is reset to the origin.
            ActiveTelrozoSingleShapeViewModel.VisualOffsetToActiveSize = new Point ();
            var minSingleShapePositionInCm             = ActiveTelrozoSingleShapeViewModel.MinSingleShapePositionInCm;

            foreach (var singleShapeViewModel in TelrozoSingleShapeViewModels.Where (item => !item.IsSingleShapeForActiveSize)) {
                var subtract = singleShapeViewModel.MinSingleShapePositionInCm.Subtract (minSingleShapePositionInCm);

                var differencingValue = verticalCenterPointYAchse - singleShapeViewModel.VerticalReferencePointViewModel.PositionInCm.Y;

                singleShapeViewModel.VisualOffsetToActiveSize = subtract.AdditionY (differencingValue).InvertY ();
            }
        }

        private void AttachEvents () {
            TableItemFabricPieceViewModel.ItemChanged += TableItemFabricPieceViewModelOnItemChanged;
        }

        private Point CalculateFabricPieceContainerOffset () {
            // One shape: the offset comes from the active shape alone. Several shapes: all offsets
            // are shifted so their minimum becomes the origin, and the container offset moves by
            // that minimum. This changes VisualOffsetToActiveSize, so the size calculation must
            // come after.
            if (TelrozoSingleShapeViewModels.Count.Equals (1))
                return ActiveTelrozoSingleShapeViewModel.VisualOffsetOfDrawingVisuals.Invert ();

            var minPointInView = TelrozoSingleShapeViewModels.Select (item => item.VisualOffsetToActiveSize).ToList ().MinXY ();

            foreach (var item in TelrozoSingleShapeViewModels)
                item.VisualOffsetToActiveSize = item.VisualOffsetToActiveSize.Subtract (minPointInView);

            return ActiveTelrozoSingleShapeViewModel.VisualOffsetOfDrawingVisuals.Invert ().Addition (minPointInView);
        }

        private Size CalculateFabricPieceSize () {
            if (TelrozoSingleShapeViewModels.Count.Equals (1))
                return ActiveTelrozoSingleShapeViewModel.CurrentSize;

            // The size is the largest extent of each shape's size plus its offset.
            return TelrozoSingleShapeViewModels.Select (item => item.CurrentSize.Addition (item.VisualOffsetToActiveSize)).ToList ().MaxWidthHeight ();
        }

        private void CheckPosition () {
            var gradingViewModel = ActiveTelrozoSingleShapeViewModel.SingleShapeViewModel.SingleShapeMetaDataViewModel;
            // A negative X is set to 0, while a negative Y is set to 10. The Y step reads the X
            // value that may already have been reset.
            if (gradingViewModel.GradingViewPosition.X < 0)
                gradingViewModel.GradingViewPosition = new Position<Double> (0, gradingViewModel.GradingViewPosition.Y);

            if (gradingViewModel.GradingViewPosition.Y < 0)
                gradingViewModel.GradingViewPosition = new Position<Double> (gradingViewModel.GradingViewPosition.X, 10);
        }

        private Boolean CombineFabricPieceCommand_CanExecute (Object obj) {
            // A hidden piece reports unselected, so it cannot run this command.
            return IsSelected;
        }

        private void CombineFabricPieceCommand_Executed () {
            var compoundFabricPiecesDialog = DependencyInjectionFactory.GetInstance<ICompoundFabricPiecesDialog>();
            compoundFabricPiecesDialog.Init(TableItemFabricPieceViewModel);
            compoundFabricPiecesDialog.DoModal(Application.Current.MainWindow);
            // Cleanup runs only after the modal dialog has closed.
            compoundFabricPiecesDialog.Cleanup();
        }

        /// <summary>
        /// Reads ActiveTelrozoSingleShapeViewModel, so shapes must still be assigned.
        /// </summary>
        private void DetachEvents () {
            TableItemFabricPieceViewModel.ItemChanged                                                            -= TableItemFabricPieceViewModelOnItemChanged;
            // Only the active shape's handler is removed, matching the single subscription made in
            // RepositionFabricPiece.
            ActiveTelrozoSingleShapeViewModel.SingleShapeViewModel.SingleShapeMetaDataViewModel.DataChanged -= SingleShapeMetaDataViewModelOnDataChanged;
        }

        private void MinimizeFabricPieceCommand_Executed () {
            // Hiding also makes IsSelected read false through its getter.
            TableItemFabricPieceViewModel.IsShowAndUseShape = false;
            MixedItemSelectionService.RemoveFromSelection (this);
        }

        private void RepositionFabricPiece () {
            Left = ActiveTelrozoSingleShapeViewModel.SingleShapeViewModel.SingleShapeMetaDataViewModel.GradingViewPosition.X;
            Top  = ActiveTelrozoSingleShapeViewModel.SingleShapeViewModel.SingleShapeMetaDataViewModel.GradingViewPosition.Y;

            // Removing before adding keeps a single subscription even when repositioning runs
            // again for the same shape.
            ActiveTelrozoSingleShapeViewModel.SingleShapeViewModel.SingleShapeMetaDataViewModel.DataChanged -= SingleShapeMetaDataViewModelOnDataChanged;
            ActiveTelrozoSingleShapeViewModel.SingleShapeViewModel.SingleShapeMetaDataViewModel.DataChanged += SingleShapeMetaDataViewModelOnDataChanged;
            CheckPosition ();
        }

        private void ShowFabricPiecePropertiesDialogCommand_Executed () {
            var ts = DependencyInjectionFactory.GetInstance<IFabricPiecePropertiesDialog>();
            ts.Init (TableItemFabricPieceViewModel);
            ts.DoNonModal(Application.Current.MainWindow);
        }

        private void SingleShapeMetaDataViewModelOnDataChanged (Object sender, EventArgs<SingleShapeMetaDataProperties> eventArgs) {
            var argument = eventArgs.Argument;
            // Only GradingViewPosition changes are handled. The position is taken from the sender,
            // which must be an ISingleShapeMetaDataViewModel.
            switch (argument) {
                case SingleShapeMetaDataProperties.GradingViewPosition: {
                    if (sender is ISingleShapeMetaDataViewModel eventShapeMetaDataViewModel) {
                        Top  = eventShapeMetaDataViewModel.GradingViewPosition.Y;
                        Left = eventShapeMetaDataViewModel.GradingViewPosition.X;
                    }

                    break;
                }
            }
        }

        private void TableItemFabricPieceViewModelOnItemChanged (Object sender, EventArgs<TableItemRefFabricPieceProperties> eventArgs) {
            switch (eventArgs.Argument) {
                case TableItemRefFabricPieceProperties.Description: {
                    // The title reads through to the description, so only a change notification is
                    // needed.
                    OnPropertyChanged (() => FabricPieceTitle);
                    break;
                }
                case TableItemRefFabricPieceProperties.IsVisibleRefGrainLine: {
                    // The flag is OR-ed in, so update kinds already pending are kept.
                    ActiveTelrozoSingleShapeViewModel.UpdateKindAfterTransaction |= UpdateKindAfterTransaction.SteppingInfoSummary;
                    break;
                }
                case TableItemRefFabricPieceProperties.RotationAngle: {
                    NegatedAngle = TableItemFabricPieceViewModel.RotationAngle;

                    break;
                }
                case TableItemRefFabricPieceProperties.GeometryRefPoints: {
                    // Subscribers get null event arguments.
                    repositionRequestWeakEvent?.FireEvent (this, null);

                    break;
                }
            }
        }

        #endregion
    }
}
