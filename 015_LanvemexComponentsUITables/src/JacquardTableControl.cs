/*
 * Code-behind for the jacquard table view. It exposes its DataContext as the table view model, or
 * null for any other type.
 */
namespace Lanvemex.Components.UI.Tables
{
	/// <summary>
	/// Interaction logic for JacquardTableControl.xaml.
	/// </summary>
	public partial class JacquardTableControl : TableControlBase, IJacquardTableControl
	{
		public JacquardTableControl()
		{
			this.InitializeComponent();
		}

		public IJacquardTableViewModel ViewModel
		{
			get
			{
				return this.DataContext as IJacquardTableViewModel;
			}
		}
	}
}
