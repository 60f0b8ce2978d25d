using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: NTZ.J(line, key) is line.ShapeLineMirroredKey = key: SingleShapeBusiness.cs's copy
	/// of an element remaps each copied line's key read through BGE (ShapeLineMirroredKey) to the key
	/// the key map gives it. NTZ.J(mark, key) is mark.ReferenceKey = key: the template 73, the
	/// readable copy of the pooled template 77, gives a mark the same keys (147408, 62417) as its
	/// ReferenceKey.
	/// </summary>
	internal static class NTZ
	{
		public static void J(ITableItemRefShapeLine line, Key16 key)
		{
			line.ShapeLineMirroredKey = key;
		}

		public static void J(ITableItemRefShapeMark mark, Key16 key)
		{
			mark.ReferenceKey = key;
		}
	}
}
