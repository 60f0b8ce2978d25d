using System.Windows;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: VBC.J(view, model) and VBC.WH(view, model) set
	/// view.DataContext = model: the view binder's InitViewModel gives its view the view model and
	/// Unload null, and PrintSetupControl.Attach takes the print setup it is attached to, then reads
	/// it back (HHP).
	/// </summary>
	internal static class VBC
	{
		public static void J(FrameworkElement element, object dataContext)
		{
			element.DataContext = dataContext;
		}

		public static void WH(FrameworkElement element, object dataContext)
		{
			J(element, dataContext);
		}
	}
}
