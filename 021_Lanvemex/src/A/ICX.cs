using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ICX.J(actions) tells whether the row has the writable needle action view (not null): RasterizeShapeElement.PatternWriting writes each side back only where the row gave one.
	/// </summary>
	internal static class ICX
	{
		public static bool J(INeedleDataNeedleActionRw actions)
		{
			return actions != null;
		}
	}
}
