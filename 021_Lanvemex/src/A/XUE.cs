using Lanvemex.Components.Business.Extensions;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: XUE.J(line) is line.InitLinePosition(): SingleShapeBusiness.ShapeUpdate.cs clears a line's
	/// start and end points and error state (lines only) beside the base reset (NUE) and the refresh
	/// (JNS).
	/// </summary>
	internal static class XUE
	{
		public static void J(ITableItemRefShapeLine line)
		{
			line.InitLinePosition();
		}
	}
}
