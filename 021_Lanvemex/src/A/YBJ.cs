using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: YBJ.J(density, value) sets density.Needles. GradingPropertiesBusiness.cs
	/// SetStitchDensityTo stores the needles read through XKE (Needles), scaled by new over old
	/// density.
	/// </summary>
	internal static class YBJ
	{
		public static void J(ITableItemStitchDensityViewModel density, double value)
		{
			density.Needles = value;
		}
	}
}
