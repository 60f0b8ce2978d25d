using Lanvemex.Components.Data;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: GGX.J(ref key, value) sets key.Key: RasterizeShapeElement.Steppings and RasterizeShapeElement.cs hand it the key with a flag bit or'ed into its own Key (topKey.Key | flag).
	/// </summary>
	internal static class GGX
	{
		public static void J(ref FKey16 key, ushort value)
		{
			key.Key = value;
		}
	}
}
