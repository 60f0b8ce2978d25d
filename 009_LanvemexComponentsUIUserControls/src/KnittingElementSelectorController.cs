using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using Lanvemex.Components.Data.PatternData.KnittingElement;
using Lanvemex.Components.UI.BasicControls;
using Lanvemex.Components.Data.PatternData;
using System.Windows.Controls;
using System.Linq;

namespace Lanvemex.Components.UI.UserControls
{
    /// <summary>
    /// Creates the selector view and its view model and forwards its properties straight to that
    /// view model.
    /// </summary>
    public class KnittingElementSelectorController : BindingBase, IKnittingElementSelectorController
    {
        /// <summary>
        /// Gets the view model created by this controller.
        /// </summary>
        private readonly KnittingElementSelectorViewModel viewModel;

        /// <summary>
        /// Gets the generic view created by this controller.
        /// </summary>
        private KnittingElementSelectorView view;

        /// <summary>
        /// Initializes a new instance of the <see cref="KnittingElementSelectorController"/> class.
        /// </summary>
        public KnittingElementSelectorController()
        {
            view = new KnittingElementSelectorView();
            viewModel = new KnittingElementSelectorViewModel();
            // The view model is bound before Loaded fires, so OnViewLoaded finds its data context
            // already set.
            view.DataContext = viewModel;
            viewModel.KnittingElementBreadcrumbViewModel.Breadcrumb = view.BreadcrumbBar;
            view.Loaded += OnViewLoaded;
        }

