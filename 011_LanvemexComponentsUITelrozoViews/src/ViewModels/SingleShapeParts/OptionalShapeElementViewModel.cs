/*
 * Represents one shape element of a single shape as a selectable part. Its ribbon commands
 * duplicate the element, copy it to the clipboard, mirror it, remove it and open a properties
 * dialog, followed by the view's shared arrange commands. On construction it finds the matching
 * element view model in the single shape's collection and subscribes to its data and fill-option
 * changes. It derives how the element may be moved from its lock state and the fixed directions of
 * its line points. A lock change recomputes that direction, a change of the fill area type
 * rebuilds all optional element view models of the shape, and Cleanup marks the instance as
 * cleaned before unsubscribing.
 */
using System.Linq;
using System.Windows;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.UI.Dialogs;
using Lanvemex.Components.UI.TelrozoViews.Common.Helpers;
using Lanvemex.Components.UI.TelrozoViews.Common.Interfaces;
using Lanvemex.Components.UI.TelrozoViews.Common.ViewModels.FabricPiece;
using Lanvemex.Components.Utilities;
using Lanvemex.Components.ViewModelFactory;
using static Lanvemex.ImageLibrary;
using System;
using System.Collections.Generic;
using Lanvemex.Components.UI.Services;

namespace Lanvemex.Components.UI.TelrozoViews.Common.ViewModels.SingleShapeParts
{
    public class OptionalShapeElementViewModel : SingleShapePartViewModel
    {
        /// <summary>
        /// Set only in Cleanup; the mirror commands' can-execute checks read it, so they report
        /// false once the part has been cleaned up.
        /// </summary>
        bool isCleaned = false;

        public OptionalShapeElementViewModel(TelrozoSingleShapeViewModel telrozoSingleShapeViewModel, IEnumerable<MainShapeLinePointViewModel> shapeLinePointViewModels, IShapeElement shapeElement)
            : base(telrozoSingleShapeViewModel)
        {
            ShapeLinePointViewModels = shapeLinePointViewModels;
            ShapeElement = shapeElement;
			// This is null when the element has no view model in the collection; Dispose then
			// uses it without a null check.
			ShapeElementViewModel = TelrozoSingleShapeViewModel.SingleShapeViewModel.ShapeElementViewModelCollection.FirstOrDefault(itm => itm.ShapeElement == shapeElement);

            AttachEvents();
            RefreshMovingFixedDirectionType();
        }

        /// <summary>
        /// Unsubscribes the two handlers added in AttachEvents; Cleanup calls it after the base
        /// class has cleared the command cache.
        /// </summary>
        internal void Dispose()
        {
            ShapeElementViewModel.ShapeElementFillOptionsViewModel.ItemChanged -= FillOptionsViewModelOnItemChanged;
            ShapeElementViewModel.ItemChanged -= ShapeElementDataViewModelOnItemChanged;
        }

        internal FixedDirectionType MovingFixedDirectionType { get; set; }
        internal IShapeElement ShapeElement { get; }
        internal IShapeElementViewModel ShapeElementViewModel { get; }
        internal IEnumerable<MainShapeLinePointViewModel> ShapeLinePointViewModels { get; }
        /// <summary>
        /// Resolved through the dependency injection factory on every access, not cached.
        /// </summary>
        internal IToolWindowManagerService ToolWindowManagerService => DependencyInjectionFactory.GetInstance<IApplicationService>().ToolWindowManagerService;

        private void AttachEvents()
        {
            // Without a matching element view model no events are attached, so lock and fill-area
            // changes do not reach this instance.
            if (ShapeElementViewModel != null)
            {
                ShapeElementViewModel.ShapeElementFillOptionsViewModel.ItemChanged += FillOptionsViewModelOnItemChanged;
                ShapeElementViewModel.ItemChanged += ShapeElementDataViewModelOnItemChanged;
            }
        }

        private void CopyShapeElement_Executed()
        {
            var fabricPieceViewModel = TelrozoSingleShapeViewModel.TelrozoFabricPieceViewModel;

            // nur Copy, wenn Form ein FabricPiece ist.
            if (fabricPieceViewModel != null)
            {
                // Only the fabric piece key and the element key are placed on the clipboard, not
                // the element's own data.
                var clipboardData = new ClipboardDataShapeElement
                {
                    FabricPieceKey = fabricPieceViewModel.TableItemFabricPieceViewModel.Key,
                    ShapeElementKey = ShapeElementViewModel.Key
                };
                clipboardData.CopyToClipboard();
            }
        }

