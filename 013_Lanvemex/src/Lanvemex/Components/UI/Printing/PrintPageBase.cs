namespace Lanvemex.Components.UI.Printing
{
	/// <summary>
	/// The base of the measurement print layout's pages (MeasurementPrintLayout.MeasurementPrintPage).
	/// The page uses none of its members, so it holds none.
	/// </summary>
	public abstract class PrintPageBase
	{
	}
}
