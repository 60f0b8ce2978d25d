using Lanvemex.Components.Data;
using Lanvemex.Vision;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: KQM.J(item, key) is item.Key = key: the table items' legacy load
	/// (TableItemRefYarnMeasureWheel, TableItemRefRowRangeMark, TableItemRefFabricPiece, TableItemRefRackingCorrection) gives the item the key it read, through the table item base's Key setter
	/// (Vision/FJD.cs), which moves the entry in its table.
	/// </summary>
	internal static class KQM
	{
		public static void J(FJD item, Key16 key)
		{
			item.Key = key;
		}
	}
}
