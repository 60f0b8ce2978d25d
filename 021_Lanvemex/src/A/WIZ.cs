using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: WIZ.J(widening) is widening.Width: RasterizeShapeElement.WideningAndFillOptions takes the widening's nullable ushort as the overlap, read through FLZ once set.
	/// </summary>
	internal static class WIZ
	{
		public static ushort? J(IWideningRef widening)
		{
			return widening.Width;
		}
	}
}
