using Lanvemex.Components.Infrastructure;

using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.UI.UserControls {
  using System.Windows;


    /// <summary>
    /// The Gore knitting options control.
    /// </summary>
    public class GoreKnittingOptionsControl :IGoreKnittingOptionsControl, ICleanup {
        #region Fields

        /// <summary>
        /// The view.
        /// </summary>
        private GoreKnittingOptionsControlView view;

        /// <summary>
        /// The view model.
        /// </summary>
        private GoreKnittingOptionsControlViewModel viewModel;

        #endregion

        #region Interface Implementation of IGoreKnittingOptionsControl

        /// <summary>
        /// Gets the view.
        /// </summary>
        /// <value>The view.</value>
        public FrameworkElement View {
            get {
                // This returns null until Init has run, because the view is only created there.
                // Hosts must call Init before placing View in the visual tree.
                return this.view;
            }
        }

        #endregion

        #region Interface Implementation of IGoreKnittingOptionsControl

        /// <summary>
        /// Updates from template.
        /// </summary>
        /// <param name="item">The item.</param>
        public void UpdateFromTemplate(
            GoreTemplateItem item) {
            // This requires Init to have run first. Before that, viewModel is null and this call
            // throws a NullReferenceException.
            this.viewModel.UpdateFromTemplate(item);
        }

        /// <summary>
        /// Initializes the specified is TELROZO.
        /// </summary>
        /// <param name="isTelrozo">
        /// if set to <c>true</c> использует TELROZO.
        /// </param>
        /// <param name="singleShapeViewModel">The single shape view model.</param>
        /// <param name="tableItemShapeLineViewModel">The table item shape line view model.</param>
        /// <param name="isTemplate">if set to <c>true</c> [is template].</param>
        public void Init(
            bool isTelrozo,
            ISingleShapeViewModel singleShapeViewModel,
            ITableItemShapeLineViewModel tableItemShapeLineViewModel,
            bool isTemplate = false) {
            // Each call builds a fresh view model and view and replaces the previous ones. The old
            // view model is not cleaned up here, so callers re-initialising should call Cleanup
            // first.
            this.viewModel = new GoreKnittingOptionsControlViewModel(
               isTelrozo,
                singleShapeViewModel,
                tableItemShapeLineViewModel,
                isTemplate);
            // View hands out this new instance. Any element obtained from View before this call
            // still shows the old view model.
            this.view = new GoreKnittingOptionsControlView() { DataContext = this.viewModel };
            this.view.DataContext = this.viewModel;
        }

        /// <summary>
        /// Cleanups this instance.
        /// </summary>
        public void Cleanup() {
          // Only the view model is cleaned up. The view keeps its DataContext, so it should be
          // detached from the visual tree by the host. As with UpdateFromTemplate, calling this
          // before Init throws.
          this.viewModel.Cleanup();          
        }
        #endregion
    }
}
