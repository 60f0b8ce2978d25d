using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: PBO.J(actions) is actions.Front. RasterizeShapeElement.ClosuresAndIterators.cs fills a column's
	/// front action row from it and the rear row from CBO (Rear), the pair's two members.
	/// </summary>
	internal static class PBO
	{
		public static NeedleActionId J(NeedleActionIds actions)
		{
			return actions.Front;
		}
	}
}
