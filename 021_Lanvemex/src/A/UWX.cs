using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: UWX.J(line) is line.LineSizeXInCm: SingleShapeBusiness.ShapeUpdate.cs turns it into stitches
	/// through the density's needles (UWX.J(subLine) / scale * XKE.J(stitchDensity)) and takes a sub
	/// line's share of its main line from it (UWX.J(subLine) / UWX.J(shapeLine)).
	/// </summary>
	internal static class UWX
	{
		public static double J(ITableItemShapeLineViewModel line)
		{
			return line.LineSizeXInCm;
		}
	}
}
