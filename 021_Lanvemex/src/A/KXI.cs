using Lanvemex.Components.Data.PatternData.Shape;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: KXI.J(size, flag) sets size.IsBase: the template 73, the readable
	/// copy of the pooled template 77, marks the new size as the base size (IsBaseSize) at the same
	/// step.
	/// </summary>
	internal static class KXI
	{
		public static void J(IShapeSize size, bool isBase)
		{
			size.IsBase = isBase;
		}
	}
}
