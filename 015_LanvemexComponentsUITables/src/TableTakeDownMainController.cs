/*
 * Creates the table control and its view model from a supplied view model and links them through
 * DataContext. Init must run before View is read or Cleanup is called.
 */
using System.Windows;

using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.UI.Tables
{
	public class TableTakeDownMainController : ITableTakeDownMainController, ICleanup
	{
		TableTakeDownMainControl view;
		TableTakeDownMainControlViewModel viewModel;

		public FrameworkElement View
		{
			get { return this.view; }
		}

		public void Init(ITableTakeDownMainViewModel tableTakeDownMainViewModel)
		{
			this.view = new TableTakeDownMainControl();
			this.viewModel = new TableTakeDownMainControlViewModel(tableTakeDownMainViewModel);
			this.view.DataContext = this.viewModel;
		}

		public void Cleanup()
		{
			// Calling this before Init fails, because viewModel is still null.
			this.viewModel.Cleanup();
			this.viewModel = null;
			this.view = null;
		}
	}
}
