/*
 * Keeps one static list of key handlers and offers each key event to them in the order they were
 * registered.
 */
namespace Lanvemex.Components.UI.Printing
{
	using System.Collections.Generic;
	using System.Windows.Input;

	/// <summary>
	/// Dispatches key events to the registered key handlers.
	/// </summary>
	static class KeyDownHandlers
	{
		#region Fields (1) 

		private static readonly List<IKeyDownHandler> _events = new List<IKeyDownHandler>();

		#endregion Fields 

		#region Methods (3) 

		// Public Methods (1) 

		internal static bool HandleKeyDown(KeyEventArgs e)
		{
			foreach (var item in _events)
			{
				// The first handler that returns true ends the search, so later handlers never see
				// the event.
				if (item.HandleKeyDown(e))
				{
					return true;
				}
			}
			return false;
		}

		// Internal Methods (2) 

		internal static void Clear()
		{
			_events.Clear();
		}

		internal static void Register(IKeyDownHandler item)
		{
			// Duplicates are kept, so a handler registered twice can be asked twice.
			_events.Add(item);
		}

		#endregion Methods 
	}
}
