using Lanvemex.Components.Data;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: CET.J(ref key) is key.ConvertToKey16(): SingleShapeBusiness.cs turns the element's
	/// FKey16 (by reference, as the obfuscator passes a struct's receiver) into the Key16 it adds to
	/// the key set (AST).
	/// </summary>
	internal static class CET
	{
		public static Key16 J(ref FKey16 key)
		{
			return key.ConvertToKey16();
		}
	}
}
