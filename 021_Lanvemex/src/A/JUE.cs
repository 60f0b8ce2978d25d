using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Shape;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: JUE.J(source, value) is source.PositionElement = value. Its 3
	/// calls (SingleShapeBusiness.cs) pass an IShapeElementAnchorRef; no other member of that type fits every call's
	/// argument and result types.
	/// </summary>
	internal static class JUE
	{
		public static void J(IShapeElementAnchorRef source, Position<double> value)
		{
			source.PositionElement = value;
		}
	}
}