        /// <summary>
        /// Gets or sets the allowed knitting element types.
        /// <remarks>Client can explicitly set the allowed subtypes.</remarks>
        /// </summary>
        /// <value>The allowed knitting element types.</value>
        public IList<KnittingElementTypes> AllowedKnittingElementTypes
        {
            get { return viewModel.AllowedKnittingElementTypes; }
            set { viewModel.AllowedKnittingElementTypes = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether automatic items are allowed.
        /// </summary>
        /// <value>
        ///   <c>true</c> if automatic items allowed; otherwise, <c>false</c>.
        /// </value>
        public bool IsAutomaticAllowed
        {
            get { return viewModel.IsAutomaticAllowed; }
            set { viewModel.IsAutomaticAllowed = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to filter local knitting elements by used property.
        /// If this property is false, the already used knitting elements are not part of the selection combobox.
        /// </summary>
        /// <value>
        ///   <c>true</c> if local knitting elements are filtered by used property; otherwise, <c>false</c>.
        /// </value>
        public bool DoFilterLocalKnittingElementsByUsed
        {
            // Forwards to the combo box configuration, so a value set here applies to that
            // controller's filtering.
            get { return viewModel.KnittingElementComboBoxController.Configuration.DoFilterLocalKnittingElementsByUsed; }
            set { viewModel.KnittingElementComboBoxController.Configuration.DoFilterLocalKnittingElementsByUsed = value; }
        }

        /// <summary>
        /// Gets or sets the allowed knitting element sub types.
        /// </summary>
        /// <value>The allowed knitting element sub types.</value>
        public IList<KnittingElementSubTypes> AllowedKnittingElementSubTypes
        {
            get { return viewModel.AllowedKnittingElementSubTypes; }
            set { viewModel.AllowedKnittingElementSubTypes = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the view model is allowed to create a M1 folder if necessary.
        /// </summary>
        /// <value><c>true</c> if she is allows to create the M1 folder; otherwise, <c>false</c>.</value>
        public bool CanAddM1Folder
        {
            get { return viewModel.CanAddM1Folder; }
            set { viewModel.CanAddM1Folder = value; }
        }

        /// <summary>
        /// Gets or sets the selected path.
        /// </summary>
        /// <value>The selected path.</value>
        public string CurrentFolderPath
        {
            get { return viewModel.CurrentFolderPath; }
            set { viewModel.CurrentFolderPath = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the breadcrumb should be visible.
        /// <remarks>
        /// There are cases where we don't need a folder breadcrumb, e.g., tracing document search preview.
        /// </remarks>
        /// </summary>
        /// <value>
        ///  Boolean, is breadcrumb visible.
        /// </value>
        public bool IsBreadcrumbVisible
        {
            get { return viewModel.IsBreadcrumbVisible; }
            set { viewModel.IsBreadcrumbVisible = value; }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is knitting element from data base.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is knitting element from data base; otherwise, <c>false</c>.
        /// </value>
        public bool IsKnittingElementFromDataBase
        {
            get { return viewModel.IsKnittingElementFromDataBase; }
        }

        /// <summary>
        /// Gets a value indicating whether the combo box should show an empty entry.
        /// </summary>
        public bool ShowEmptyEntry
        {
            get { return viewModel.KnittingElementComboBoxController.Configuration.ShowEmptyEntry; }
            set { viewModel.KnittingElementComboBoxController.Configuration.ShowEmptyEntry = value; }
        }

        /// <summary>
        /// Gets the unique key or ODB id
        /// </summary>
        /// <value>
        /// The key or id.
        /// </value>
        public UnionKeyOrId? KeyOrId
        {
            get { return viewModel.KeyOrId; }
            set { viewModel.KeyOrId = value; }
        }

        /// <summary>
        /// Gets the id of the currently selected folder.
        /// </summary>
        /// <value>
        /// The id of the folder.
        /// </value>
        public Guid FolderId
        {
            get { return viewModel.FolderId; }
            set { viewModel.FolderId = value; }
        }

        /// <summary>
        /// Should be passed to next sub controller when nested pattern knitting element choice is needed.
        /// </summary>
        public Guid LastDataBaseFolder
        {
            get => viewModel.LastDataBaseFolder;
            set => viewModel.LastDataBaseFolder = value;
        }

        /// <summary>
        /// Gets the selected knitting element.
        /// </summary>
        /// <value>
        /// The selected knitting element.
        /// </value>
        public IKnittingElementSelectionItemViewModel SelectedKnittingElement
        {
            get { return viewModel.SelectedKnittingElement; }
        }

        /// <summary>
        /// Occurs when [selection changed].
        /// </summary>
        public event EventHandler<UnionKeyOrId?> SelectionChanged
        {
            add { viewModel.SelectionChanged += value; }
            remove { viewModel.SelectionChanged -= value; }
        }

        /// <summary>
        /// Gets the knitting element selector view.
        /// </summary>
        public FrameworkElement View
        {
            get { return view; }
        }

        /// <summary>
        /// Gets or sets the visible root id.
        /// </summary>
        /// <value>
        /// The visible root id.
        /// </value>
        public Guid VisibleRootId
        {
            get { return viewModel.VisibleRootId; }
            set { viewModel.VisibleRootId = value; }
        }

        /// <summary>
        /// Gets the display name.
        /// </summary>
        public string DisplayName { get; }

        /// <summary>
        /// Gets the background color.
        /// </summary>
        public Color BackgroundColor { get; }

        /// <summary>
        /// Gets the icon resource.
        /// </summary>
        public string IconResource { get; }

        /// <summary>Perform any necessary cleanup, ensuring this object can be safely garbage collected.</summary>
        public void Cleanup()
        {
            viewModel.Cleanup();
            // The view model is cleaned up but still referenced; only the view is released.
            view = null;
        }

        /// <summary>
        /// Load the folder to be displayed.
        /// To change the view folder to a different one use Set LastFolder(Guid)
        /// </summary>
        public void LoadFolder()
        {
            viewModel.LoadFolder();
        }

        /// <summary>
        /// Called when the view has finished displaying.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void OnViewLoaded(object sender, RoutedEventArgs e)
        {
            // After Cleanup the view is null, so a late Loaded does nothing. The handler is
            // removed so the view model is notified only once.
            if (view != null)
            {
                view.Loaded -= OnViewLoaded;
                viewModel.OnViewLoaded();
            }
        }

        #region IRepositoryBindingBase

        /// <summary>
        /// Intentionally empty; language updates are not forwarded to the view model here.
        /// </summary>
        public void OnLanguageChanged()
        {
        }

        #endregion IRepositoryBindingBase
    }
}
