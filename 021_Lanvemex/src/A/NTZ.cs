using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: NTZ.J(line, key) is line.ShapeLineMirroredKey = key: CFV.cs's copy
	/// of an element remaps each copied line's key read through BGE (ShapeLineMirroredKey) to the key
	/// the key map gives it.
	/// </summary>
	internal static class NTZ
	{
		public static void J(ITableItemRefShapeLine line, Key16 key)
		{
			line.ShapeLineMirroredKey = key;
		}

		/// <summary>
		/// On a mark (the grading templates 52 and 77) it is mark.GradingIncrementId = key, as the pooled
		/// template 75 sets a mark's grading increment (62417).
		/// </summary>
		public static void J(ITableItemRefShapeMark mark, Key16 key)
		{
			mark.GradingIncrementId = key;
		}
	}
}
