using Lanvemex.Components.Business;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: CVZ.J(lines) is lines.Key, the key of the group's line: the shape lines
	/// business (A/ShapeLines.LineRecords.cs) gives it to each new line of the group as its mainNumber, as the line
	/// builder's group keeps it as the mode parent of its lines.
	/// </summary>
	internal static class CVZ
	{
		public static ushort J(GroupedLineObjects lines)
		{
			return lines.Key;
		}
	}
}
