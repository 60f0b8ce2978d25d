/*
 * Builds the table control and its view model in Init and links them through the DataContext, then
 * releases both in Cleanup. View stays null until Init runs, and Cleanup needs Init to have run
 * first because it calls the view model directly.
 */
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.ViewModelFactory;
using System.Windows;
using Lanvemex.Components.UI.BasicControls;

namespace Lanvemex.Components.UI.Tables
{
    /// <summary>
	/// Represents a TableGlobalSintralController
	/// </summary>
	public class TableGlobalSintralFunctionCallController : ITableGlobalSintralFunctionCallController, ICleanup
    {
        /// <summary>
        /// Stellt die View des Controller zur Verfügung
        /// </summary>
        public FrameworkElement View { get { return this.view; } }

        public void Init(ITableGlobalSintralFunctionCallViewModel tableGlobalSintralFunctionCallViewModel)
        {
            this.view = new TableGlobalSintralFunctionCallControl();
            this.viewModel = new TableGlobalSintralFunctionCallControlViewModel(tableGlobalSintralFunctionCallViewModel);

            // This assignment makes the control's ViewModel property non-null, which its copy and
            // paste shortcuts need.
            this.view.DataContext = this.viewModel;
        }

        /// <summary>
		/// Temporär erzeugte Ressourcen, DataContext, ... freigeben
		/// </summary>
		public void Cleanup()
		{
		    // The view model is cleaned up before the reference to it is cleared.
		    this.viewModel.Cleanup();
            this.viewModel = null;
			this.view = null;
		}

		#region private member

        private TableGlobalSintralFunctionCallControl view;
        private TableGlobalSintralFunctionCallControlViewModel viewModel;
 
        #endregion

    }
}
