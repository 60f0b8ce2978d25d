using System.Collections.Generic;
using Lanvemex.Components.Business;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: DVZ.J(lines) is lines.ShapeParts: the shape lines business
	/// (A/ShapeLines.LineRecords.cs) creates one line for each part (foreach (var part in DVZ.J(lines)), each cast to
	/// LineObject).
	/// </summary>
	internal static class DVZ
	{
		public static IList<IShapePart> J(GroupedLineObjects lines)
		{
			return lines.ShapeParts;
		}
	}
}
