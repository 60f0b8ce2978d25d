using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: VWS.J(line, value) is line.LineSizeXInStitches = value: SingleShapeBusiness.cs
	/// writes back DWS.J(line) times the mirror factor where it mirrors the element's lines
	/// horizontally (JWS does the same with the height where it mirrors them vertically).
	/// </summary>
	internal static class VWS
	{
		public static void J(ITableItemShapeLineViewModel line, int value)
		{
			line.LineSizeXInStitches = value;
		}
	}
}
