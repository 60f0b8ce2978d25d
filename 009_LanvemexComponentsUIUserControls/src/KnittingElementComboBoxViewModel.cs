/*
 * Backs a knitting element combo box by pairing a helper taken from the dependency injection
 * factory with an M1 module import button controller, and keeps the button's folder id in step
 * with the helper's. Both the helper's selection changes and completed imports are re-raised as
 * one SelectedKnittingElementChanged event with null event args. Cleanup detaches from both parts,
 * cleans them up and sets both properties to null.
 */
using Lanvemex.Components.Data.IO.KnittingElements;
using System;

namespace Lanvemex.Components.UI.UserControls
{
    /// <summary>
    /// Viewmodel for a combo box that bundles some knitting element importing features.
    /// </summary>
    public class KnittingElementComboBoxViewModel : ViewModelBase
    {
        #region Fields

        private bool isDropDownOpen;

        #endregion Fields

        #region .ctor

        public KnittingElementComboBoxViewModel()
        {
            KnittingElementComboBoxHelper = Lanvemex.DependencyInjectionFactory.GetInstance<INewKnittingElementComboBoxHelper>();
            // The database folder is hidden for every instance before any consumer can read the
            // configuration.
            KnittingElementComboBoxHelper.Configuration.ShowDataBaseFolder = false;
            KnittingElementComboBoxHelper.SelectedKnittingElementChanged += OnSelectedKnittingElementChanged;

            M1ModuleImportButtonController = new M1ModuleImportButtonController();
            // The first sync, so the import button targets the helper's starting folder before any
            // selection change.
            M1ModuleImportButtonController.FolderId = KnittingElementComboBoxHelper.FolderId;
            M1ModuleImportButtonController.M1ModuleImported += OnM1ModuleImported;
        }

        #endregion .ctor

        #region Properties

        public bool IsDropDownOpen
        {
            get { return isDropDownOpen; }
            set
            {
                // Setting the current value again raises no property change notification.
                if (IsDropDownOpen != value)
                {
                    isDropDownOpen = value;
                    OnAutoPropertyChanged("IsDropDownOpen");
                }
            }
        }

        public INewKnittingElementComboBoxHelper KnittingElementComboBoxHelper { get; private set; }

        public M1ModuleImportButtonController M1ModuleImportButtonController { get; private set; }

        /// <summary>
        /// Occurs when [selected knitting element changed].
        /// </summary>
        public event EventHandler SelectedKnittingElementChanged;

        #endregion Properties

        #region Cleanup

        public override void Cleanup()
        {
            base.Cleanup();

            if (M1ModuleImportButtonController != null)
            {
                // The handlers are removed before the parts are cleaned up and set to null, so no
                // later event reaches a handler that would dereference a null property.
                M1ModuleImportButtonController.M1ModuleImported -= OnM1ModuleImported;
                M1ModuleImportButtonController.Cleanup();
                M1ModuleImportButtonController = null;
            }

            if (KnittingElementComboBoxHelper != null)
            {
                KnittingElementComboBoxHelper.SelectedKnittingElementChanged -= OnSelectedKnittingElementChanged;
                KnittingElementComboBoxHelper.Cleanup();
                KnittingElementComboBoxHelper = null;
            }
        }

        #endregion Cleanup

        #region Private Methods

        private void OnM1ModuleImported(object sender, IFatSubstitute fatSubstitute)
        {
            // Pointing the helper at the imported item's id, then raising the event, lets
            // subscribers read the new selection.
            KnittingElementComboBoxHelper.KeyOrId = fatSubstitute.Id;
            SelectedKnittingElementChanged?.Invoke(this, null);
        }

        #endregion Private Methods

        #region Event Handler

        private void OnSelectedKnittingElementChanged(object sender, EventArgs eventArgs)
        {
            // The folder id is copied again on each selection change, so an import always goes to
            // the helper's current folder.
            M1ModuleImportButtonController.FolderId = KnittingElementComboBoxHelper.FolderId;
            SelectedKnittingElementChanged?.Invoke(this, null);
        }

        #endregion Event Handler
    }
}
