using Lanvemex.Components.Business;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: PFZ.J(info) is info.IsLeft: RasterizeShapeElement.Steppings and RasterizeShapeElement.cs branch on it for a stepping info; the stepping info's other bools are written as HSZ (IsOppositeEdge) and IFZ (Is1x1Technic), so this is its side.
	/// </summary>
	internal static class PFZ
	{
		public static bool J(MultiSteppingInfo info)
		{
			return info.IsLeft;
		}
	}
}
