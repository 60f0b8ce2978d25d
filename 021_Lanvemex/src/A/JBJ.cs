using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: JBJ.J(density, value) sets density.Rows. GradingPropertiesBusiness.cs
	/// SetStitchDensityTo stores the rows read through YKE (Rows), scaled by new over old density.
	/// </summary>
	internal static class JBJ
	{
		public static void J(ITableItemStitchDensityViewModel density, double value)
		{
			density.Rows = value;
		}
	}
}
