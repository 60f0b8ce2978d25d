using System;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: QAG.J(property) is new
	/// EventArgs<TableItemRefFabricPieceProperties>(property): the fabric piece item (A/TableItemRefFabricPiece.cs) raises its
	/// TableItemChanged event, an EventHandler<EventArgs<TableItemRefFabricPieceProperties>>, with it.
	/// </summary>
	internal static class QAG
	{
		public static EventArgs<TableItemRefFabricPieceProperties> J(TableItemRefFabricPieceProperties property)
		{
			return new EventArgs<TableItemRefFabricPieceProperties>(property);
		}
	}
}
