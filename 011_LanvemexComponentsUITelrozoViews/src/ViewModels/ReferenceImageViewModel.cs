/*
 * Keeps a movable, rotatable reference image on the view in step with its table item. The
 * constructor copies the item's position and rotation angle, sizes the image, and subscribes to
 * the item's ItemChanged event and to the transaction manager's start and close events. Position
 * and angle changes are applied at once. Scale changes only set a flag, which OnTransactionClosed
 * acts on by rescaling and OnTransactionStarted clears. Finished moves and rotations are written
 * back into the table item, and Cleanup detaches all three handlers.
 */
using System;
using System.Windows;
using System.Windows.Media;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure.Selectable;
using Lanvemex.Components.UI.TelrozoViews.Common.ViewModels.SingleShapeParts;
using Lanvemex.Components.ViewModelFactory;
using Lanvemex.Extensions;

namespace Lanvemex.Components.UI.TelrozoViews.Common.ViewModels
{
    public sealed class ReferenceImageViewModel : ResizeRotateViewModelBase, ISelectable
    {
        private double imageHeight;
        private double imageWidth;

        public ReferenceImageViewModel(ITableItemBackgroundImageViewModel tableItemBackgroundImageViewModel, ImageSource referenceImage, TelrozoViewViewModelBase telrozoViewViewModelBase, string title)
        {
            TableItemBackgroundImageViewModel = tableItemBackgroundImageViewModel;
            ReferenceImage = referenceImage;
            TelrozoViewViewModelBase = telrozoViewViewModelBase;
            Left = TableItemBackgroundImageViewModel.Position.X;
            Top = TableItemBackgroundImageViewModel.Position.Y;
            NegatedAngle = TableItemBackgroundImageViewModel.RotationAngle;
            Title = title;

            // Runs before the event subscriptions, so the first size comes from the scale already
            // stored in the table item rather than from a change event.
            ScaleImage();

            TableItemBackgroundImageViewModel.ItemChanged += TableItemBackgroundImageViewModelOnItemChanged;

            // Cleanup resolves the manager again to remove these handlers, so the container has to
            // return this same instance there.
            var transactionManager = DependencyInjectionFactory.GetInstance<ITransactionManager>();
            transactionManager.TransactionStarted += OnTransactionStarted;
            transactionManager.TransactionClosed += OnTransactionClosed;
        }

        /// <summary>
        /// Holds the flags collected during the current transaction; only
        /// BackgroundImageScaleFactor is acted on in this class.
        /// </summary>
        public UpdateKindAfterTransaction UpdateKindAfterTransaction { get; set; }

        public ITableItemBackgroundImageViewModel TableItemBackgroundImageViewModel { get; }

        public double ImageWidth
        {
            get => imageWidth;
            set
            {
                // A change smaller than 0.01 is dropped without notification: with imageWidth at
                // 300, setting 300.004 keeps 300, while setting 300.02 stores it and notifies.
                if (Math.Abs(imageWidth - value) < 0.01)
                {
                    return;
                }

                imageWidth = value;
                OnAutoPropertyChanged(nameof(ImageWidth));
            }
        }

        public double ImageHeight
        {
            get => imageHeight;
            set
            {
                if (Math.Abs(imageHeight - value) < 0.01)
                {
                    return;
                }

                imageHeight = value;
                OnAutoPropertyChanged(nameof(ImageHeight));
            }
        }

        public string Title { get; set; }

        public TelrozoViewViewModelBase TelrozoViewViewModelBase { get; }

        public Key16 TableItemBackgroundImageKey => TableItemBackgroundImageViewModel.ImageKey;

        public ImageSource ReferenceImage { get; }

        private void OnTransactionClosed(object sender, EventArgs<TransactionId> e)
        {
            // The rescale is deferred to the transaction's close, so several scale changes within
            // one transaction cost a single ScaleImage call.
            if (UpdateKindAfterTransaction.HasFlag(UpdateKindAfterTransaction.BackgroundImageScaleFactor))
            {
                ScaleImage();
            }

            // The flag is cleared after every close, so a flag set during one transaction cannot
            // trigger a rescale after the next one.
            UpdateKindAfterTransaction = UpdateKindAfterTransaction.Ignore;
        }

