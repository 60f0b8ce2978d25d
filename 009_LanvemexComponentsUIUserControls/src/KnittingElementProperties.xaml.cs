/*
 * Shows one knitting element's properties. Setting KnittingElement creates the view model on first
 * use or swaps the element into the existing one, then fills the modification history control with
 * that element's entries.
 */
using Lanvemex.Components.Data.PatternData.KnittingElement;

namespace Lanvemex.Components.UI.UserControls
{
    public partial class KnittingElementProperties : IKnittingElementProperties
    {
        public KnittingElementProperties()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Casts DataContext, so this is null until KnittingElement is first set.
        /// </summary>
        public KnittingElementPropertiesViewModel ViewModel => (KnittingElementPropertiesViewModel) DataContext;

        public IKnittingElementData KnittingElement
        {
            // Reading this before the first set throws, because ViewModel is still null.
            get => ViewModel.KnittingElement;
            set
            {
                if (DataContext == null)
                {
                    DataContext = new KnittingElementPropertiesViewModel(value);
                }
                else
                {
                    ViewModel.KnittingElement = value;
                    // The history of the element shown before is dropped, so only the new one's is listed.
                    ModificationControl.Cleanup();
                    ModificationControl.DataContext = new ModificationHistoryControlViewModel();
                }

                // Runs after both branches, adding entries in the order the element's history
                // lists them.
                foreach (var item in value.MetaData.ModificationHistory)
                {
                    ModificationControl.AddHistory(item);
                }
            }
        }

        /// <summary>
        /// Needs KnittingElement to have been set, since it calls through ViewModel.
        /// </summary>
        public void UpdateThumbnail()
        {
            ViewModel.UpdateThumbnail();
        }
    }
}
