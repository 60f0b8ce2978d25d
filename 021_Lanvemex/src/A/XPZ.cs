using Lanvemex.Components.Business;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: XPZ.J(parameter) is parameter.MaxNarrowingStep: the shape lines business
	/// (A/ShapeLines.LineRecords.cs) hands it to the line function (YTZ) where it has a parameter, as the line
	/// builder's SetLinePosition passes parameter.MaxNarrowingStep (3 without).
	/// </summary>
	internal static class XPZ
	{
		public static int J(IShapeLineParameter parameter)
		{
			return parameter.MaxNarrowingStep;
		}
	}
}
