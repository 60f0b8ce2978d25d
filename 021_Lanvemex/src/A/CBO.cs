using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: CBO.J(actions) is actions.Rear. RasterizeShapeElement.ClosuresAndIterators.cs fills a column's
	/// rear action row from it and the front row from PBO (Front), the pair's two members.
	/// </summary>
	internal static class CBO
	{
		public static NeedleActionId J(NeedleActionIds actions)
		{
			return actions.Rear;
		}
	}
}
