/*
 * Wraps a knitting element combo box view and its view model behind the controller and helper
 * interfaces, passing nearly every member through to the view model's helper or to its M1 import
 * button controller. Init must run before anything else: it creates the view model and makes it
 * the data context of the lazily built view, and every member except View reads the view model, so
 * those members fail on a null reference until then. Cleanup tears down the helper and the view
 * model and drops the view.
 */
using Lanvemex.Components.Data.IO.KnittingElements;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Infrastructure;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Data;

namespace Lanvemex.Components.UI.UserControls
{
    /// <summary>
    /// Controller class that implements management for M1 import for a knitting element combo box.
    /// </summary>
    public class KnittingElementComboBoxController : IKnittingElementComboBoxController, INewKnittingElementComboBoxHelper, ICleanup
    {
        #region Fields

        /// <summary>
        /// Created on the first read of View, either from Init or from an earlier read, and set
        /// back to null by Cleanup so the next read builds a fresh view.
        /// </summary>
        private KnittingElementComboBoxView view;
        /// <summary>
        /// Assigned only in Init and left in place by Cleanup, so members keep reaching the
        /// cleaned-up instance after Cleanup.
        /// </summary>
        private KnittingElementComboBoxViewModel viewModel;

        #endregion Fields

        #region Properties

        /// <summary>
        /// Gets or sets a value indicating whether to can add m1 folder.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance can add m1 folder; otherwise, <c>false</c>.
        /// </value>
        public bool CanAddM1Folder
        {
            // The getter reads only the button controller's flag, while the setter also writes the
            // helper configuration's dialog flag, so the two stay equal only when they are changed
            // through this property.
            get { return viewModel.M1ModuleImportButtonController.CanAddM1Folder; }
            set
            {
                viewModel.M1ModuleImportButtonController.CanAddM1Folder = value;
                viewModel.KnittingElementComboBoxHelper.Configuration.CanAddM1FolderInChangeDirectoryDialog = value;
            }
        }

        /// <summary>
        /// Gets the view model.
        /// </summary>
        /// <value>
        /// The view model.
        /// </value>
        public KnittingElementComboBoxViewModel ViewModel { get { return viewModel; } }

        /// <summary>
        /// Read-only pass-through: the configuration object itself belongs to the helper and lives
        /// as long as the helper does.
        /// </summary>
        public INewKnittingElementComboBoxHelperConfiguration Configuration
        {
            get { return viewModel.KnittingElementComboBoxHelper.Configuration; }
        }

        public Tuple<string, bool> CopyPasteWrapper
        {
            get { return viewModel.KnittingElementComboBoxHelper.CopyPasteWrapper; }
            set { viewModel.KnittingElementComboBoxHelper.CopyPasteWrapper = value; }
        }

        public Lanvemex.Components.ViewModelFactory.IKnittingElementFolderViewModel CurrentFolder
        {
            get { return viewModel.KnittingElementComboBoxHelper.CurrentFolder; }
        }

        public Guid FolderId
        {
            get { return viewModel.KnittingElementComboBoxHelper.FolderId; }
            set
            {
                // Both targets get the same id. The view model also copies the helper's folder id
                // to the button controller whenever the selection changes.
                viewModel.KnittingElementComboBoxHelper.FolderId = value;
                viewModel.M1ModuleImportButtonController.FolderId = value;
            }
        }

        public bool IsDropDownOpen
        {
            get { return viewModel.IsDropDownOpen; }
            set { viewModel.IsDropDownOpen = value; }
        }

        public UnionKeyOrId? KeyOrId
        {
            get { return viewModel.KnittingElementComboBoxHelper.KeyOrId; }
            set { viewModel.KnittingElementComboBoxHelper.KeyOrId = value; }
        }

        public IEnumerable<IKnittingElementSelectionItemViewModel> KnittingElementItems
        {
            get { return viewModel.KnittingElementComboBoxHelper.KnittingElementItems; }
        }

        public IKnittingElementSelectionItemViewModel SelectedKnittingElement
        {
            get { return viewModel.KnittingElementComboBoxHelper.SelectedKnittingElement; }
            set { viewModel.KnittingElementComboBoxHelper.SelectedKnittingElement = value; }
        }

        /// <summary>
        /// Gets the view.
        /// </summary>
        /// <value>
        /// The view.
        /// </value>
        public FrameworkElement View { get { return view ?? (view = new KnittingElementComboBoxView()); } }

        public ListCollectionView KnittingElementView
        {
            get { return viewModel.KnittingElementComboBoxHelper.KnittingElementView; }
        }

        #endregion Properties

        #region Public Methods

        /// <summary>
        /// Drop handling, including what happens for an empty list, is left entirely to the helper.
        /// </summary>
        public void HandleKnittingElementDrop(IList<string> source)
        {
            viewModel.KnittingElementComboBoxHelper.HandleKnittingElementDrop(source);
        }

        #endregion Public Methods

        #region Events

        /// <summary>
        /// Occurs when [selected knitting element changed].
        /// </summary>
        public event EventHandler SelectedKnittingElementChanged
        {
            // The handler is attached to the view model, not the controller, so the sender it
            // receives is the view model. Subscribing before Init fails because the view model is
            // still null.
            add { viewModel.SelectedKnittingElementChanged += value; }
            remove { viewModel.SelectedKnittingElementChanged -= value; }
        }

        #endregion Events

        #region Implementation of ICleanup

        /// <summary>
        /// Handles cleanup of resources hold by the controller.
        /// </summary>
        public void Cleanup()
        {
            // The null check skips this call when the view model's own cleanup has already set the
            // helper to null, for example on a second Cleanup.
            viewModel.KnittingElementComboBoxHelper?.Cleanup();

            viewModel.Cleanup();

            view = null;
        }

        #endregion Implementation of ICleanup

        #region Implementation of IInitializable

        /// <summary>
        /// Performs controller initialization
        /// </summary>
        public void Init()
        {
            viewModel = new KnittingElementComboBoxViewModel();
            // Reading View here builds the view if needed, so after Init the view is bound to the
            // new view model.
            View.DataContext = viewModel;
        }

        #endregion Implementation of IInitializable
    }
}
