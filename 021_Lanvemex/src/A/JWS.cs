using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: JWS.J(line, value) is line.LineSizeYInStitches = value: SingleShapeBusiness.cs
	/// writes back YWS.J(line) times the mirror factor where it mirrors the element's lines vertically
	/// (VWS does the same with the width where it mirrors them horizontally).
	/// </summary>
	internal static class JWS
	{
		public static void J(ITableItemShapeLineViewModel line, int value)
		{
			line.LineSizeYInStitches = value;
		}
	}
}
