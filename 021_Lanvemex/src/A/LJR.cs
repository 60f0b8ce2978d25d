using Lanvemex.Components.Data;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: LJR.J(ref key, other) is key.Equals(other): the key match of ShapeToForm's view model search.
	/// </summary>
	internal static class LJR
	{
		public static bool J(ref Key16 key, Key16 other)
		{
			return key.Equals(other);
		}
	}
}
