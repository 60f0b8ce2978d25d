using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: RQM.WH(source, target) is source.CopyTo(target): the shape line item
	/// copies its stepping preset onto the target line's (UC, CopySteppingsTo), as it copies its other
	/// parts with their CopyTo.
	/// </summary>
	internal static class RQM
	{
		public static void WH(ISteppingPresetRef source, ISteppingPresetRef target)
		{
			source.CopyTo(target);
		}
	}
}
