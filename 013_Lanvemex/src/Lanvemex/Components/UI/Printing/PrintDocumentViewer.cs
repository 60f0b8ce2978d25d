namespace Lanvemex.Components.UI.Printing
{
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Input;

	/// <summary>
	/// Document viewer that caps how far zoom-in can go and keeps modified left clicks away from
	/// the base viewer.
	/// </summary>
	sealed class PrintDocumentViewer : DocumentViewer
	{
		#region Constructors (2) 

		// Private Constructors (1) 

		/// <summary>
		/// Initializes the <see cref="PrintDocumentViewer"/> class.
		/// </summary>
		static PrintDocumentViewer()
		{
			// Makes WPF look for a default style keyed to this type instead of the base
			// DocumentViewer style.
			DefaultStyleKeyProperty.OverrideMetadata(typeof(PrintDocumentViewer), new FrameworkPropertyMetadata(typeof(PrintDocumentViewer)));
		}

		// Public Constructors (1) 

		public PrintDocumentViewer()
		{
		}

		#endregion Constructors 

		#region Methods (2) 

		// Protected Methods (2) 

		/// <summary>
		/// Handles the increase zoom command.
		/// </summary>
		protected override void OnIncreaseZoomCommand()
		{
				// when zoomratio is max 500%
				if (this.Zoom <= 500D)
				{
				// Only forwarded while zoom is at or below 500. A single step from there can still
				// end above 500.
				base.OnIncreaseZoomCommand();
				}
		}

		/// <summary>
		/// The base handler runs first. Only afterwards is the event marked handled when left Shift
		/// or left Ctrl is held, which stops routing further up.
		/// </summary>
		protected override void OnPreviewMouseLeftButtonDown(MouseButtonEventArgs e)
		{
			base.OnPreviewMouseLeftButtonDown(e);

			// mouse with shift key or ctrl key for Zoomin-Zoomout
			if (Keyboard.IsKeyDown(Key.LeftShift) || Keyboard.IsKeyDown(Key.LeftCtrl)) e.Handled = true;
		}

		#endregion Methods 
	}
}
