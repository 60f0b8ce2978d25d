using System.Windows;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: FRC.J(ref size) is size.Height. The table engines take it from
	/// the printable size and subtract a fixed amount before dividing by the row height ("rows per
	/// page comes from the printable height"), and GHC's MeasureOverride compares it with the
	/// desired height's floor.
	/// </summary>
	internal static class FRC
	{
		public static double J(ref Size size)
		{
			return size.Height;
		}
	}
}
