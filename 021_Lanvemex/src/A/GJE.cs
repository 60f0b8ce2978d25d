using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: GJE.J(state, start, count, considerRacking) is state.RemoveNeedles(start, count, considerRacking):
	/// ShapeToForm's CH "trims any surplus beyond the context's expected length" (its needle count, UET, less
	/// the target width).
	/// </summary>
	internal static class GJE
	{
		public static void J(IStateDataBase state, int start, int count, bool considerRacking)
		{
			state.RemoveNeedles(start, count, considerRacking);
		}
	}
}
