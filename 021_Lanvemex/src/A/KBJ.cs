using Lanvemex.Components.Data;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: KBJ.J(ref key) is key.ConvertToFKey16(): RasterizeShapeElement.PatternWriting.cs stores its
	/// result as an FKey16, and SingleShapeBusiness.cs turns it into the anchor's line key (MBJ); the Key16 comes by
	/// reference as the obfuscator passes a struct's receiver.
	/// </summary>
	internal static class KBJ
	{
		public static FKey16 J(ref Key16 key)
		{
			return key.ConvertToFKey16();
		}
	}
}
