/*
 * Wraps one shape element view model with the ribbon commands offered for it: duplicate, mirror
 * horizontally or vertically, rename, remove, and open its properties. Editing commands call
 * FabricPieceBusiness on the parent Telrozo view model's Shaping, each inside a TransactionUnit
 * with its own TransactionId. They do nothing when that Shaping is null. Renaming only sets
 * IsRenamingActive for the view to react to. HandleHotKey maps Delete and F2 onto the remove and
 * rename actions.
 */
using System.Windows.Input;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.UI.TelrozoViews.Common.Helpers;
using Lanvemex.Components.UI.TelrozoViews.Common.ViewModels;
using Lanvemex.Components.UI.Dialogs;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.UI.TelrozoViews.Common.PopupWindows.ShapeElementsControl
{
    public class ShapeElementDataWrapperViewModel : ViewModelBase
    {
        /// <summary>
        /// Backing field for IsRenamingActive; the rename command and F2 set it to true, and
        /// nothing in this class resets it.
        /// </summary>
        private bool isRenamingActive;

        public ShapeElementDataWrapperViewModel(TelrozoViewViewModelBase parentViewViewModelBase, IShapeElementViewModel shapeElementDataViewModel)
        {
            this.TelrozoViewViewViewModelBase = parentViewViewModelBase;
            this.ShapeElementDataViewModel = shapeElementDataViewModel;

            // ShapeElementData Commands
            this.DuplicateShapeElementCommand = new ActionRibbonCommand(this.OnDuplicateShapeElement_Executed, null, true);
            ActionRibbonCommandHelper.InitAsDuplicateShapeElementCommand(this.DuplicateShapeElementCommand);

            this.MirrorShapeElementHorizontalCommand = new ActionRibbonCommand(this.OnMirrorShapeElementHorizontal_Executed, this.OnMirrorShapeElementHorizontal_CanExecute, true);
            ActionRibbonCommandHelper.InitAsMirrorShapeElementHorizontalCommand(this.MirrorShapeElementHorizontalCommand);

            this.MirrorShapeElementVerticalCommand = new ActionRibbonCommand(this.OnMirrorShapeElementVertical_Executed, this.OnMirrorShapeElementVertical_CanExecute, true);
            ActionRibbonCommandHelper.InitAsMirrorShapeElementVerticalCommand(this.MirrorShapeElementVerticalCommand);

            // Rename takes its label from a translation key set here, with no
            // ActionRibbonCommandHelper initializer.
            this.RenameShapeElementCommand = new ActionRibbonCommand(this.OnRenameShapeElementCommand_Executed, null, true) { LabelTranslationKey = "SingleShapeBox_RenameShapeElement" };

            // Commands built with a null CanExecute handler, such as this one, get no availability
            // check from this class; only the two mirror commands ask FabricPieceBusiness.
            this.RemoveShapeElementCommand = new ActionRibbonCommand(this.OnRemoveShapeElement_Executed, null, true);
            ActionRibbonCommandHelper.InitAsRemoveShapeElementCommand(this.RemoveShapeElementCommand);

            this.ShapeElementPropertiesCommand = new ActionRibbonCommand(this.OnShapeElementProperties_Executed, null, true);
            ActionRibbonCommandHelper.InitAsShapeElementPropertiesCommand(this.ShapeElementPropertiesCommand);
        }

        private bool OnMirrorShapeElementVertical_CanExecute(object obj)
        {
            // Like the Execute handlers, this treats an absent Shaping as nothing to mirror.
            return this.TelrozoViewViewViewModelBase.Shaping?.FabricPieceBusiness.CanMirrorShapeElement(ShapeElementDataViewModel, false) ?? false;
        }

        /// <summary>
        /// Passes true for horizontal mirroring, where the vertical check passes false.
        /// </summary>
        private bool OnMirrorShapeElementHorizontal_CanExecute(object obj)
        {
            return this.TelrozoViewViewViewModelBase.Shaping?.FabricPieceBusiness.CanMirrorShapeElement(ShapeElementDataViewModel, true) ?? false;
        }

        public ActionRibbonCommand ShapeElementPropertiesCommand { get; set; }
        public ActionRibbonCommand RemoveShapeElementCommand { get; set; }
        public ActionRibbonCommand MirrorShapeElementVerticalCommand { get; set; }
        public ActionRibbonCommand MirrorShapeElementHorizontalCommand { get; set; }
        public ActionRibbonCommand DuplicateShapeElementCommand { get; set; }

        public bool IsRenamingActive
        {
            get
            {
                return this.isRenamingActive;
            }

            set
            {
                // Change notification fires only when the value really changes, so repeated F2
                // presses raise nothing after the first.
                if (this.isRenamingActive != value)
                {
                    this.isRenamingActive = value;
                    this.OnAutoPropertyChanged();
                }
            }
        }

        public ActionRibbonCommand RenameShapeElementCommand { get; }

        public TelrozoViewViewModelBase TelrozoViewViewViewModelBase { get; }
        public IShapeElementViewModel ShapeElementDataViewModel { get; }

        private void OnShapeElementProperties_Executed()
        {
            // create new Dialog
            IShapeElementPropertiesDialog shapeElementPropertiesDialog = DependencyInjectionFactory.GetInstance<IShapeElementPropertiesDialog>();
            // The dialog is initialized with this element before it is shown non-modally with the
            // main window as owner.
            shapeElementPropertiesDialog.Init(this.ShapeElementDataViewModel);
            shapeElementPropertiesDialog.DoNonModal(System.Windows.Application.Current.MainWindow);
        }

        private void OnRemoveShapeElement_Executed()
        {
            // The transaction is opened even when Shaping is null; the ?. then skips the removal.
            using (new TransactionUnit(TransactionId.SingleShape_RemoveShapeElement))
            {
                this.TelrozoViewViewViewModelBase.Shaping?.FabricPieceBusiness.RemoveShapeElement(this.ShapeElementDataViewModel);
            }
        }

        private void OnMirrorShapeElementVertical_Executed()
        {
            using (new TransactionUnit(TransactionId.SingleShape_MirrorShapeElementVertical))
            {
                IShaping shaping = this.TelrozoViewViewViewModelBase.Shaping;
                // Returning inside the using block still disposes the TransactionUnit.
                if (shaping == null)
                {
                    return;
                }
                shaping.FabricPieceBusiness.MirrorShapeElementVertical(this.ShapeElementDataViewModel);
            }
        }

        private void OnMirrorShapeElementHorizontal_Executed()
        {
            using (new TransactionUnit(TransactionId.SingleShape_MirrorShapeElementHorizontal))
            {
                IShaping shaping = this.TelrozoViewViewViewModelBase.Shaping;
                if (shaping == null)
                {
                    return;
                }
                shaping.FabricPieceBusiness.MirrorShapeElementHorizontal(this.ShapeElementDataViewModel);
            }
        }

        private void OnDuplicateShapeElement_Executed()
        {
            using (new TransactionUnit(TransactionId.SingleShape_DuplicateShapeElement))
            {
                IShaping shaping = this.TelrozoViewViewViewModelBase.Shaping;

                if (shaping == null)
                {
                    return;
                }

                // The copy goes into the element's own fabric piece, with Position<double>.Empty
                // passed as its position.
                shaping.FabricPieceBusiness.DuplicateShapeElement(this.ShapeElementDataViewModel, Position<double>.Empty, this.ShapeElementDataViewModel.SingleShapeViewModel.FabricPieceViewModel);
            }
        }

        private void OnRenameShapeElementCommand_Executed()
        {
            this.IsRenamingActive = true;
        }

        /// <summary>
        /// Delete removes the element at once, calling the handler directly instead of
        /// RemoveShapeElementCommand; F2 starts renaming. Other keys are ignored, and the event is
        /// never marked handled.
        /// </summary>
        public void HandleHotKey(KeyEventArgs e)
        {
            switch (e.Key)
            {
                case Key.Delete:
                    this.OnRemoveShapeElement_Executed();
                    break;
                case Key.F2:
                    this.OnRenameShapeElementCommand_Executed();
                    break;
            }
        }
    }
}
