using System.Windows.Media;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: MNR.J(drawing) is new DrawingBrush(drawing): VectorItem's symbol brush is
	/// a DrawingBrush made of its drawing group.
	/// </summary>
	internal static class MNR
	{
		public static DrawingBrush J(Drawing drawing)
		{
			return new DrawingBrush(drawing);
		}
	}
}
