using System;
using System.Collections.Generic;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI.BasicControls.Controls.DataGrid;
using System.Windows.Controls;
using Lanvemex.Components.UI.BasicControls.Controls;
using System.ComponentModel;
using TMProvider = Lanvemex.TranslationMemory;
using Lanvemex.Components.UI.BasicControls;
using Lanvemex.Components.UI.CommonResources;
using Lanvemex.Vision;
using System.Linq;
using Lanvemex.Components.Data;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.UI.UserControls
{
    /// <summary>
    /// Represents the view model of a container for a JacquardColorSequenceItem.
    /// </summary>
    public class JacquardColorSequenceContainerItemViewModel : BindingBase, ICleanup, IDragDropItem
    {
        #region Private Fields
        #region Drag and Drop Control fields 

        /// <summary>
        /// Holds the drag and drop direction data
        /// Initailized to 'Down'
        /// </summary>
        private ExpandDirection dragDirection;
       
        /// <summary>
        /// Holds the Drag and Drop over data.
        /// </summary>
        private bool isDragOver;

        /// <summary>
        /// Holds the value of the IsRelief property.
        /// </summary>
        private bool isRelief;
          
        #endregion
        #endregion
        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="JacquardColorSequenceContainerItemViewModel"/> class.
        /// </summary>
        /// <param name="mainViewModel">The main view model.</param>
        public JacquardColorSequenceContainerItemViewModel(JacquardColorSequenceViewModel mainViewModel, IJacquardItemViewModel colorSequenceItemViewModel, IJacquardColorSequenceItemViewModel jacquardColorSequenceItemViewModel)
        {
            MainViewModel = mainViewModel;

            CurrentItem = colorSequenceItemViewModel;

            JacquardColorSequenceItemViewModel = jacquardColorSequenceItemViewModel;
            JacquardColorSequenceItemViewModel.PropertyChanged += OnJacquardColorSequenceItemChanged;

            // CanExecute is delegated to the main view model, so whether an entry may be removed
            // (for example the last remaining one) is decided there, not per item.
            RemoveColorSequenceItemCommand = new ActionCommand(OnRemoveColorSequenceItemCommandExeucte,OnRemoveColorSequenceItemCommandCanExeucte, true);

            ColorSelection = DependencyInjectionFactory.GetInstance<IAllColorTypesColorSelectionController>();
            ColorSelection.ShowYarnColor = true;
            ColorSelection.ShowMagazineColor = true;
            ColorSelection.ShowTechnicalColor = true;
            ColorSelection.ShowYarnCarrierColor = true;
            ColorSelection.ShowPlatingColor = true;
            ColorSelection.Init();
            // Seeds the picker from the entry's current colour index. This runs after Init() so
            // the set of offered keys is already built. It runs before the SelectedColorChanged
            // subscription, so this initial assignment does not write the index back to the entry
            // or raise SelectedColorChanged.
            ColorSelection.SelectedKey = JacquardColorSequenceItemViewModel.ColorIndex;
            ColorSelection.SelectedColorChanged += OnColorSelectionChanged;

            // The single controller is wrapped in a list so the view can bind to it as a
            // collection of colour types; both properties refer to the same instance.
            ColorTypes = new List<IAllColorTypesColorSelectionController>
            {
                ColorSelection
            };
        }

        #endregion
        #region Private Methods

        private void OnJacquardColorSequenceItemChanged(object sender, PropertyChangedEventArgs e)
        {
            // Null local used only so the ColorIndex member name can be taken from an expression.
            // It is never dereferenced.
            IJacquardColorSequenceItemViewModel dummyItem = null;
            if (Property.ChangedValidation(Property.NameOf(() => dummyItem.ColorIndex), e.PropertyName))
            {
                // Keeps the picker in step when the entry's colour index is changed from
                // elsewhere. If the picker raises SelectedColorChanged for this assignment,
                // OnColorSelectionChanged writes the same index back to the entry. That is a no-op
                // only as long as the entry raises PropertyChanged solely on a real change.
                ColorSelection.SelectedKey = JacquardColorSequenceItemViewModel.ColorIndex;
            }
        }

        #endregion
        #region Properties

        /// <summary>
        /// Gets a value indicating whether dragging from this control is allowed.
        /// </summary>
        /// <value><c>true</c> if this instance can drag; otherwise, <c>false</c>.</value>
        public bool CanDrag => true;

        /// <summary>
        /// Gets a value indicating whether this instance can drop.
        /// </summary>
        /// <value><c>true</c> if this instance can drop; otherwise, <c>false</c>.</value>
        public bool CanDrop => true;

        /// <summary>
        /// Determines whether this instance can drop the item with the specified drag drop item.
        /// </summary>
        /// <param name="dragDropItem">The drag drop item.</param>
        /// <returns><c>true</c> if this instance can drop item; otherwise, <c>false</c>.</returns>
        public bool CanDropItem(IDragDropItem dragDropItem)
        {
            // Items accept being dragged and report CanDrop, yet refuse every concrete item. Any
            // dropping onto this item must therefore be resolved by the surrounding container.
            return false;
        }

        /// <summary>
        /// The current color selection.
        /// </summary>
        /// <value>The color selection.</value>
        public IAllColorTypesColorSelectionController ColorSelection { get; set; }

        /// <summary>
        /// The list of color types that will be displayed.
        /// </summary>
        /// <value>The color types.</value>
        public IList<IAllColorTypesColorSelectionController> ColorTypes { get; set; }

        /// <summary>
        /// Gets the current color sequence item view model that is related to this container
        /// </summary>
        public IJacquardItemViewModel CurrentItem { get; private set; }

        /// <summary>
        /// Gets the drag direction.
        /// </summary>
        /// <value>The drag direction.</value>
        public ExpandDirection DragDirection
        {
            get
            {
                return dragDirection;
            }
            set
            {
                if (dragDirection != value)
                {
                    dragDirection = value;
                    OnAutoPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether [is colors out of selection].
        /// </summary>
        /// <value><c>true</c> if [is colors out of selection]; otherwise, <c>false</c>.</value>
        public bool IsColorsOutOfSelection
        {
            // Computed on every read and raises no change of its own. After the main view model's
            // ColorsOutOfSelection changes, UpdateColorsOutOfSelection must be called for the
            // binding to refresh. A null set counts as "nothing out of selection".
            get { return MainViewModel.ColorsOutOfSelection != null && MainViewModel.ColorsOutOfSelection.Contains(JacquardColorSequenceItemViewModel.ColorIndex); }
        }

        /// <summary>
        /// Gets the value that indicate if the user is drag the value over group/pattern data
        /// </summary>
        /// <value><c>true</c> if this instance is drag over; otherwise, <c>false</c>.</value>
        public bool IsDragOver
        {
            get
            {
                return isDragOver;
            }
            set
            {
                if (isDragOver != value)
                {
                    isDragOver = value;
                    OnAutoPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets the value of IsRelief property.
        /// </summary>
        /// <value><c>true</c> if this instance is relief data; otherwise, <c>false</c>.</value>
        public bool IsRelief
        {
            get
            {
                return isRelief;
            }
            set
            {
                // Compares through the property getter, which returns the backing field, so it
                // behaves the same as the other setters and only raises on a real change.
                if (IsRelief != value)
                {
                    isRelief = value;
                    OnAutoPropertyChanged();
                }
            }
        }
        
        /// <summary>
        /// Gets the ColorSequenceItemViewModel.
        /// </summary>
        /// <value>The color sequence item view model.</value>
        public IJacquardColorSequenceItemViewModel JacquardColorSequenceItemViewModel { get; private set; }

        /// <summary>
        /// Gets the JaquardColorSequenceViewModel.
        /// </summary>
        /// <value>The main view model.</value>
        public JacquardColorSequenceViewModel MainViewModel { get; private set; }

        /// <summary>
        /// Gets or set the RemoveColorSequenceItemCommand.
        /// </summary>
        /// <value>The remove color sequence item command.</value>
        public ActionCommand RemoveColorSequenceItemCommand { get; set; }

        /// <summary>
        /// Gets the TableStitchLensth viewmodel
        /// </summary>
        /// <value>The table stitch length view model.</value>
        public ITableStitchLengthViewModel TableStitchLengthViewModel
        {
            // Shared table owned by the main view model; every item in the sequence exposes the
            // same instance.
            get { return MainViewModel.TableStitchLengthViewModel; }
        }

        #endregion

        #region ICleanup Interface Members
        public void Cleanup()
        {
            // Detaches both subscriptions in reverse of their wiring so the entry and picker no
            // longer reference this container, then releases the picker. Call once, when the
            // container leaves the sequence.
            JacquardColorSequenceItemViewModel.PropertyChanged -= OnJacquardColorSequenceItemChanged;
            ColorSelection.SelectedColorChanged -= OnColorSelectionChanged;
            ColorSelection.Cleanup();
        }
        #endregion

        /// <summary>
        /// Occurs when the selected color is changed.
        /// </summary>
        /// <value>The selected color changed.</value>
        public event EventHandler SelectedColorChanged;

        #region Public methods
        /// <summary>
        /// Resets the Drag and Drop data
        /// </summary>
        public void ResetDragDrop()
        {
            IsDragOver = false;
            // Down is the resting direction; SetDragDrop is the only other place that changes it.
            DragDirection = System.Windows.Controls.ExpandDirection.Down;
        }

        /// <summary>
        /// Sets the Drag and Drop data
        /// </summary>
        public void SetDragDrop(ExpandDirection expandDirection)
        {
            // IsDragOver is set before the direction, so a view reacting to IsDragOver sees the
            // previous direction until the next notification arrives.
            IsDragOver = true;
            DragDirection = expandDirection;
        }

        /// <summary>
        /// Updates the colors out of selection.
        /// </summary>
        public void UpdateColorsOutOfSelection()
        {
            // Only raises the notification. The value itself is re-evaluated from MainViewModel
            // when the binding reads it.
            OnPropertyChanged(() => IsColorsOutOfSelection);
        }

        #endregion

        #region Private methods

        private bool OnRemoveColorSequenceItemCommandCanExeucte(object item)
        {
            return MainViewModel.CanRemoveColorSequence(this);
        }

        private void OnRemoveColorSequenceItemCommandExeucte()
        {
            MainViewModel.RemoveColorSequence(this);
        }

        private void OnColorSelectionChanged(object sender, EventArgs eventArgs)
        {
            // The picker's selected key is the source of truth here: it is copied into the entry
            // before listeners are told, so handlers of SelectedColorChanged already see the new
            // ColorIndex.
            JacquardColorSequenceItemViewModel.ColorIndex = ColorSelection.SelectedKey;
            OnSelectedColorChanged();
        }

        private void OnSelectedColorChanged()
        {
            SelectedColorChanged?.Invoke(this, EventArgs.Empty);
        }

        #endregion
    }
}
