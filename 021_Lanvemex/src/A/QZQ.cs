using System;
using Lanvemex.Components.Data.PatternData;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: QZQ.J(item, tag, type) is FileReport.AddWarning(item, tag, type) with
	/// the tag as an enum: the fabric piece item's Load (A/TableItemRefFabricPiece.cs) reports a name it doesn't know with it,
	/// as EZQ.J does with a tag given by its name.
	/// </summary>
	internal static class QZQ
	{
		public static void J(string item, Enum tag, FileReport.WarningType type)
		{
			FileReport.AddWarning(item, tag, type);
		}
	}
}
