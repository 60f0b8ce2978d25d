/*
 * Lets the user edit the X and Y offset of a background image's mid-bottom point relative to the
 * single shape's origin. X and Y read and write MidBottomOffsetToSingleShapeOriginPoint on the
 * table item directly, and each write runs inside a transaction unit. ItemChanged on the table
 * item refreshes both properties when the offset changes from anywhere. The subscription lives
 * until Cleanup, which the controller calls on close.
 */
namespace Lanvemex.Components.UI.TelrozoViews.Common.PopupWindows.BackgroundImageOffsetEditor
{
    using System;
    using System.Linq.Expressions;
    using System.Windows.Input;
    using System.Windows.Media;
    using Lanvemex.Components.UI.TelrozoViews.Common.ViewModels.SingleShapeParts;
    using Lanvemex.Components.Data;
    using Lanvemex.Components.Data.PatternData.Tables;

    /// <summary>
    /// The view model of the BackgroundImageOffsetEditorViewModel.
    /// </summary>
    public class BackgroundImageOffsetEditorViewModel : ViewModelBase
    {
        #region <Privates>

        /// <summary>
        /// Created on first access of CloseCommand and reused afterwards.
        /// </summary>
        private ICommand closeCommand;

        #endregion

        #region <Constructors>

        /// <summary>
        /// Initializes a new instance of the <see cref="BackgroundImageOffsetEditorViewModel"/> class.
        /// </summary>
        /// <param name="backgroundImageViewModel">The view model of the background image.</param>
        public BackgroundImageOffsetEditorViewModel(BackgroundImageViewModel backgroundImageViewModel)
        {
            this.BackgroundImageViewModel = backgroundImageViewModel;
            // The image is looked up in the shape data's image pool by the table item's image key.
            // Without shape data, Image stays null.
            var shapeData = this.BackgroundImageViewModel.TelrozoSingleShapeViewModel.SingleShape.ShapeData;
            if (shapeData != null)
            {
                var imagePool = shapeData.ImagePool;
                this.Image = imagePool.GetImage(this.BackgroundImageViewModel.TableItemBackgroundImageViewModel.ImageKey);
            }

            // This event handler links the table item to this view model until Cleanup removes it.
            this.BackgroundImageViewModel.TableItemBackgroundImageViewModel.ItemChanged += this.TableItemBackgroundImageViewModelOnItemChanged;
        }
        #endregion

        #region <Properties>

        /// <summary>
        /// The view model of the background image.
        /// </summary>
        public BackgroundImageViewModel BackgroundImageViewModel { get; }

        /// <summary>
        /// Gets the close command.
        /// </summary>
        /// <value>
        /// The close command.
        /// </value>
        public ICommand CloseCommand => this.closeCommand ?? (this.closeCommand = new ActionCommand(this.Close, _ => this.Close_CanExecute()));

        /// <summary>
        /// Gets or sets the image.
        /// </summary>
        /// <value>
        /// The image.
        /// </value>
        public ImageSource Image { get; set; }

        /// <summary>
        /// Gets or sets the x.
        /// </summary>
        /// <value>
        /// The x.
        /// </value>
        public double X
        {
            get { return this.BackgroundImageViewModel.TableItemBackgroundImageViewModel.MidBottomOffsetToSingleShapeOriginPoint.X; }
            set
            {
                // Changes smaller than 0.001 are ignored, so values that are equal or nearly equal
                // neither open a transaction nor raise a notification.
                if (Math.Abs(this.X - value) < 0.001)
                {
                    return;
                }

                using (var transactionUnit = new TransactionUnit((TransactionId)90001, true))
                {
                    // A new position is built that keeps the current Y, because only the whole
                    // point can be assigned.
                    this.BackgroundImageViewModel.TableItemBackgroundImageViewModel.MidBottomOffsetToSingleShapeOriginPoint = new Position<double>(value, this.BackgroundImageViewModel.TableItemBackgroundImageViewModel.MidBottomOffsetToSingleShapeOriginPoint.Y);
                }

                this.OnAutoPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the y.
        /// </summary>
        /// <value>
        /// The y.
        /// </value>
        public double Y
        {
            get { return this.BackgroundImageViewModel.TableItemBackgroundImageViewModel.MidBottomOffsetToSingleShapeOriginPoint.Y; }
            set
            {
                if (Math.Abs(this.Y - value) < 0.001)
                {
                    return;
                }

                using (var transactionUnit = new TransactionUnit((TransactionId)90001, true))
                {
                    // Same as for X, but this time the current X is kept and only Y changes.
                    this.BackgroundImageViewModel.TableItemBackgroundImageViewModel.MidBottomOffsetToSingleShapeOriginPoint = new Position<double>(this.BackgroundImageViewModel.TableItemBackgroundImageViewModel.MidBottomOffsetToSingleShapeOriginPoint.X, value);
                }

                this.OnAutoPropertyChanged();
            }
        }
        #endregion

        #region <Methods>

        public override void Cleanup()
        {
            base.Cleanup();
            // Removing the handler here is what lets the table item stop referring to this view
            // model once the editor closes.
            this.BackgroundImageViewModel.TableItemBackgroundImageViewModel.ItemChanged -= this.TableItemBackgroundImageViewModelOnItemChanged;
        }

        private void Close()
        {
            BackgroundImageOffsetEditorController.Close();
        }

        private bool Close_CanExecute()
        {
            return true;
        }

        private void TableItemBackgroundImageViewModelOnItemChanged(object sender, EventArgs<TableItemRefBackgroundImageProperties> e)
        {
            var property = e.Argument;
            // X and Y both read the same point, so a change to the offset refreshes both. Changes
            // to other properties are ignored.
            if (property == TableItemRefBackgroundImageProperties.MidBottomOffsetToSingleShapeOriginPoint)
            {
                this.OnPropertyChanged(() => this.X);
                this.OnPropertyChanged(() => this.Y);
            }
        }

        #endregion
    }
}
