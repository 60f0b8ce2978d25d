using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: QPE.J(density) is density.Rows: ShapeToForm scales Y by the base density over it.
	/// </summary>
	internal static class QPE
	{
		public static double J(ITableItemRefStitchDensity density)
		{
			return density.Rows;
		}
	}
}
