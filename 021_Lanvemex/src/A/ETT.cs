using Lanvemex.Components.Data;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ETT.J(ref key, value) is key.Key = value: the range attribute piece of
	/// the shape rasterizer takes a grid cell's left or right line key (a ushort) into a Key16.
	/// </summary>
	internal static class ETT
	{
		public static void J(ref Key16 key, ushort value)
		{
			key.Key = value;
		}
	}
}
