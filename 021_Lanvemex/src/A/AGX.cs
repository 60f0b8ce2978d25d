using System.Collections.Generic;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: AGX.J(item) is item.ControlDataValues: the range attribute piece sets a
	/// copy of each into the row ("control yarn reference") and reads its kind (HGX).
	/// </summary>
	internal static class AGX
	{
		public static IEnumerable<IControlDataBaseRw> J(ITableItemRefRangeAttribute item)
		{
			return item.ControlDataValues;
		}
	}
}
