using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: FBG.J(source, target) is source.CopyTo(target): the shape line item
	/// copies each part it holds onto the target line's part of the same kind (UC, CopySteppingsTo,
	/// CopyAttributesTo), and the part's CopyTo takes that interface.
	/// </summary>
	internal static class FBG
	{
		public static void J(Lanvemex.Vision.Models.DataTasks.PatternData.Tables.GoreDataRef source, IGoreDataRef target)
		{
			source.CopyTo(target);
		}
	}
}
