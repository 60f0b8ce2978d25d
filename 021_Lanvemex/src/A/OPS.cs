using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: OPS.J(line, value) is line.LineSizeXInCm = value: SingleShapeBusiness.ShapeUpdate.cs turns a
	/// bind-off sub line's width in cm (UWX, the value its condition reads) into the main line's
	/// bind-off stitches or share, then sets that width to the stored value, so the sub line is not
	/// converted a second time.
	/// </summary>
	internal static class OPS
	{
		public static void J(ITableItemShapeLineViewModel line, double value)
		{
			line.LineSizeXInCm = value;
		}
	}
}
