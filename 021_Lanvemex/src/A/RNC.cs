using System.Windows.Controls;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: RNC.J(panel) is panel.Children, the cells that the row panel GHC measures and arranges.
	/// </summary>
	internal static class RNC
	{
		public static UIElementCollection J(Panel panel)
		{
			return panel.Children;
		}
	}
}
