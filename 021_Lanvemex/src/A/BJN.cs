using Lanvemex.Components.Data;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: BJN.J() is Position<int>.Empty: ShapeToForm's hook position before a line sets it and the "default
	/// position" of a reference line that adds no steps.
	/// </summary>
	internal static class BJN
	{
		public static Position<int> J()
		{
			return Position<int>.Empty;
		}
	}
}
