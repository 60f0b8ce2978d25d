using Lanvemex.Components.Data;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: LPE.J() is Position<double>.Empty: the "default offset" ShapeToForm gives a reference line that adds no
	/// steps.
	/// </summary>
	internal static class LPE
	{
		public static Position<double> J()
		{
			return Position<double>.Empty;
		}
	}
}
