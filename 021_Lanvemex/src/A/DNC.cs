using System.Collections;
using System.Windows.Controls;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: DNC.J(children) is children.GetEnumerator(), the loop over the row panel GHC's cells.
	/// </summary>
	internal static class DNC
	{
		public static IEnumerator J(UIElementCollection children)
		{
			return children.GetEnumerator();
		}
	}
}
