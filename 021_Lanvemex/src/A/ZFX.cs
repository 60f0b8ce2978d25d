using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ZFX.J(visual) is visual.IsEmpty. The state data's visual row
	/// filter (StateDataBase.RedoAndClosures.cs) compares the row number only of a row whose visual passes, as the core
	/// piece's GetNrOfVisualRows skips a row whose visual IsEmpty.
	/// </summary>
	internal static class ZFX
	{
		public static bool J(IControlDataRowNumberVisual visual)
		{
			return visual.IsEmpty;
		}
	}
}
