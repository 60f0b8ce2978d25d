/*
 * Dialog for choosing items from a dictionary shown in a list box. Most properties forward to the
 * ItemSelectionDialogViewModel supplied by DialogBase. SelectedItem also scrolls the list box to
 * the new item. SelectedItems reads the list box's own selection, which is how several picks are
 * returned. Setting MinimumKey or MaximumKey switches the view model into range filtering, which
 * applies only to dictionaries assigned afterwards, so the bounds must be set before
 * SelectableItems.
 */
using Lanvemex.Components.UI;
using System.Collections;
using System.Windows.Controls;

namespace Lanvemex.Components.UI.Dialogs
{
    public partial class ItemSelectionDialog : DialogBase, IItemSelectionDialog
    {
        #region constructor

        public ItemSelectionDialog()
        {
            InitializeComponent();
        }

        #endregion

        public ItemSelectionDialogViewModel ViewModel
        {
            get
            {
                return base.ViewModel as ItemSelectionDialogViewModel;
            }
        }

        public int MinimumKey
        {
            get
            {
                return ViewModel.MinimumKey;
            }
            set
            {
                ViewModel.MinimumKey = value;
            }
        }

        public int MaximumKey
        {
            get
            {
                return ViewModel.MaximumKey;
            }
            set
            {
                ViewModel.MaximumKey = value;
            }
        }

        public bool IsColorSelection { get; set; }

        public string Description
        {
            get
            {
                return ViewModel.Description;
            }
            set
            {
                ViewModel.Description = value;
            }
        }

        /// <summary>
        /// Yields default(T) unless the selected item's runtime type is exactly T.
        /// </summary>
        public T GetSelectedItem<T>()
        {
            return ViewModel.GetSelectedItem<T>();
        }

        public IDictionary SelectableItems
        {
            get
            {
                return ViewModel.SelectableItems;
            }
            set
            {
                ViewModel.SelectableItems = value;
            }
        }

        public object SelectedItem
        {
            get
            {
                return ViewModel.SelectedItem;
            }
            set
            {
                ViewModel.SelectedItem = value;
                // Scrolls after the view model update, so the list box brings the newly selected
                // entry into view.
                listBox.ScrollIntoView(value);
            }
        }

        public SelectionMode SelectionMode
        {
            get
            {
                return ViewModel.SelectionMode;
            }
            set
            {
                ViewModel.SelectionMode = value;
            }
        }

        // do not view model, because it is a strictly UI only property
        public IList SelectedItems
        {
            get
            {
                // Comes from the list box rather than the view model, so it reflects every entry
                // the user highlighted, including multiple picks.
                return listBox.SelectedItems;
            }
        }
    }
}