        private void DuplicateShapeElement_Executed()
        {
            using (new TransactionUnit(TransactionId.SingleShape_DuplicateShapeElement))
            {
                // A zero offset is passed, so the duplicate is not shifted relative to the source
                // element.
                var offset = new Position<double>(0, 0);

                Shaping.FabricPieceBusiness.DuplicateShapeElement(ShapeElementViewModel, offset, ShapeElementViewModel.SingleShapeViewModel.FabricPieceViewModel);
            }
        }

        private void FillOptionsViewModelOnItemChanged(object sender, EventArgs<ShapeElementFillOptionsRefProperties> e)
        {
            var vectorizedAreaFillingOptionsRefProperties = e.Argument;

            // Only an area type change matters here; it rebuilds the optional element view models
            // of the whole single shape rather than updating this one.
            if (vectorizedAreaFillingOptionsRefProperties == ShapeElementFillOptionsRefProperties.AreaType)
            {
                TelrozoSingleShapeViewModel.CreateOptionalShapeElementViewModels();
            }
        }

        private void MirrorShapeElementHorizontal_Executed()
        {
            using (new TransactionUnit(TransactionId.MirrorCountourElementHorizontal))
            {
                TelrozoSingleShapeViewModel.Shaping.FabricPieceBusiness.MirrorShapeElementHorizontal(ShapeElementViewModel);
            }
        }

        private void MirrorShapeElementVertical_Executed()
        {
            using (new TransactionUnit(TransactionId.MirrorCountourElementVertical))
            {
                TelrozoSingleShapeViewModel.Shaping.FabricPieceBusiness.MirrorShapeElementVertical(ShapeElementViewModel);
            }
        }

        private void RefreshMovingFixedDirectionType()
        {
            // A locked element, or any grouped grading point among its line points, fixes movement
            // in both directions before the per-point checks run.
            if (ShapeElementViewModel?.IsLocked == true)
            {
                MovingFixedDirectionType = FixedDirectionType.Both;
                return;
            }

            // The points are materialized once because they are scanned up to four times below.
            var shapeLinePoints = ShapeLinePointViewModels.ToList();

            if (shapeLinePoints.Any(c => c.TableItemGradingPointViewModel.IsGrouped))
            {
                MovingFixedDirectionType = FixedDirectionType.Both;
                return;
            }

            // None is the starting value when no point is fixed in any direction; the checks below
            // can only tighten it.
            MovingFixedDirectionType = FixedDirectionType.None;

            // This flag is true when a point is Both, which then forbids moving the whole
            // element.
            bool isHorizontalForbidden = shapeLinePoints.Any(mainShapeLineViewModel => mainShapeLineViewModel.FixedDirectionTypeOfPoint.Equals(FixedDirectionType.Both));
            bool isVerticalForbidden = shapeLinePoints.Any(gradingPoint => gradingPoint.FixedDirectionTypeOfPoint.Equals(FixedDirectionType.Vertical));
            bool isMovingForbidden = false;

            // This loop sets isMovingForbidden when any point is fixed horizontally (Horizontal).
            foreach (var mainShapeLine in shapeLinePoints)
            {
                if (mainShapeLine.FixedDirectionTypeOfPoint.Equals(FixedDirectionType.Horizontal))
                {
                    isMovingForbidden = true;
                    break;
                }
            }

            // The result by point types is as follows. Any Both gives Both, and Vertical together
            // with Horizontal also gives Both. Only Vertical gives Vertical, only Horizontal gives
            // Horizontal, and none of them leaves None. For example, points fixed Vertical and
            // None yield Vertical.
            if (isHorizontalForbidden)
            {
                MovingFixedDirectionType = FixedDirectionType.Both;
                return;
            }

            if (isVerticalForbidden)
            {
                MovingFixedDirectionType = isMovingForbidden ? FixedDirectionType.Both : FixedDirectionType.Vertical;
                return;
            }

            if (isMovingForbidden)
            {
                MovingFixedDirectionType = FixedDirectionType.Horizontal;
                return;
            }
        }

