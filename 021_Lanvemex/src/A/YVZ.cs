using Lanvemex.Components.Business;
using Lanvemex.Components.Data;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: YVZ.J(parameter) is parameter.StitchDensityKey: the shape lines business
	/// (A/ShapeLines.LineRecords.cs) gives it to the line (XZZ) after scaling the line's cm by the parameter's stitch
	/// density.
	/// </summary>
	internal static class YVZ
	{
		public static Key16 J(IShapeLineParameter parameter)
		{
			return parameter.StitchDensityKey;
		}
	}
}
