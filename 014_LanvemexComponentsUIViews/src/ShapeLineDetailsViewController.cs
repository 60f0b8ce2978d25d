/*
 * Creates a ShapeLineDetailsView bound to a ShapeLineDetailsViewModel and exposes it through View.
 * Show and Init each build a new view and view model around a close command. Running that command
 * calls Close, which collapses the view and cleans up the view model. IsOpen is true only when a
 * view exists and is Visible.
 */
using System.Windows;
using System.Windows.Input;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.ViewModelFactory;
using System.Windows.Controls;


namespace Lanvemex.Components.UI.Views
{
	public class ShapeLineDetailsViewController : IShapeLineDetailsViewController, ICleanup
	{

        #region Data Members

        private ICommand closeCommand;
        private ShapeLineDetailsView shapeLineDetailsView;
        private ShapeLineDetailsViewModel shapeLineDetailsViewModel;
        #endregion
        #region Methods

        public void Show()
		{
            // Show always replaces the command, unlike Init, so any view model from an earlier
            // call keeps its old command.
            closeCommand = new ActionCommand(CloseCommand_Exectuted, null, true);
            shapeLineDetailsViewModel = new ShapeLineDetailsViewModel(closeCommand);

            shapeLineDetailsView = new ShapeLineDetailsView { DataContext = shapeLineDetailsViewModel };
        }

		public void Close()
		{
            // Does nothing until Show or Init has created the view. The view itself stays but
            // is collapsed.
            if (shapeLineDetailsView == null)
                return;

            shapeLineDetailsView.Visibility = Visibility.Collapsed;
            shapeLineDetailsViewModel?.Cleanup();       
        }

		public bool IsOpen()
		{
            // A new view is Visible by default, so this is true right after Show or Init until
            // Close collapses it.
            return (shapeLineDetailsView != null && shapeLineDetailsView.Visibility == System.Windows.Visibility.Visible);
		}


		public void Init()
		{
            // Reuses the command from an earlier Show. Before any Show it creates one.
            closeCommand = closeCommand ?? new ActionCommand(CloseCommand_Exectuted, null, true);
            shapeLineDetailsViewModel = new ShapeLineDetailsViewModel(closeCommand);

            shapeLineDetailsView = new ShapeLineDetailsView { DataContext = shapeLineDetailsViewModel };
        }

		public FrameworkElement View 
		{
            get { return shapeLineDetailsView; }
        }

		public void Cleanup()
		{
            // Unlike Close, this requires Show or Init to have run first, because the view model
            // field is null before then.
            shapeLineDetailsViewModel.Cleanup();
        }

		private void CloseCommand_Exectuted()
		{
			Close();
		}
		#endregion Methods
	}
}
