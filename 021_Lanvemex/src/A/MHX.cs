using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: MHX.J(state) is state.NrOfDesignRows: SearchAndReplace takes it as a knitting
	/// element's height in the pattern beside UET.J (NrOfNeedles) as its width; RasterizeShapeElement reads it as the
	/// row count an element must have.
	/// </summary>
	internal static class MHX
	{
		public static int J(IKnittingElementStateData state)
		{
			return state.NrOfDesignRows;
		}
	}
}
