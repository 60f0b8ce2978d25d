using Lanvemex.Components.Data;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: TKZ.J(key) is key.ConvertToKey16(), the range key as the shape line key functions (CTZ, PTZ) and the segment (TAV) take it in the range attribute piece's YH.
	/// </summary>
	internal static class TKZ
	{
		public static Key16 J(FKey16 key)
		{
			return key.ConvertToKey16();
		}
	}
}
