using Lanvemex.Components.UI.Printing2;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: GAC.J(text) is MeasurementFormatter.MeasureTextWidth(text), the printed width of a cell or header text (0 for the summary row's null texts), to which the yarn table engine adds a padding.
	/// </summary>
	internal static class GAC
	{
		public static double J(string value)
		{
			return MeasurementFormatter.MeasureTextWidth(value);
		}
	}
}
