using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: QQM.J(item, value) and QQM.WH(item, value) are item.ShapeMarkKeys =
	/// value: AddShapeMarkKey and RemoveShapeMark hand the edited key list back through it ("the field is
	/// only replaced through that call"), Process replays the ShapeMarkKeys step and UC copies the list
	/// with it (A/UYD.cs).
	/// </summary>
	internal static class QQM
	{
		public static void J(UYD item, Key16[] value)
		{
			item.ShapeMarkKeys = value;
		}

		public static void WH(UYD item, Key16[] value)
		{
			item.ShapeMarkKeys = value;
		}
	}
}
