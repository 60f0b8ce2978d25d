using System;
using System.Windows;
using Lanvemex.Components.UI.BasicControls;
using Lanvemex.Components.Data.IO.KnittingElements;

namespace Lanvemex.Components.UI.UserControls
{
    /// <summary>
    /// Controller for the button that imports M1 modules into a folder.
    /// </summary>
    public class M1ModuleImportButtonController : IM1ModuleImportButtonController
    {
        /// <summary>
        /// Gets the model created by this controller.
        /// </summary>
        private M1ModuleImportButtonViewModel viewModel;

        /// <summary>
        /// Created lazily through View, so Init can bind a view model even before the view is first
        /// requested.
        /// </summary>
        private M1ModuleImportButtonView view;

        /// <summary>
        /// Handlers subscribed to M1ModuleImported, attached again to each new view model.
        /// </summary>
        private EventHandler<IFatSubstitute> m1ModuleImported;

        /// <summary>
        /// Initializes this instance with the specified folder.
        /// </summary>
        /// <param name="fatFolder">The folder.</param>
        public void Init(IFatFolder fatFolder)
        {
            // Each Init call replaces the view model; event handlers subscribed earlier are
            // attached to the new instance.
            Init();
            FatFolder = fatFolder;
        }

        /// <summary>
        /// Initializes the specified value.
        /// </summary>
        /// <param name="value">The value.</param>
        public void Init(Guid value)
        {
            Init();
            FolderId = value;
        }

        /// <summary>
        /// Perform any necessary cleanup, ensuring this object can be safely garbage collected.
        /// </summary>
        public void Cleanup()
        {
            // Throws if no Init has run, since the view model is still null then.
            viewModel.Cleanup();
            view = null;
        }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        private void Init()
        {
            viewModel = new M1ModuleImportButtonViewModel();
            viewModel.M1ModuleImported += m1ModuleImported;
            View.DataContext = viewModel;
        }

        /// <summary>
        /// Gets the import button view.
        /// </summary>
        public FrameworkElement View
        {
            get { return view ?? (view = new M1ModuleImportButtonView()); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the view model is allowed to create a M1 folder if necessary.
        /// </summary>
        /// <value><c>true</c> if she is allowed to create the M1 folder; otherwise, <c>false</c>.</value>
        public bool CanAddM1Folder
        {
            // Throws before initialization; unlike FatFolder and FolderId it does not create a
            // view model.
            get { return viewModel.CanAddM1Folder; }
            set { viewModel.CanAddM1Folder = value; }
        }

        /// <summary>
        /// Gets or sets the fat folder.
        /// </summary>
        /// <value>
        /// The fat folder.
        /// </value>
        public IFatFolder FatFolder
        {
            get { return viewModel?.FatFolder; }
            set
            {
                // Setting a folder first creates the view model; Init(value) then assigns it
                // through this setter again, now on the non-null branch.
                if (viewModel == null)
                {
                    Init(value);
                }
                else
                {
                    viewModel.FatFolder = value;
                }
            }
        }

        /// <summary>
        /// Gets the id of the currently selected folder.
        /// </summary>
        /// <value>
        /// The id of the folder.
        /// </value>
        public Guid FolderId
        {
            // The getter has no null check and throws before initialization.
            get { return viewModel.FolderId; }
            set
            {
                if (viewModel == null)
                {
                    Init(value);
                }
                else
                {
                    viewModel.FolderId = value;
                }
            }
        }

        /// <summary>
        /// Occurs when [m1 module imported].
        /// </summary>
        public event EventHandler<IFatSubstitute> M1ModuleImported
        {
            add
            {
                if (viewModel == null)
                {
                    // Subscribing before initialization creates a view model to hold the handler;
                    // a later Init call replaces it and attaches the handler again.
                    Init();
                }

                m1ModuleImported += value;
                viewModel.M1ModuleImported += value;
            }

            remove
            {
                m1ModuleImported -= value;
                if (viewModel != null)
                {
                    viewModel.M1ModuleImported -= value;
                }
            }
        }
    }
}
