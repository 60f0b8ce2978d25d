/*
 * Handles the ribbon commands of a shape view, working on the reference images, fabric pieces and
 * shape elements shown in MixedItems. The editing handlers read the current selection from
 * MixedItems or GlobalStatusTelrozoSelectionService. They pass the selected items to Shaping
 * business objects inside a using TransactionUnit block, so that the changes of one command form
 * one transaction of a given TransactionId. The checkable CanExecute handlers copy a visibility
 * flag into the command parameter and mark it handled so the ribbon button shows that state, and
 * the paired Executed handlers flip the flag. The isCleaned field disables the vectorize and
 * divide commands, and new reference images and fabric pieces are placed at the last mouse action
 * position in centimetres.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows;
using ActiproSoftware.Windows.Controls.Ribbon.Input;
using Microsoft.WindowsAPICodePack.Dialogs;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI.BaseClasses;
using Lanvemex.Components.UI.TelrozoViews.Common.DrawingTools;
using Lanvemex.Components.UI.TelrozoViews.Common.Interfaces;
using Lanvemex.Components.UI.TelrozoViews.Common.Selection;
using Lanvemex.Components.UI.TelrozoViews.Common.ViewModels.FabricPiece;
using Lanvemex.Components.UI.Services;
using Lanvemex.Components.ViewModelFactory;
using Lanvemex.Extensions;
using Lanvemex.Translation;

namespace Lanvemex.Components.UI.TelrozoViews.Common.ViewModels
{
    /// <summary>
    /// Basis ViewModelBaseClass für die TELROZO Shapeviews.
    /// Beinhaltet die Sichtbarkeitsoptionen bzgl. Menueband.
    /// Optionen der bearbeitbaren Layerebenen:
    ///     Strickbereiche,
    ///     Randlinie des Schnittsteils
    ///     Zusatzelemente,
    /// Bringt weitere wichtige Funktionalitäten im Zusammenhang mit der Darstellung in den jeweijlig angezeigten Layerebenen mit sich:
    ///     Erstellung, Löschen, Duplizieren von Schnittteilen
    ///     Demontieren und Montieren!
    ///     Referenzieren
    ///     Close
    ///     RefreshZOrder also Z-Reihenfolge der Elemente
    /// </summary>
    public abstract partial class TelrozoViewViewModelBase : ViewModelBase,
        IEventAggregatorConsumer<TelrozoTemplateChangeMessage>, IEventAggregatorConsumer<TransactionChangedMessage>,
        IFocuslessKeyboardEventReceiver
    {
        #region Reference Image Commands

        /// <summary>
        /// Delete Image
        /// </summary>
        private void DeleteReferenceImageCommand_Executed()
        {
            // Returns without any change while reference images are hidden, so this command can
            // only delete images the user can currently see.
            if (!IsReferenceImageVisible)
            {
                return;
            }

            // The selection is copied into a list before anything is removed, so the loop below
            // runs over a fixed set while the removals change the image pool and the background
            // image table.
            List<ReferenceImageViewModel> selectedReferenceImageItems = MixedItems.OfType<ReferenceImageViewModel>().Where(c => c.IsSelected).ToList();
            if (!selectedReferenceImageItems.Any())
            {
                return;
            }

            // All removals form one ImageManagement transaction; with two selected images, both
            // pool entries and both table rows are removed within the same unit.
            using (new TransactionUnit(TransactionId.ImageManagement, true))
            {
                foreach (ReferenceImageViewModel referenceImageViewModel in selectedReferenceImageItems)
                {
                    // The image data is removed from the shared pool by its key, then the row that
                    // referenced it is removed from the current shape size; doing both keeps rows
                    // and pool entries matched.
                    ShapeData.ImagePool.RemoveImage(referenceImageViewModel.TableItemBackgroundImageKey);
                    CurrentSelectedShapeSizeViewModel.TableBackgroundImageViewModel.RemoveItem(referenceImageViewModel.TableItemBackgroundImageViewModel);
                }
            }
        }

        /// <summary>
        /// CanExecute for <see cref="CreateVectorizedFabricPieceCommand_Executed"/>
        /// </summary>
        /// <param name="referenceImageViewModel">current image view model</param>
        /// <returns><c>true</c> if possible</returns>
        private bool CreateVectorizedFabricPieceCommand_CanExecute(ReferenceImageViewModel referenceImageViewModel)
        {
            // While isCleaned is set, vectorizing is disabled whatever image is passed.
            if (isCleaned)
            {
                return false;
            }

            // Only an unrotated image qualifies: the absolute NegatedAngle must be below 0.01, so
            // 0.005 passes while 0.02 or -0.02 fails. A null image returns false.
            if (referenceImageViewModel != null && Math.Abs(referenceImageViewModel.NegatedAngle) < 0.01)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// CanExecute for <see cref="CreateVectorizedMirroredFabricPieceCommand_Executed"/>
        /// </summary>
        /// <param name="referenceImageViewModel">current image view model</param>
        /// <returns><c>true</c> if possible</returns>
        private bool CreateVectorizedMirroredFabricPieceCommand_CanExecute(ReferenceImageViewModel referenceImageViewModel)
        {
            // Same rule as the non-mirrored variant: false when isCleaned, otherwise true only for
            // a non-null image whose absolute NegatedAngle is below 0.01.
            if (isCleaned)
            {
                return false;
            }

            if (referenceImageViewModel != null && Math.Abs(referenceImageViewModel.NegatedAngle) < 0.01)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Create vectorized fabric pieces from selected reference images
        /// </summary>
        private void CreateVectorizedFabricPieceCommand_Executed(ReferenceImageViewModel imageViewModel)
        {
            // The passed image is not read; every selected reference image is vectorized, and
            // nothing happens when none is selected.
            List<ReferenceImageViewModel> selectedReferenceImageItems = MixedItems.OfType<ReferenceImageViewModel>().Where(c => c.IsSelected).ToList();
            if (!selectedReferenceImageItems.Any())
            {
                return;
            }

            using (new TransactionUnit(TransactionId.ImageManagement, true))
            {
                foreach (ReferenceImageViewModel referenceImageViewModel in selectedReferenceImageItems)
                {
                    // The scaling is reset before the business call, so the vectorized piece is
                    // built from the image at its reset size.
                    referenceImageViewModel.ResetScalingSize();
                    // The new piece is named after the image title without its extension, e.g. a
                    // title of Front.png gives Front.
                    Shaping.FabricPieceBusiness.CreateVectorizedFabricPiece(referenceImageViewModel.TableItemBackgroundImageViewModel, ShapeDataViewModel,
                                                                            Path.GetFileNameWithoutExtension(referenceImageViewModel.Title));
                }
            }
        }

        /// <summary>
        /// Create vectorized fabric pieces from selected reference images
        /// </summary>
        private void CreateVectorizedMirroredFabricPieceCommand_Executed(ReferenceImageViewModel imageViewModel)
        {
            // As in the non-mirrored command, the selection decides which images are used, and all
            // of them are processed in one ImageManagement transaction.
            List<ReferenceImageViewModel> selectedReferenceImageItems = MixedItems.OfType<ReferenceImageViewModel>().Where(c => c.IsSelected).ToList();
            if (!selectedReferenceImageItems.Any())
            {
                return;
            }

            using (new TransactionUnit(TransactionId.ImageManagement, true))
            {
                foreach (ReferenceImageViewModel referenceImageViewModel in selectedReferenceImageItems)
                {
                    referenceImageViewModel.ResetScalingSize();
                    // Same steps as above, but the piece is created through
                    // CreateVectorizedMirroredFabricPiece, again named after the title without
                    // extension.
                    Shaping.FabricPieceBusiness.CreateVectorizedMirroredFabricPiece(referenceImageViewModel.TableItemBackgroundImageViewModel, ShapeDataViewModel,
                                                                                    Path.GetFileNameWithoutExtension(referenceImageViewModel.Title));
                }
            }
        }

        /// <summary>
        /// Load Image from disk
        /// </summary>
        private void LoadReferenceImageCommand_Executed()
        {
            string fileName;
            // Stops when the dialog is cancelled or the chosen file has no accepted extension.
            if (!LoadImageFileDialog(out fileName))
            {
                return;
            }

            Key16 imageKey = default(Key16);

            //Collection BackgroundImage
            if (!ShapeData.ImagePool.AddImage(fileName, out imageKey))
            {
                // If the pool does not accept the file, no table row is created and visibility
                // stays unchanged.
                return;
            }

            // First throws InvalidOperationException when no shape size carries the grading's
            // selected id, so a selected size must exist before an image can be loaded.
            IShapeSize shapeSize = ShapeData.ShapeSizes.First(s => s.Id.Equals(ShapeData.Grading.SelectedShapeSizeId));
            ITableItemRefBackgroundImage tableBackgroundImage = shapeSize.TableBackgroundImage.CreateItem();
            // The key is requested before the row is added, so it is the next free main key of the
            // table at this moment.
            tableBackgroundImage.Key = shapeSize.TableBackgroundImage.GetNextFreeMainKey();
            tableBackgroundImage.ImageKey = imageKey;

            // The image is placed where the last mouse button action happened, converted from
            // centimetres to a Position.
            tableBackgroundImage.Position = DrawingToolsController.MouseButtonActionPositionInCm.ToPosition();

            // Only the table insertion is inside the transaction; the pool entry was already added
            // above.
            using (new TransactionUnit(TransactionId.ImageManagement, true))
            {
                shapeSize.TableBackgroundImage.Add(tableBackgroundImage);
            }
            // The grading is marked modified after the transaction has been disposed.
            ShapeData.Grading.SetModified();

            // Visibility is switched on so the newly loaded image appears even if reference images
            // were hidden before.
            IsReferenceImageVisible = true;
        }

        /// <summary>
        /// general open dialog for reading images
        /// </summary>
        /// <param name="fileName">returns the filename/path</param>
        /// <returns>return <c>true</c> on success</returns>
        internal static bool LoadImageFileDialog(out string fileName)
        {
            // The out value must be assigned on every path, so each failure returns with an empty
            // file name.
            fileName = string.Empty;

            // The dialog allows one file only, and the file and its path must exist.
            var openFileDialog = new CommonOpenFileDialog
            {
                EnsureFileExists = true,
                EnsurePathExists = true,
                EnsureValidNames = true,
                Multiselect = false
            };
            // A single filter with a translated caption lists the bmp, png and jpg extensions.
            openFileDialog.Filters.Add(new CommonFileDialogFilter(TranslationManager.Translation["SingleShapeTypeViewModel_Pictures"].ToString(),
                                                                  ".bmp, .png, .jpg"));

            // Both the default and the initial directory come from the last directory stored in
            // IInterProcessData.
            openFileDialog.DefaultDirectory = DependencyInjectionFactory.GetInstance<IInterProcessData>().GetLastDirectory();
            openFileDialog.InitialDirectory = DependencyInjectionFactory.GetInstance<IInterProcessData>().GetLastDirectory();

            // Only Cancel counts as failure here; any other result continues to the extension
            // check.
            if (openFileDialog.ShowDialog(Application.Current.MainWindow) == CommonFileDialogResult.Cancel)
            {
                return false;
            }
            // The extension is taken from the lowercased name, so Photo.PNG yields .png and
            // passes; a name without an extension yields an empty string and returns false.
            string fileExtention = Path.GetExtension(openFileDialog.FileName.ToLower());
            if (string.IsNullOrEmpty(fileExtention) || !".bmp, .png, .jpg".Contains(fileExtention))
            {
                return false;
            }

            // The returned name keeps the case the user chose; only the check used lowercase.
            fileName = openFileDialog.FileName;
            return true;
        }

        #endregion Reference Image Commands

        /// <summary>
        /// Shape mit Geometry der angegebenen Region versehen
        /// Abbruch, oder Selektion gelöscht, wenn geht.
        /// </summary>
        private async void ShapeGoesRegion_Executed(IDesignRegionData designRegionData)
        {
            // Only the first selected fabric piece is used; further selected pieces are left
            // alone, and with none selected the command returns.
            TelrozoFabricPieceViewModel fabricPieceViewModel = MixedItems.OfType<TelrozoFabricPieceViewModel>().Where(c => c.IsSelected).ToList().FirstOrDefault();

            if (fabricPieceViewModel == null)
            {
                return;
            }

            IApplicationService applicationService = DependencyInjectionFactory.GetInstance<IApplicationService>();
            // The single shape of the piece's active view model is handed to the region service,
            // and the handler resumes after the await to check the result.
            bool result = await applicationService.RegionService.AddSingleShapeToRegion(fabricPieceViewModel.ActiveTelrozoSingleShapeViewModel.SingleShape, designRegionData);

            // A false result shows a translated error message box; success gives no feedback here.
            if (!result)
            {
                LanvemexMessageBox.Show(TranslationManager.Translation["ShapeToRegionErrorMessage"].ToString(),
                                   TranslationManager.Translation["ShapeToRegionErrorTitle"].ToString(),
                                   MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        #region Select and RearrangeCommands

        /// <summary>
        /// ArrangeObject BringToFront Command CanExecute
        /// </summary>
        /// <param name="obj">Parameter from XAML that is not needed</param>
        private bool ArrangeObjectBringToFrontCommand_CanExecute(object obj)
        {
            // Enabled exactly when IsAnyItemSelectedToRearrange finds a selection.
            return IsAnyItemSelectedToRearrange();
        }

        /// <summary>
        /// Returns true if any relevant element is selected to rearrange.
        /// </summary>
        private bool IsAnyItemSelectedToRearrange()
        {
            // Knitting range placements, shape elements and free shape marks are counted; a
            // selection made only of fabric pieces leaves the rearrange commands disabled.
            return GlobalStatusTelrozoSelectionService.SelectedKnittingRangePlacementDataViewModels.SelectedItems.Any()
                   || GlobalStatusTelrozoSelectionService.SelectedShapeElementViewModels.SelectedItems.Any()
                   || GlobalStatusTelrozoSelectionService.SelectedFreeShapeMarkViewModels.SelectedItems.Any();
        }

        /// <summary>
        /// ArrangeObject BringToFront Command
        /// </summary>
        private void ArrangeObjectBringToFrontCommand_Executed()
        {
            // The z-order change forms one Arrange transaction.
            using (new TransactionUnit(TransactionId.Arrange, true))
            {
                Shaping.RearrangeBusiness.BringToFront();
            }
        }

        /// <summary>
        /// ArrangeObject BringForward Command CanExecute
        /// </summary>
        /// <param name="obj">Parameter from XAML that is not needed</param>
        private bool ArrangeObjectBringForwardCommand_CanExecute(object obj)
        {
            // Shares the same selection rule as the other rearrange commands.
            return IsAnyItemSelectedToRearrange();
        }

        /// <summary>
        /// ArrangeObject BringForward Command
        /// </summary>
        private void ArrangeObjectBringForwardCommand_Executed()
        {
            using (new TransactionUnit(TransactionId.Arrange, true))
            {
                // RearrangeBusiness is called without arguments, inside one Arrange transaction.
                Shaping.RearrangeBusiness.BringForward();
            }
        }

        /// <summary>
        /// ArrangeObject SendBackward Command CanExecute
        /// </summary>
        /// <param name="obj">Parameter from XAML that is not needed</param>
        private bool ArrangeObjectSendBackwardCommand_CanExecute(object obj)
        {
            // Enabled by the same selection rule.
            return IsAnyItemSelectedToRearrange();
        }

        /// <summary>
        /// ArrangeObject SendBackward Command
        /// </summary>
        private void ArrangeObjectSendBackwardCommand_Executed()
        {
            using (new TransactionUnit(TransactionId.Arrange, true))
            {
                Shaping.RearrangeBusiness.SendBackward();
            }
        }

        /// <summary>
        /// ArrangeObject SendToBack Command CanExecute
        /// </summary>
        /// <param name="obj">Parameter from XAML that is not needed</param>
        private bool ArrangeObjectSendToBackCommand_CanExecute(object obj)
        {
            // Enabled by the same selection rule.
            return IsAnyItemSelectedToRearrange();
        }

        /// <summary>
        /// ArrangeObject SendToBack Command
        /// </summary>
        private void ArrangeObjectSendToBackCommand_Executed()
        {
            using (new TransactionUnit(TransactionId.Arrange, true))
            {
                // SentToBack is the business method name as declared; it runs in one Arrange
                // transaction.
                Shaping.RearrangeBusiness.SentToBack();
            }
        }

        #endregion Select and RearrangeCommands

        #region Show/Hide Elements, Symbols, Markers, Notches, Dimensions etc.

        private bool ShowMixedItemBorderCommand_CanExecute(object obj)
        {
            // The ribbon passes a CheckableCommandParameter; copying the flag into IsChecked and
            // setting Handled makes the toggle button show the current state. With any other
            // parameter this step is skipped, and the command stays enabled because true is
            // returned.
            var parameter = obj as CheckableCommandParameter;

            if (parameter != null)
            {
                parameter.IsChecked = IsMixedItemBorderAlwaysVisible;
                parameter.Handled = true;
            }

            return true;
        }

        /// <summary>
        /// Same pattern, reporting whether mixed item headers are always visible.
        /// </summary>
        private bool ShowFabricPieceHeaderCommand_CanExecute(object obj)
        {
            var parameter = obj as CheckableCommandParameter;

            if (parameter != null)
            {
                parameter.IsChecked = IsMixedItemHeaderAlwaysVisible;
                parameter.Handled = true;
            }

            return true;
        }

        /// <summary>
        /// Same pattern, reporting the symmetry axis visibility.
        /// </summary>
        private bool ShowSymmetryAxisCommand_CanExecute(object obj)
        {
            var parameter = obj as CheckableCommandParameter;

            if (parameter != null)
            {
                parameter.IsChecked = IsSymmetryAxisVisible;
                parameter.Handled = true;
            }

            return true;
        }

        #endregion Show/Hide Elements, Symbols, Markers, Notches, Dimensions etc.

        #region TELROZOViewCommands

        private void MultiRefreshCommand_Executed()
        {
            // steps is a double and the loop runs while i is below it, so 2.5 gives three
            // refreshes (i = 0, 1, 2), while 0 or a negative value gives none.
            double steps = MultiRefreshCommandSteps;
            for (int i = 0; i < steps; i++)
            {
                RefreshCommand_Executed();
            }
        }

        /// <summary>
        /// Take current data and refresh Visual
        /// </summary>
        private void RefreshCommand_Executed()
        {
            // A refresh rebuilds the displayed items from the current data through
            // UpdateMixedItems.
            UpdateMixedItems();
        }

        private void RepositionFabricPiecesCommand_Executed()
        {
            // Every fabric piece in MixedItems is passed, selected or not, together with true.
            RepositionFabricPieces(MixedItems.OfType<TelrozoFabricPieceViewModel>().ToList(), true);
        }

        private void HideFabricPieceCommand_Executed()
        {
            // Each selected piece is marked as not shown and not used, then removed from the
            // selection so that no hidden piece stays selected; no transaction wraps these
            // changes.
            foreach (TelrozoFabricPieceViewModel fabricPieceViewModel in MixedItems.OfType<TelrozoFabricPieceViewModel>().Where(fabricPieceViewModel => fabricPieceViewModel.IsSelected))
            {
                fabricPieceViewModel.TableItemFabricPieceViewModel.IsShowAndUseShape = false;
                MixedItemSelectionService.RemoveFromSelection(fabricPieceViewModel);
            }
        }

        private bool ShowToolTipCommand_CanExecute(object obj)
        {
            var parameter = obj as CheckableCommandParameter;

            if (parameter != null)
            {
                // Reports the tooltip flag that ShowToolTipCommand_Executed toggles.
                parameter.IsChecked = IsToolTipVisible;
                parameter.Handled = true;
            }

            return true;
        }

        private void ShowToolTipCommand_Executed()
        {
            // Flips the flag; the next CanExecute query reports the new state to the ribbon.
            IsToolTipVisible = !IsToolTipVisible;
        }

        #endregion TELROZOViewCommands

        #region FabricPieceCommands

        private void NewFabricPieceCommand_Executed()
        {
            using (new TransactionUnit(TransactionId.TMG_FabricPiece_AddNew, true))
            {
                // The new piece is added at the last mouse action position, inside one AddNew
                // transaction.
                Shaping.FabricPieceBusiness.AddNewFabricPiece(ShapeDataViewModel, true, DrawingToolsController.MouseButtonActionPositionInCm.ToPosition());
            }
        }

        private void DuplicateFabricPieceCommand_Executed()
        {
            // Each selected piece is duplicated, and all the copies form one TMG_FabricPiece_Duplicate
            // transaction. With an empty selection, the transaction contains nothing.
            List<TelrozoFabricPieceViewModel> singleShapeViewModels = MixedItems.OfType<TelrozoFabricPieceViewModel>().Where(c => c.IsSelected).ToList();
            using (new TransactionUnit(TransactionId.TMG_FabricPiece_Duplicate, true))
            {
                singleShapeViewModels.ForEach(fabricPieceViewModel => Shaping.FabricPieceBusiness.Duplicate(fabricPieceViewModel.TableItemFabricPieceViewModel));
            }
        }

        private void DeleteFabricPieceCommand_Executed()
        {
            using (new TransactionUnit(TransactionId.TMG_FabricPiece_Delete, true))
            {
                // More than one View may have the same element.
                // This is why the function resides in the baseclass even though it doesn't do a lot.
                MixedItems.OfType<TelrozoFabricPieceViewModel>().Where(c => c.IsSelected).ToList().ForEach(fabricPieceViewModel => Shaping.FabricPieceBusiness.RemoveFabricPiece(fabricPieceViewModel.TableItemFabricPieceViewModel));
                // The selection is cleared after all removals and inside the same transaction, so
                // no deleted piece stays selected.
                GlobalStatusTelrozoSelectionService.PublishClearSelection();
            }
        }

        #region ShowDimensionCommands

        private bool CanShowAllSizes(object o)
        {
            // The dimension handlers use the ICheckableCommandParameter interface, but follow the
            // same pattern of reporting a flag and always returning true.
            var parameter = o as ICheckableCommandParameter;

            if (parameter != null)
            {
                parameter.IsChecked = IsAllSizesVisible;
                parameter.Handled = true;
            }

            return true;
        }

        private bool CanShowControlDimensionings(object o)
        {
            // Reports whether control dimensions are visible.
            var parameter = o as ICheckableCommandParameter;

            if (parameter != null)
            {
                parameter.IsChecked = IsControlDimensionVisible;
                parameter.Handled = true;
            }

            return true;
        }

        private bool CanShowDimensioningCorrectionValues(object o)
        {
            // Reports whether grading dimension correction values are visible.
            var parameter = o as ICheckableCommandParameter;

            if (parameter != null)
            {
                parameter.IsChecked = IsGradingDimensionCorrectionValueVisible;
                parameter.Handled = true;
            }

            return true;
        }

        private bool CanShowDimensioningMasterSlave(object o)
        {
            // Reports whether grading dimension masters are visible.
            var parameter = o as ICheckableCommandParameter;

            if (parameter != null)
            {
                parameter.IsChecked = IsGradingDimensionMastersVisible;
                parameter.Handled = true;
            }

            return true;
        }

        private bool CanShowDimensioningValues(object obj)
        {
            // Reports whether grading dimensions are visible.
            var parameter = obj as ICheckableCommandParameter;
            if (parameter != null)
            {
                parameter.IsChecked = IsGradingDimensionVisible;
                parameter.Handled = true;
            }
            return true;
        }

        private bool CanShowKnitSpecifications(object o)
        {
            // Reports the stepping info flag for the knit specification button.
            var parameter = o as ICheckableCommandParameter;

            if (parameter != null)
            {
                parameter.IsChecked = IsSteppingInfoVisible;
                parameter.Handled = true;
            }

            return true;
        }

        private bool CanShowKnittingRange(object o)
        {
            // Reports whether knitting ranges are visible.
            var parameter = o as ICheckableCommandParameter;

            if (parameter != null)
            {
                parameter.IsChecked = IsKnittingRangeVisible;
                parameter.Handled = true;
            }

            return true;
        }

        #endregion ShowDimensionCommands

        private bool IsBackgroundImageVisible_CanExecute(object o)
        {
            // Reports IsReferenceImageVisible, the same flag that
            // DeleteReferenceImageCommand_Executed requires to be true.
            var parameter = o as ICheckableCommandParameter;

            if (parameter != null)
            {
                parameter.IsChecked = IsReferenceImageVisible;
                parameter.Handled = true;
            }

            return true;
        }

        private void IsReferencImageVisibleCommand_Executed()
        {
            // Flips reference image visibility; while it is false, the delete command returns
            // without removing anything.
            IsReferenceImageVisible = !IsReferenceImageVisible;
        }

        private bool IsStichRasterVisible_CanExecute(object o)
        {
            // Reports IsStitchRasterVisible for the stitch raster toggle.
            var parameter = o as ICheckableCommandParameter;

            if (parameter != null)
            {
                parameter.IsChecked = IsStitchRasterVisible;
                parameter.Handled = true;
            }

            return true;
        }

        private void IsStitchRasterVisible_Executed()
        {
            // Flips the stitch raster flag reported by the handler above.
            IsStitchRasterVisible = !IsStitchRasterVisible;
        }

        private bool CanShowYarnColor(object o)
        {
            // Reports whether yarn colors are visible.
            var parameter = o as ICheckableCommandParameter;

            if (parameter != null)
            {
                parameter.IsChecked = IsYarnColorVisible;
                parameter.Handled = true;
            }

            return true;
        }

        #endregion FabricPieceCommands

        #region MirrorCommand

        private void MirrorFabricPieceCommand_Executed()
        {
            // Each selected piece is mirrored, and all of them form one Mirror transaction; with
            // no selection, the transaction contains nothing.
            using (new TransactionUnit(TransactionId.TMG_FabricPiece_Mirror, true))
            {
                foreach (TelrozoFabricPieceViewModel fabricPieceViewModel in MixedItems.OfType<TelrozoFabricPieceViewModel>().Where(c => c.IsSelected).ToList())
                {
                    Shaping.FabricPieceBusiness.Mirror(fabricPieceViewModel.TableItemFabricPieceViewModel);
                }
            }
        }

        #endregion MirrorCommand

        #region DivideShapeCommand

        /// <summary>
        /// true, wenn mindestens ein Schnittteil ausgewählt ist
        /// </summary>
        private bool DivideFabricPieceCommand_CanExecute(object obj)
        {
            // Dividing is disabled while isCleaned is set.
            if (isCleaned)
            {
                return false;
            }

            // FirstOrDefault stops at the first selected piece, so the check is true as soon as
            // one piece is selected.
            return MixedItems.OfType<TelrozoFabricPieceViewModel>().FirstOrDefault(c => c.IsSelected) != null;
        }

        /// <summary>
        /// das die Kontur vom Schnittteil teilenden Objekt wird auf alle Größen verteilt
        /// </summary>
        private void DivideFabricPieceCommand_Executed()
        {
            using (new TransactionUnit(TransactionId.TMG_FabricPiece_CopyAndDivide, true))
            {
                // All selected pieces are divided within one TMG_FabricPiece_CopyAndDivide transaction, so a single
                // undo restores every piece.
                foreach (TelrozoFabricPieceViewModel fabricPieceViewModel in MixedItems.OfType<TelrozoFabricPieceViewModel>().Where(c => c.IsSelected).ToList())
                {
                    Shaping.FabricPieceBusiness.DivideFabricPiece(fabricPieceViewModel.TableItemFabricPieceViewModel);
                }
            }
        }

        #endregion DivideShapeCommand

        #region Line Shape editor

        /// <summary>
        /// Ausgewählte Live Fläche für Linienformwerkzeug öffnen
        /// </summary>
        private void ShowShapeLineEditorCommand_Executed()
        {
            // Each selected piece opens its own line shape editor view, handed the single shape of
            // its active view model; with no selection no view opens.
            List<TelrozoFabricPieceViewModel> fabricPieceViewModells = MixedItems.OfType<TelrozoFabricPieceViewModel>().Where(c => c.IsSelected).ToList();
            IApplicationService applicationService = DependencyInjectionFactory.GetInstance<IApplicationService>();

            foreach (TelrozoFabricPieceViewModel fabricPieceViewModel in fabricPieceViewModells)
            {
                applicationService.ViewManagerService.OpenView(new OpenLineShapeEditorViewParameter
                {
                    SingleShape = fabricPieceViewModel.ActiveTelrozoSingleShapeViewModel.SingleShape
                });
            }
        }

        #endregion Line Shape editor

        #region Rasterization

        /// <summary>
        /// Display rasterized view of selected floor plan
        /// </summary>
        private void ShowRasterViewCommand_Executed()
        {
            List<TelrozoFabricPieceViewModel> fabricPieceViewModells = MixedItems.OfType<TelrozoFabricPieceViewModel>().Where(c => c.IsSelected).ToList();

            foreach (TelrozoFabricPieceViewModel fabricPieceViewModel in fabricPieceViewModells)
            {
                // The routed raster command is executed once for each selected piece with that
                // piece's active single shape and a null target.
                LanvemexCommands.ShowRasterizedShape.Command.Execute(fabricPieceViewModel.ActiveTelrozoSingleShapeViewModel.SingleShape,
                                                                null);
            }
        }

        #endregion Rasterization
    }
}
