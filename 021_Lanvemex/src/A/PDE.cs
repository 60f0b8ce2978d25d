using System.Windows;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: PDE.J(vector, factor) is vector * factor: the scale step of ShapeToForm's TransformPoint.
	/// </summary>
	internal static class PDE
	{
		public static Vector J(Vector vector, double factor)
		{
			return vector * factor;
		}
	}
}
