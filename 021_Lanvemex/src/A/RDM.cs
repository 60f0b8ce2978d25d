using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: RDM.J(colour, other) is colour.Equals(other): the shape line item
	/// derives its colour from its key only while the colour "still equals the value returned by EFK.J()".
	/// </summary>
	internal static class RDM
	{
		public static bool J(DataColor colour, DataColor other)
		{
			return colour.Equals(other);
		}
	}
}
