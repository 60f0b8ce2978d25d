namespace Lanvemex.Components.UI.UserControls
{
	using Lanvemex.Components.UI.Printing;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Input;

	/// <summary>
	/// Interaction logic for CustomerLayoutControl.xaml
	/// </summary>
	public partial class CustomerLayoutControl : UserControl
	{
		#region Constructors 

		/// <summary>
		/// Initializes a new instance of the <see cref="CustomerLayoutControl"/> class.
		/// </summary>
		public CustomerLayoutControl()
		{
			// Loads the XAML, which wires the grid's PreviewKeyDown to OnPreviewKeyDown.
			this.InitializeComponent();
		}

		#endregion Constructors 
		#region Private Methods (1) 

		/// <summary>
		/// Key presses inside the grid go to the registered handlers during the preview phase. A
		/// press counts as handled only if one of them accepts it, and handling it stops the
		/// matching KeyDown from reaching child controls.
		/// </summary>
		private void OnPreviewKeyDown(object sender, KeyEventArgs e)
		{
			e.Handled = KeyDownHandlers.HandleKeyDown(e);
		}

		#endregion Private Methods 
	}
}
