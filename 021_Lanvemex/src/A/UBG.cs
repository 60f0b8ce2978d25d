using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: UBG.J(line) is line.IsGoreKnitting: the shape line item's copies hand
	/// the source's part or value to the matching part or setter of the target with it
	/// (Lanvemex/Components/Data/PatternData/Tables/UYD.cs), the part being created on first read.
	/// </summary>
	internal static class UBG
	{
		public static bool J(UYD line)
		{
			return line.IsGoreKnitting;
		}
	}
}
