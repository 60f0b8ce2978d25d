using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: WWU.J(property) is new
	/// EventArgs<TableItemRefShapeLineProperties>(property): the shape line item's KC raises its
	/// TableItemChanged event (EventHandler<EventArgs<TableItemRefShapeLineProperties>>) with the item and
	/// these arguments.
	/// </summary>
	internal static class WWU
	{
		public static System.EventArgs<TableItemRefShapeLineProperties> J(TableItemRefShapeLineProperties property)
		{
			return new System.EventArgs<TableItemRefShapeLineProperties>(property);
		}
	}
}
