using System;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: IBK.J(property) is new EventArgs&lt;TableItemRefYarnMeasureWheelProperties&gt;(property),
	/// the arguments of the yarn measuring wheel item's change event (TableItemRefYarnMeasureWheel.KC).
	/// </summary>
	internal static class IBK
	{
		public static EventArgs<TableItemRefYarnMeasureWheelProperties> J(TableItemRefYarnMeasureWheelProperties property)
		{
			return new EventArgs<TableItemRefYarnMeasureWheelProperties>(property);
		}
	}
}
