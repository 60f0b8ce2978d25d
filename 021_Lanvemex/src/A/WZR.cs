using System.Windows.Media;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: WZR.J() is new DrawingGroup(): VectorItem's symbol brush and ShapeToForm's
	/// checker brush take the group their drawings are added to.
	/// </summary>
	internal static class WZR
	{
		public static DrawingGroup J()
		{
			return new DrawingGroup();
		}
	}
}
