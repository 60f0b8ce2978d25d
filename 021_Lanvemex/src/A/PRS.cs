using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: PRS.J(range) is range.SecondDensity: CFV.6.cs passes it on to
	/// each segment it cuts (LRS), Lanvemex.Vision006747.cs gathers its key beside the first density's.
	/// </summary>
	internal static class PRS
	{
		public static ITableItemStitchDensityViewModel J(TRV range)
		{
			return range.SecondDensity;
		}
	}
}
