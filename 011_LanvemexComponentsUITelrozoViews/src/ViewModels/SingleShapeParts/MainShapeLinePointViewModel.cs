/*
 * Models the end point of a main shape line as a grading point. The constructor places the point
 * at the line's last rasterized position, and most properties read through to the line's
 * table-item view model. CreateActions yields a fixed, grouped sequence of ribbon commands. Every
 * CanExecute method returns false once Cleanup has set isCleaned. The handlers forward to
 * ViewModelCommandHelper, GradingPointHelper or the drawing tools controller of the owning
 * single-shape view model.
 */
using ActiproSoftware.Windows.Controls.Ribbon.Input;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.UI.TelrozoViews.Common.Helpers;
using Lanvemex.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace Lanvemex.Components.UI.TelrozoViews.Common.ViewModels.SingleShapeParts
{
    public sealed class MainShapeLinePointViewModel : TelrozoGradingPointViewModel
    {
        /// <summary>
        /// Set only by Cleanup and checked first by each CanExecute method, so those commands
        /// become unavailable afterwards; the commands built with _ =&gt; true are not affected by
        /// it.
        /// </summary>
        private bool isCleaned;

        public MainShapeLinePointViewModel(TelrozoSingleShapeViewModel telrozoSingleShapeViewModel,
            MainShapeLineViewModel mainShapeLineViewModel)
            : base(telrozoSingleShapeViewModel, mainShapeLineViewModel.TableItemShapeLineViewModel.TableItemGradingPointViewModel)
        {
            // Last() throws when RasterizedInfos is empty, so the line must be rasterized before
            // this point is created; the point then sits at the line's final rasterized position.
            this.PositionInCm = mainShapeLineViewModel.RasterizedInfos.Last().Position;
            // Must be assigned before InitGradingPoint below, because TableItemShapeLineViewModel
            // reads through this property and would fail on null otherwise.
            this.MainShapeLineViewModel = mainShapeLineViewModel;

            GradingPointHelper.InitGradingPoint(this, this.TableItemShapeLineViewModel.TableItemGradingPointViewModel);
        }

        internal ViewModelFactory.ITableItemShapeLineViewModel
            TableItemShapeLineViewModel
        {
            get
            {
                return this.MainShapeLineViewModel.TableItemShapeLineViewModel;
            }
        }

        internal Data.Key16 TableItemShapeLineKey
        {
            get
            {
                // Falls back to the default Key16 when the line has no table item, instead of
                // throwing.
                return this.TableItemShapeLineViewModel?.Key ?? default(Data.Key16);
            }
        }

        internal MainShapeLineViewModel MainShapeLineViewModel { get; }

        internal Point DeviationPointInCm
        {
            get
            {
                // Taken from the table item's target position, which can differ from PositionInCm
                // set in the constructor.
                var p = this.TableItemShapeLineViewModel.TargetPositionInCm;
                return p;
            }
        }

        internal IShapeElement ShapeElement
        {
            get
            {
                return TableItemShapeLineViewModel.ShapeElementViewModel.ShapeElement;
            }
        }

        internal bool IsPointDeviation
        {
            get
            {
                // True when the table item reports that its monitoring distance is exceeded.
                return this.TableItemShapeLineViewModel.IsMonitoringDistanceExceed;
            }
        }

        internal Point DeviationOffsetInStitches
        {
            get
            {
                // Converted to a Point by the ToPoint extension, so callers get stitch offsets in
                // the same type as the centimetre positions.
                return this.TableItemShapeLineViewModel
                .DeviationPositionInStitches.ToPoint();
            }
        }

        /// <summary>
        /// Settable from outside; nothing in this class assigns or reads it.
        /// </summary>
        internal MainShapeLineViewModelBase
            NextMainShapeLineViewModel { get; set; }

        internal ViewModelFactory.IShapeElementViewModel ShapeElementDataViewModel
        {
            get
            {
                return this.TableItemShapeLineViewModel.ShapeElementViewModel;
            }
        }

        public override void Cleanup()
        {
            // Set before base.Cleanup so the CanExecute guards already report false while the base
            // cleanup runs.
            isCleaned = true;
            base.Cleanup();
        }

        protected override IEnumerable<ActionRibbonCommand> CreateActions()
        {
            // The iterator is lazy, so every enumeration of CreateActions builds fresh command
            // instances.
            var c = new ActionRibbonCommand(NewHorizontalDimension_Executed, _ => true);

            c.InitAsNewHorizontalDimensioningCommand();
            yield return c;

            c = new ActionRibbonCommand(NewVerticalDimension_Executed, _ => true);

            c.InitAsNewVerticalDimensioningCommand();
            yield return c;
            // Null entries divide the sequence into groups: dimensions, control dimensions,
            // symmetry and join, Y position, and delete.
            yield return null;

            c = new ActionRibbonCommand(NewHorizontalControlDimension_Executed, _ => true);

            c.InitAsNewHorizontalControlDimensioningCommand();
            yield return c;

            c = new ActionRibbonCommand(NewVerticalControlDimension_Executed, _ => true);

            c.InitAsNewVerticalControlDimensioningCommand();
            yield return c;
            yield return null;

            c = new ActionRibbonCommand(MakeSymmetricalCommand_Executed, MakeSymmetricalCommand_CanExecute);

            c.InitAsMakeSymmetricalCommand();
            yield return c;

            c = new ActionRibbonCommand(MakeTwoPointsSymmetricalCommand_Executed, MakeTwoPointsSymmetricalCommand_CanExecute);

            c.InitAsMakeTwoGradingPointsSymmetricalCommand();
            yield return c;

            c = new ActionRibbonCommand(RemoveSymmetryCommand_Executed, RemoveSymmetryCommand_CanExecute);

            c.InitAsRemoveSymmetryCommand();
            yield return c;

            c = new ActionRibbonCommand(RemoveJoinOfPointsCommand_Executed, RemoveJoinOfPointsCommand_CanExecute);

            c.InitAsRemoveJoinOfPointsDrawingToolCommand();
            yield return c;
            yield return null;

            // This command has no InitAs helper, so only its label is set, through a translation
            // key.
            yield return
                new ActionRibbonCommand(AllSizesSetYPosition_Executed, _ => true)
                { LabelTranslationKey = "SingleShapeBox_Y_Position_Setzen" };
            yield return null;

            c = new ActionRibbonCommand(DeleteCommand_Executed, DeleteCommand_CanExecute);
            c.InitAsEraserCommand();
            yield return c;
        }

        private bool RemoveJoinOfPointsCommand_CanExecute(object obj)
        {
            if (this.isCleaned) return false;

            // Materialized once so the count and the Any check below work on the same selection.
            var affs = ViewModelCommandHelper.GetSelectedGradingPointsOfSingleShape(this.TelrozoSingleShapeViewModel).ToList();

            bool oneCoupledPointSelected;

            // With zero or one selected point the decision rests on this point alone; for example,
            // nothing selected but this point coupled gives true. With two or more, any coupled
            // point in the selection enables the command.
            if (affs.Count <= 1)
            {
                oneCoupledPointSelected = this.TableItemGradingPointViewModel.HasPositionDependency;
            }
            else
            {
                oneCoupledPointSelected = affs.Any(c => c.HasPositionDependency);
            }

            return oneCoupledPointSelected;
        }

        private void RemoveJoinOfPointsCommand_Executed()
        {
            ViewModelCommandHelper.RemoveJoinOfSelectedGradingPointsInSingleShape(this.TelrozoSingleShapeViewModel);
        }

        private void AllSizesSetYPosition_Executed()
        {
            GradingPointHelper.SetVerticalReferencePosition(
                this.TableItemGradingPointViewModel);
        }

        private bool MakeTwoPointsSymmetricalCommand_CanExecute(object obj)
        {
            if (this.isCleaned) return false;

            // Enabled only while this point is not yet mirrored on the vertical origin axis.
            return !this.TableItemGradingPointViewModel.IsMirroredOnVerticalOriginAxis;
        }

        private void MakeTwoPointsSymmetricalCommand_Executed()
        {
            ViewModelCommandHelper
                .MakeTwoPointSymmetricalCommandHandler(
                    TelrozoSingleShapeViewModel.TelrozoViewViewModelBase.DrawingToolsController,
                    this);
        }

        private bool RemoveSymmetryCommand_CanExecute(object obj)
        {
            if (this.isCleaned) return false;

            var selectedGradingPoints = ViewModelCommandHelper.GetSelectedGradingPointsOfSingleShape(this.TelrozoSingleShapeViewModel).ToList();

            // An empty selection gives false; unlike the join command, this point itself is not
            // consulted when nothing is selected.
            if (selectedGradingPoints.Any())
            {
                // Either kind of mirroring on any selected point is enough to offer removal.
                return selectedGradingPoints.Any(gradingPoint => gradingPoint.IsMirroredOnOptionalAxis || gradingPoint.IsMirroredOnVerticalOriginAxis);
            }
            return false;
        }

        private void RemoveSymmetryCommand_Executed()
        {
            ViewModelCommandHelper.RemoveSymmetryOfSelectedGradingPointsInSingleShape(this.TelrozoSingleShapeViewModel);
        }

        private bool MakeSymmetricalCommand_CanExecute(object obj)
        {
            if (this.isCleaned) return false;

            // The mirroring rule itself is decided by GradingPointBusiness for this point's table
            // item.
            return Shaping.GradingPointBusiness.CanBeMirrored(TableItemGradingPointViewModel);
        }

        private void MakeSymmetricalCommand_Executed()
        {
            // Passes the table-item grading point, whereas the two-point variant above passes this
            // view model itself.
            ViewModelCommandHelper.MakeSymmetricalCommandHandler(TelrozoSingleShapeViewModel.TelrozoViewViewModelBase.DrawingToolsController, TableItemGradingPointViewModel);
        }

        private void NewHorizontalControlDimension_Executed()
        {
            // The four dimension handlers differ only in the drawing tool kind handed to
            // SetNewDimensionCommandHandler.
            ViewModelCommandHelper
                .SetNewDimensionCommandHandler(
                TelrozoSingleShapeViewModel.TelrozoViewViewModelBase.DrawingToolsController, this,
                    UI.ITelrozoViews.DrawingTools.TelrozoDrawingToolKind.HorizontalControlDimension);
        }

        private void NewHorizontalDimension_Executed()
        {
            ViewModelCommandHelper.SetNewDimensionCommandHandler(
                TelrozoSingleShapeViewModel.TelrozoViewViewModelBase.DrawingToolsController, this,
                UI.ITelrozoViews.DrawingTools.TelrozoDrawingToolKind.HorizontalDimension);
        }

        private void NewVerticalControlDimension_Executed()
        {
            ViewModelCommandHelper
                .SetNewDimensionCommandHandler(
                TelrozoSingleShapeViewModel.TelrozoViewViewModelBase.DrawingToolsController, this,
                    UI.ITelrozoViews.DrawingTools.TelrozoDrawingToolKind.VerticalControllDimension);
        }

        private void NewVerticalDimension_Executed()
        {
            ViewModelCommandHelper.SetNewDimensionCommandHandler(
                TelrozoSingleShapeViewModel.TelrozoViewViewModelBase.DrawingToolsController, this,
                UI.ITelrozoViews.DrawingTools.TelrozoDrawingToolKind.VerticalDimension);
        }

        private bool DeleteCommand_CanExecute(object obj)
        {
            if (this.isCleaned) return false;

            // Availability is judged on this point alone, while execution deletes the whole
            // selection of the single shape.
            return Shaping.GradingPointBusiness.IsRemovable(TableItemGradingPointViewModel);
        }

        private void DeleteCommand_Executed()
        {
            ViewModelCommandHelper.DeleteSelectedSingleShapePartsCommandHandler(
                TelrozoSingleShapeViewModel.TelrozoViewViewModelBase.DrawingToolsController, TelrozoSingleShapeViewModel);
        }
    }
}
