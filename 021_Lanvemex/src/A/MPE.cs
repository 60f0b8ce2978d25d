using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: MPE.J(density) is density.Needles: ShapeToForm scales X by the base density over it.
	/// </summary>
	internal static class MPE
	{
		public static double J(ITableItemRefStitchDensity density)
		{
			return density.Needles;
		}
	}
}
