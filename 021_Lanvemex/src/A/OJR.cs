using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: OJR.J(colour, value) is !colour.Equals(value): the shape line item's
	/// ItemColor setter records and signals a change "only when OJR.J reports a difference".
	/// </summary>
	internal static class OJR
	{
		public static bool J(DataColor colour, DataColor value)
		{
			return !colour.Equals(value);
		}
	}
}
