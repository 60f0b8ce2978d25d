/*
 * Wraps one background-image table item of a single shape as a selectable part. The constructor
 * looks the image up once in the shape data's image pool and exposes it with its pixel size. The
 * part offers ribbon commands to vectorize a shape element from the image, edit the image offset,
 * load a new image or delete this one. A change of the image offset on the table item marks
 * background images for refresh after the current transaction. The subscription made in the
 * constructor is dropped again in Cleanup.
 */
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.UI.TelrozoViews.Common.Helpers;
using Lanvemex.Components.UI.TelrozoViews.Common.PopupWindows.BackgroundImageOffsetEditor;
using Lanvemex.Components.ViewModelFactory;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Lanvemex.Components.UI.TelrozoViews.Common.ViewModels.SingleShapeParts
{
    public class BackgroundImageViewModel : SingleShapePartViewModel
    {
        public BackgroundImageViewModel(TelrozoSingleShapeViewModel telrozoSingleShapeViewModel, ITableItemBackgroundImageViewModel tableItemBackgroundImageViewModel)
        : base(telrozoSingleShapeViewModel)
        {
            TableItemBackgroundImageViewModel = tableItemBackgroundImageViewModel;

            if (TelrozoSingleShapeViewModel.SingleShape.ShapeData != null)
            {
                var imagePool = TelrozoSingleShapeViewModel.SingleShape.ShapeData.ImagePool;
                // Image, width and height are assigned only here, so a later change of ImageKey on
                // the table item does not change this instance.
                Image = imagePool.GetImage(TableItemBackgroundImageViewModel.ImageKey);

                // Width and height are PixelWidth and PixelHeight, so they are in pixels rather
                // than device-independent units; for a non-bitmap image or missing shape data both
                // stay 0.
                if (Image is BitmapSource bitmapSource)
                {
                    ImageWidth = bitmapSource.PixelWidth;
                    ImageHeight = bitmapSource.PixelHeight;
                }
            }

            AttachEvents();

            // The direction type is fixed to Both unconditionally; shape elements instead derive
            // theirs from their line points.
            MovingFixedDirectionType = FixedDirectionType.Both;
        }

        public FixedDirectionType MovingFixedDirectionType { get; }

        public ImageSource Image { get; }
        public double ImageHeight { get; }
        public double ImageWidth { get; }
        public ITableItemBackgroundImageViewModel TableItemBackgroundImageViewModel { get; }

        private void AttachEvents()
        {
            TableItemBackgroundImageViewModel.ItemChanged += TableItemBackgroundImageViewModelOnItemChanged;
        }

        public override void Cleanup()
        {
            base.Cleanup();

            DetachEvents();
        }

        /// <summary>
        /// The null entries split the commands into four groups and are kept as entries in the base
        /// class's cached ActionRibbonCommands list.
        /// </summary>
        protected override IEnumerable<ActionRibbonCommand> CreateActions()
        {
            var command = new ActionRibbonCommand(CreateShapeElementOfColorUnderMousePosition_Executed, null, true);
            ActionRibbonCommandHelper.InitAsCreateShapeElementOfColorUnderMousePositionCommand(command);
            yield return command;

            command = new ActionRibbonCommand(CreateShapeElementOfAreaUnderMousePosition_Executed, null, true);
            ActionRibbonCommandHelper.InitAsCreateShapeElementOfAreaUnderMousePositionCommand(command);
            yield return command;

            yield return null;

            command = new ActionRibbonCommand(EditImageOffsetCommand_Executed, null, true);
            ActionRibbonCommandHelper.InitAsEditImageOffsetCommand(command);
            yield return command;

            yield return null;

            command = new ActionRibbonCommand(LoadNewBackgroundImageCommand_Executed, null, true);
            ActionRibbonCommandHelper.InitAsLoadBackgroundImageCommand(command);
            yield return command;

            yield return null;

            command = new ActionRibbonCommand(DeleteBackgroundImageCommand_Executed, null, true);
            ActionRibbonCommandHelper.InitAsDeleteBackgroundImageCommand(command);
            yield return command;
        }

        private void CreateShapeElementOfAreaUnderMousePosition_Executed()
        {
            var posInCm = TelrozoSingleShapeViewModel.TelrozoViewViewModelBase.DrawingToolsController.MouseButtonActionPositionInCm;

            using (new TransactionUnit(TransactionId.CreateShapeElementOfArea))
            {
                // Builds a 4 by 4 square centred on the mouse position: a click at (10, 5) gives a
                // rectangle from (8, 3) to (12, 7), in the same centimetre units as the position.
                var rect = new Rect(new Point(posInCm.X - 2, posInCm.Y - 2), new Size(4, 4));

                Shaping.FabricPieceBusiness.CreateVectorizedShapeElement(TableItemBackgroundImageViewModel,
                    TelrozoSingleShapeViewModel.TelrozoFabricPieceViewModel.TableItemFabricPieceViewModel, rect);
            }
        }

        private void CreateShapeElementOfColorUnderMousePosition_Executed()
        {
            var posInCm = TelrozoSingleShapeViewModel.TelrozoViewViewModelBase.DrawingToolsController.MouseButtonActionPositionInCm;

            // Uses the same CreateShapeElementOfArea transaction id as the area command; only the
            // argument differs, a single point instead of a rectangle.
            using (new TransactionUnit(TransactionId.CreateShapeElementOfArea))
            {
                Shaping.FabricPieceBusiness.CreateVectorizedShapeElement(TableItemBackgroundImageViewModel,
                    TelrozoSingleShapeViewModel.TelrozoFabricPieceViewModel.TableItemFabricPieceViewModel,
                    new Point(posInCm.X, posInCm.Y));
            }
        }

        private void DeleteBackgroundImageCommand_Executed()
        {
            // The offset editor is closed before the transaction so it is not left open on an
            // image that is about to be removed.
            BackgroundImageOffsetEditorController.Close();

            // Removing the pooled image and the table row happens in one transaction; the image is
            // removed through the view's ShapeData, not through the single shape's own ShapeData.
            using (new TransactionUnit(TransactionId.DeleteBackgroundImage))
            {
                var imageKey = TableItemBackgroundImageViewModel.ImageKey;
                TelrozoSingleShapeViewModel.TelrozoViewViewModelBase.ShapeData.ImagePool.RemoveImage(imageKey);

                // The table is taken from the currently selected shape size, not from a size
                // stored in this view model.
                var backgroundTableViewModel = TelrozoSingleShapeViewModel.TelrozoViewViewModelBase.CurrentSelectedShapeSizeViewModel
                    .TableBackgroundImageViewModel;

                backgroundTableViewModel.RemoveItem(TableItemBackgroundImageViewModel);
            }
        }

        private void DetachEvents()
        {
            TableItemBackgroundImageViewModel.ItemChanged -= TableItemBackgroundImageViewModelOnItemChanged;
        }

        private void EditImageOffsetCommand_Executed()
        {
            BackgroundImageOffsetEditorController.Show(this, null);
        }

        private void LoadNewBackgroundImageCommand_Executed()
        {
            TelrozoSingleShapeViewModel.LoadBackgroundImageCommand_Executed();
        }

        private void TableItemBackgroundImageViewModelOnItemChanged(object sender,
            EventArgs<TableItemRefBackgroundImageProperties> e)
        {
            var tableItemRefBackgroundImageProperties = e.Argument;

            // Only the mid-bottom offset triggers a refresh; the flag is OR-ed in so update kinds
            // already requested by other parts during the transaction are kept.
            if (tableItemRefBackgroundImageProperties == TableItemRefBackgroundImageProperties.MidBottomOffsetToSingleShapeOriginPoint)
            {
                TelrozoSingleShapeViewModel.UpdateKindAfterTransaction |= UpdateKindAfterTransaction.BackgroundImages;
            }
        }
    }
}