        private void OnTransactionStarted(object sender, EventArgs<TransactionId> e)
        {
            // Drops any flags set before this transaction began, so only changes made inside it
            // are applied when it closes.
            UpdateKindAfterTransaction = UpdateKindAfterTransaction.Ignore;
        }

        private void ScaleImage()
        {
            // A tolerance of zero means only scales of exactly 1.0 take the unscaled path; for a
            // bitmap that resets to pixel size, and any other image keeps its current ImageWidth
            // and ImageHeight.
            if (Math.Abs(TableItemBackgroundImageViewModel.ScaleX - 1.0) <= 0 && Math.Abs(TableItemBackgroundImageViewModel.ScaleY - 1.0) <= 0)
            {
                ResetScalingSize();
                return;
            }
            // Bitmaps are scaled from their pixel size, like the unscaled case, and other images from
            // Width and Height; for example a 200-pixel-wide bitmap with ScaleX 1.5 gets an ImageWidth of 300.
            var bitmap = ReferenceImage as System.Windows.Media.Imaging.BitmapSource;
            ImageWidth = (bitmap != null ? bitmap.PixelWidth : ReferenceImage.Width) * TableItemBackgroundImageViewModel.ScaleX;
            ImageHeight = (bitmap != null ? bitmap.PixelHeight : ReferenceImage.Height) * TableItemBackgroundImageViewModel.ScaleY;
        }

        private void TableItemBackgroundImageViewModelOnItemChanged(object sender,
                                                                    EventArgs<TableItemRefBackgroundImageProperties>
                                                                        eventArgs)
        {
            switch (eventArgs.Argument)
            {
                case TableItemRefBackgroundImageProperties.Position:
                    Left = TableItemBackgroundImageViewModel.Position.X;
                    Top = TableItemBackgroundImageViewModel.Position.Y;
                    break;
                case TableItemRefBackgroundImageProperties.ScaleX:
                case TableItemRefBackgroundImageProperties.ScaleY:
                    // The flag is or-ed in rather than the image being rescaled here, so a ScaleX
                    // and a ScaleY change in one transaction lead to one rescale at its close.
                    UpdateKindAfterTransaction |= UpdateKindAfterTransaction.BackgroundImageScaleFactor;
                    break;
                case TableItemRefBackgroundImageProperties.RotationAngle:
                    NegatedAngle = TableItemBackgroundImageViewModel.RotationAngle;
                    break;
                case TableItemRefBackgroundImageProperties.IsVisible:
                    // Visibility is handled by the owning view model, which gets its
                    // BackgroundImages flag set instead of this item changing itself.
                    TelrozoViewViewModelBase.UpdateKindAfterTransaction |=
                        UpdateKindAfterTransaction.BackgroundImages;
                    break;
            }
        }

        public override void MoveCompleted(Point point)
        {
            // Only writes the final point back to the table item; Left and Top are not set here.
            TableItemBackgroundImageViewModel.Position = point.ToPosition();
        }

        public override void RotationCompleted(double angle)
        {
            // The cast truncates toward zero, so a rotation ending at 45.8 degrees stores 45 and
            // one at -10.6 stores -10.
            TableItemBackgroundImageViewModel.RotationAngle = (int)angle;
        }

        public override void Cleanup()
        {
            base.Cleanup();
            // Without removing these handlers, the table item and the transaction manager would
            // keep referencing this view model and keep calling into it.
            TableItemBackgroundImageViewModel.ItemChanged -= TableItemBackgroundImageViewModelOnItemChanged;

            var transactionManager = DependencyInjectionFactory.GetInstance<ITransactionManager>();
            transactionManager.TransactionStarted -= OnTransactionStarted;
            transactionManager.TransactionClosed -= OnTransactionClosed;
        }

        public void ResetScalingSize()
        {
            // Only a bitmap source has a pixel size to fall back to; for any other ImageSource
            // both sizes are left unchanged.
            if (ReferenceImage is System.Windows.Media.Imaging.BitmapSource source)
            {
                ImageWidth = source.PixelWidth;
                ImageHeight = source.PixelHeight;
            }
        }

        /// <inheritdoc />
        public bool IsSelected
        {
            get => Get<bool>();
            set => Set(value);
        }
    }
}
