using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: EUE.J(line, key) sets line.ControlPointKey: the template 73, the
	/// readable copy of the pooled template 77, gives the line the same kind of key (ControlPointKey)
	/// at the same step.
	/// </summary>
	internal static class EUE
	{
		public static void J(ITableItemRefShapeLine line, Key16 key)
		{
			line.ControlPointKey = key;
		}
	}
}
