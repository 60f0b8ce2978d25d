using System;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: NNI.J(fabricPiece, size) sets item.SizeKey: the template 73, the
	/// readable copy of the pooled template 77, sets the fabric piece's size key from the same text.
	/// </summary>
	internal static class NNI
	{
		public static void J(ITableItemRefFabricPiece item, Guid size)
		{
			item.SizeKey = size;
		}
	}
}
