using System.Windows.Media;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: IHY.J() is new DrawingVisual(), as the readable copies of the same
	/// drawing (010 ColorOption.RenderBitmap, FatSubstitute's icon) write it.
	/// </summary>
	internal static class IHY
	{
		public static DrawingVisual J()
		{
			return new DrawingVisual();
		}
	}
}
