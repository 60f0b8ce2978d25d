/*
 * Presents a knitting element folder view model as a navigation entry with a selection flag, an
 * icon resource name and a visibility that follows whether the folder holds any elements. The
 * constructor registers OnElementsChanged on the folder's Elements collection, and each change to
 * that collection re-announces IsVisible. Cleanup removes the handler and clears the folder
 * reference, so nothing that reads the folder may run after it.
 */
using System.Collections.Specialized;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.ViewModelFactory;
using Lanvemex.TranslationMemory;

namespace Lanvemex.Components.UI.UserControls.KeList
{
    public class KeNavigationItem : BindingBase, ICleanup
    {
        #region Fields

        private bool isSelected;
        private string iconResource = string.Empty;

        #endregion

        #region Constructors

        public KeNavigationItem(IKnittingElementFolderViewModel knittingElementFolderViewModel)
        {
            KnittingElementFolderViewModel = knittingElementFolderViewModel;

            KnittingElementFolderViewModel.Elements.AddCollectionChanged(OnElementsChanged);
        }

        #endregion



        #region Properties

        public string IconResource
        {
            get
            {
                return iconResource;
            }
            set
            {
                // The comparison skips OnAutoPropertyChanged when the same value is assigned
                // again, and IsSelected works the same way.
                if (IconResource != value)
                {
                    iconResource = value;
                    OnAutoPropertyChanged();
                }
            }
        }

        public bool IsSelected
        {
            get
            {
                return isSelected;
            }
            set
            {
                if (IsSelected != value)
                {
                    isSelected = value;
                    OnAutoPropertyChanged();
                }
            }
        }

        public bool IsVisible
        {
            get
            {
                // For example, an empty folder gives a Count of 0 and hides the item; after one
                // element is added, OnElementsChanged reports IsVisible, which now reads true.
                return KnittingElementFolderViewModel.Elements.Count > 0;
            }
        }

        public IKnittingElementFolderViewModel KnittingElementFolderViewModel { get; private set; }

        #endregion



        #region  Methods

        public void Cleanup()
        {
            // The handler has to be removed while the folder reference is still set, because this
            // call reads through that reference.
            KnittingElementFolderViewModel.Elements.RemoveCollectionChanged(OnElementsChanged);
            KnittingElementFolderViewModel = null;
        }

        private void OnElementsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            OnPropertyChanged(() => IsVisible);
        }

        #endregion
    }
}
