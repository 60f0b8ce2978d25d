using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: YEZ.J(item, used) is item.IsUsedForSave = used, the one flag that a shape
	/// line, a shape mark and a range attribute share (ITableItemRefBase): CreateShapeMark sets it on its
	/// new mark, CopyAttributesTo copies it onto the target line from BBG.J (IsUsedForSave).
	/// </summary>
	internal static class YEZ
	{
		public static void J(ITableItemRefBase item, bool used)
		{
			item.IsUsedForSave = used;
		}
	}
}
