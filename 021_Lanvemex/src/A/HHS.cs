using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: HHS.J(range) is range.Density: its calls take the needles of it
	/// (YKE.J(HHS.J(range))) and, where it is null, the shape's table density (RKE) instead.
	/// </summary>
	internal static class HHS
	{
		public static ITableItemStitchDensityViewModel J(TRV range)
		{
			return range.Density;
		}
	}
}
