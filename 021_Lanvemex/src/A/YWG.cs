using System;
using Lanvemex.Components.Data.PatternData;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: YWG.J(item, tag, type, text, isFatal) is FileReport.AddError(item,
	/// tag, type, text, isFatal) with the tag as an enum: the fabric piece item's Load (A/TableItemRefFabricPiece.cs) reports a
	/// colour that doesn't parse with the value and the exception's message, as IQQ.J does with a tag given
	/// by its name.
	/// </summary>
	internal static class YWG
	{
		public static void J(string item, Enum tag, FileReport.ErrorType type, string text, bool isFatal)
		{
			FileReport.AddError(item, tag, type, text, isFatal);
		}
	}
}
