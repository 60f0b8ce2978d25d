using Lanvemex.Components.Data.PatternData.Tables;
using System;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: NAG.J(item, value) and NAG.WH(item, value) are item.ShapeTypeControlId
	/// = value: the fabric piece item (A/TableItemRefFabricPiece.cs) copies its ShapeTypeControlId into the target through them
	/// in UC and puts the recorded value back through them in Process, as its comments say ("copies every
	/// stored field into the target through its setters").
	/// </summary>
	internal static class NAG
	{
		public static void J(ITableItemRefFabricPiece item, Guid value)
		{
			item.ShapeTypeControlId = value;
		}

		public static void WH(ITableItemRefFabricPiece item, Guid value)
		{
			item.ShapeTypeControlId = value;
		}
	}
}
