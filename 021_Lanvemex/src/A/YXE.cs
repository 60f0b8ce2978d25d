using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: YXE.J(fabricPiece, text) sets item.Comment: the template 73, the
	/// readable copy of the pooled template 77, gives the fabric piece's last text to its Comment at
	/// the same step.
	/// </summary>
	internal static class YXE
	{
		public static void J(ITableItemRefFabricPiece item, string text)
		{
			item.Comment = text;
		}
	}
}