        private void RemoveShapeElement_Executed()
        {
            using (new TransactionUnit(TransactionId.SingleShape_RemoveShapeElement))
            {
                TelrozoSingleShapeViewModel.Shaping.FabricPieceBusiness.RemoveShapeElement(ShapeElementViewModel);
            }
        }

        private void ShapeElementDataViewModelOnItemChanged(object sender, EventArgs<ShapeElementProperties> e)
        {
            var argument = e.Argument;

            // LockWithShapeElementLeft flags shape elements for refresh after the transaction, and
            // IsLocked recomputes the moving direction at once. LockWithShapeElementRight and
            // every other property are ignored.
            switch (argument)
            {
                case ShapeElementProperties.LockWithShapeElementLeft:
                    TelrozoSingleShapeViewModel.UpdateKindAfterTransaction |= (UpdateKindAfterTransaction.ShapeElements);
                    break;

                case ShapeElementProperties.IsLocked:
                    RefreshMovingFixedDirectionType();
                    break;

                case ShapeElementProperties.LockWithShapeElementRight:
                    break;

                default:
                    return;
            }
        }

        private void ShapeElementProperities_Executed()
        {
            var dialog = DependencyInjectionFactory.GetInstance<IShapeElementPropertiesDialog>();
            dialog.Init(ShapeElementViewModel);
            // The dialog is shown non-modal with the main window as owner, so this method returns
            // while the dialog stays open.
            dialog.DoNonModal(Application.Current.MainWindow);
        }

        /// <summary>
        /// Yields four groups separated by null entries, then the four arrange commands taken from
        /// the view, which are the view's own instances rather than ones created per element.
        /// </summary>
        protected override IEnumerable<ActionRibbonCommand> CreateActions()
        {
            // Duplicate ShapeElement
            var command = new ActionRibbonCommand(DuplicateShapeElement_Executed, _ => true, false);
            ActionRibbonCommandHelper.InitAsDuplicateShapeElementCommand(command);
            yield return command;

            // Copy ShapeElement
            command = new ActionRibbonCommand(CopyShapeElement_Executed, _ => true, false);
            ActionRibbonCommandHelper.InitAsCopyShapeElementCommand(command);
            yield return command;

            yield return null;

            // Mirror ShapeElement Horizontal
            command = new ActionRibbonCommand(MirrorShapeElementHorizontal_Executed, c => isCleaned == false && TelrozoSingleShapeViewModel.Shaping.FabricPieceBusiness.CanMirrorShapeElement(ShapeElementViewModel, true), false);
            ActionRibbonCommandHelper.InitAsMirrorShapeElementHorizontalCommand(command);
            yield return command;

            // Mirror ShapeElement Vertical
            command = new ActionRibbonCommand(MirrorShapeElementVertical_Executed, c => isCleaned == false && TelrozoSingleShapeViewModel.Shaping.FabricPieceBusiness.CanMirrorShapeElement(ShapeElementViewModel, false), false);
            ActionRibbonCommandHelper.InitAsMirrorShapeElementVerticalCommand(command);
            yield return command;

            yield return null;

            // Remove ShapeElement
            command = new ActionRibbonCommand(RemoveShapeElement_Executed, _ => true, false);
            ActionRibbonCommandHelper.InitAsRemoveShapeElementCommand(command);
            yield return command;

            yield return null;

            // ShapeElement Properties
            command = new ActionRibbonCommand(ShapeElementProperities_Executed, _ => true, false);
            ActionRibbonCommandHelper.InitAsShapeElementPropertiesCommand(command);
            yield return command;

            yield return null;

            // Arrange Commands
            yield return TelrozoSingleShapeViewModel.TelrozoViewViewModelBase.ArrangeObjectBringForwardCommand;
            yield return TelrozoSingleShapeViewModel.TelrozoViewViewModelBase.ArrangeObjectBringToFrontCommand;
            yield return TelrozoSingleShapeViewModel.TelrozoViewViewModelBase.ArrangeObjectSendBackwardCommand;
            yield return TelrozoSingleShapeViewModel.TelrozoViewViewModelBase.ArrangeObjectSendToBackCommand;
        }

        public override void Cleanup()
        {
            // The flag is set first, so the mirror commands already report not executable while
            // the cache is cleared and the handlers are removed.
            isCleaned = true;
            base.Cleanup();
            Dispose();
        }
    }
}
