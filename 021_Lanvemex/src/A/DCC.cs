using System.Windows;
using Lanvemex.Components.UI.CommonResources.Helpers;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: DCC.J&lt;T&gt;(element) is element.FindVisualParent&lt;T&gt;() (VisualHelperClass): the row panel GHC looks for its owner UHC among its ancestors when it becomes an items host.
	/// </summary>
	internal static class DCC
	{
		public static T J<T>(UIElement element) where T : UIElement
		{
			return element.FindVisualParent<T>();
		}
	}
}
