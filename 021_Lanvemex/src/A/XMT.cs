using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: XMT.J(visual) is visual.Number. The state data's visual row
	/// filter (StateDataBase.RedoAndClosures.cs) compares it with the row number asked for, as the core piece's
	/// GetRowsOfVisualRow compares ControlDataRowNo.Number.
	/// </summary>
	internal static class XMT
	{
		public static int J(IControlDataRowNumberVisual visual)
		{
			return visual.Number;
		}
	}
}
