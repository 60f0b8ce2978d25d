using System;
using Lanvemex.Components.Data.PatternData;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: MZQ.J(item, tag, type, isFatal) is FileReport.AddError(item, tag,
	/// type, isFatal) with an enum tag: YXD and TableItemRefFabricPiece report an attribute that fails to parse by its
	/// key, as TCY reports one by its name.
	/// </summary>
	internal static class MZQ
	{
		public static void J(string item, Enum tag, FileReport.ErrorType type, bool isFatal = false)
		{
			FileReport.AddError(item, tag, type, isFatal);
		}
	}
}
