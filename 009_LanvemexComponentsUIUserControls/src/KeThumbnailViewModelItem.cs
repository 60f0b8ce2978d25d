using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.KnittingElement;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI.BasicControls.Controls;
using Lanvemex.Components.UI.UserControls.KeList;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.UI.UserControls
{
    /// <summary>
    /// Represents a thumbnail in the <see cref="KeNavigationBarLight"/> control.
    /// </summary>
    public class KeThumbnailViewModelItem : BindingBase, IElementItem
    {
        /// <summary>
        /// The knitting element view model.
        /// </summary>
        private readonly IKnittingElementItemViewModel knittingElementItemViewModel;

        /// <summary>
        /// A value indicating whether the control is in edit mode or not.
        /// </summary>
        private bool isEditMode;

        /// <summary>
        /// A value indicating whether the thumbnail is selected or not.
        /// </summary>
        private bool isSelected;

        /// <summary>
        /// This is created lazily on the first read of KeDisplayer. Cleanup reaches it only if it
        /// was created.
        /// </summary>
        private IKnittingElementDisplayerControl knittingElementDisplayerControl;

        /// <summary>
        /// A value indicating whether the thumbnail is visible or not.
        /// </summary>
        private bool isVisible = true;

        /// <summary>
        /// Initializes a new instance of the <see cref="KeThumbnailViewModelItem"/> class.
        /// </summary>
        /// <param name="keNavigationBarViewModel">The ke navigation bar view model.</param>
        /// <param name="knittingElementItemViewModel">The knitting element item view model.</param>
        public KeThumbnailViewModelItem(
            KeNavigationBarViewModel keNavigationBarViewModel,
            IKnittingElementItemViewModel knittingElementItemViewModel)
        {
            this.KeNavigationBarViewModel = keNavigationBarViewModel;
            this.knittingElementItemViewModel = knittingElementItemViewModel;
        }

        /// <summary>
        /// Gets a value indicating whether this instance can be renamed.
        /// </summary>
        public bool CanBeRenamed
        {
            // Firmware knitting elements can never be renamed.
            get => !this.knittingElementItemViewModel.IsFirmware;
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is in edit mode or not.
        /// </summary>
        public bool IsEditMode
        {
            get => this.isEditMode;

            set
            {
                // The equality guard raises a notification only on a real change.
                if (this.IsEditMode != value)
                {
                    this.isEditMode = value;
                    this.OnAutoPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is a firmware knitting element.
        /// </summary>
        public bool IsFirmware
        {
            get => this.knittingElementItemViewModel.IsFirmware;
        }

        /// <summary>
        /// Gets a value indicating whether this instance is id visible.
        /// </summary>
        public bool IsIdVisible
        {
            // This is evaluated on every read and raises no notification when rights change.
            get => AccessSecurity.IsRightGranted(SecurityRights.DeveloperMode);
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is selected.
        /// </summary>
        public bool IsSelected
        {
            get => this.isSelected;

            set
            {
                if (this.IsSelected != value)
                {
                    this.isSelected = value;
                    this.OnAutoPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is visible.
        /// </summary>
        public bool IsVisible
        {
            get => this.isVisible;

            set
            {
                if (this.IsVisible != value)
                {
                    this.isVisible = value;
                    this.OnAutoPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Gets a ke displayer view model.
        /// </summary>
        public UserControl KeDisplayer
        {
            get
            {
                // The control is created once, and later reads return the same instance. TileMax
                // 20 and size 250x500 are applied only at creation.
                if (this.knittingElementDisplayerControl == null)
                {
                    this.knittingElementDisplayerControl = DependencyInjectionFactory.GetInstance<IKnittingElementDisplayerControl>();
                    this.knittingElementDisplayerControl.TileMax = 20;
                    this.knittingElementDisplayerControl.Size = new Size(250, 500);
                    // KnittingElement must be an IRegionizedKnittingElementData; the cast throws
                    // otherwise.
                    this.knittingElementDisplayerControl.KeData = this.knittingElementItemViewModel.KnittingElement;
                }

                return this.knittingElementDisplayerControl as UserControl;
            }
        }

        /// <summary>
        /// Gets the parent ViewModel.
        /// </summary>
        public KeNavigationBarViewModel KeNavigationBarViewModel { get; }

        /// <summary>
        /// Gets the knitting element item view model.
        /// </summary>
        /// <value>The knitting element item view model.</value>
        public IKnittingElementItemViewModel KnittingElementItemViewModel
        {
            get => this.knittingElementItemViewModel;
        }

        /// <summary>
        /// Gets a value indicating the last modified date time.
        /// </summary>
        public DateTime LastModifyDateTime
        {
            get
            {
                // M1 substitutes and non-local elements both report DateTime.MinValue as their "no
                // date" value.
                if (this.knittingElementItemViewModel.IsM1Substitute)
                {
                    return DateTime.MinValue;
                }

                if (!this.knittingElementItemViewModel.IsLocalKnittingElement)
                {
                    return DateTime.MinValue;
                }

                // Local elements must have at least one modification history entry, because Last
                // throws on an empty sequence.
                return
                    this.knittingElementItemViewModel.KnittingElement.MetaData.ModificationHistory.Last()
                                                                                         .Timestamp;
            }
        }

        /// <summary>
        /// Cleanups this instance.
        /// </summary>
        public void Cleanup()
        {
            (this.knittingElementDisplayerControl as ICleanup)?.Cleanup();
        }
    }
}
