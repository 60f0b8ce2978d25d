using System.Windows;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: SXC.J() is new Size(), the initial desired size of the row panel GHC (its MeasureOverride resets it to default(Size)).
	/// </summary>
	internal static class SXC
	{
		public static Size J()
		{
			return new Size();
		}
	}
}
