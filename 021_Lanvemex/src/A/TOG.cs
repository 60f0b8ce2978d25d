using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: TOG.J(dataTaskRef) is dataTaskRef.NewValue, the value redo applies:
	/// the shape line item's Process (A/UYD.cs) takes it when the pass is not Undo, its partner ROG.J the
	/// old value, as YNQ/JNQ do for a key.
	/// </summary>
	internal static class TOG
	{
		public static ShapeCurveType J(IDataTaskRef<ShapeCurveType> dataTaskRef)
		{
			return dataTaskRef.NewValue;
		}
	}
}
