using System.Windows;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: CDE.J(vector, offset) is offset + vector: the offset step of ShapeToForm's TransformPoint, which gives the
	/// point back.
	/// </summary>
	internal static class CDE
	{
		public static Point J(Vector vector, Point offset)
		{
			return offset + vector;
		}
	}
}
