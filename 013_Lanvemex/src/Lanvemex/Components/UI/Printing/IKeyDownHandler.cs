namespace Lanvemex.Components.UI.Printing
{
	using System.Windows.Input;

	/// <summary>
	/// A handler registered with KeyDownHandlers for the key presses of the print layout.
	/// </summary>
	interface IKeyDownHandler
	{
		/// <summary>
		/// Returns true when the key press was handled, so no later handler is asked.
		/// </summary>
		bool HandleKeyDown(KeyEventArgs e);
	}
}
