using Lanvemex.Components.Data;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: RPT.J() is Key16.Empty: SingleShapeBusiness.cs keeps it as "emptyKey", SingleShapeBusiness.ShapeUpdate.cs
	/// and ShapeLines.Closures.cs compare a key's Key with its Key to find an unset key, and RasterizeShapeElement.PatternWriting.cs clears a key
	/// with it.
	/// </summary>
	internal static class RPT
	{
		public static Key16 J()
		{
			return Key16.Empty;
		}
	}
}
