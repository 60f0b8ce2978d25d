using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: DGZ.J(source) is source.GetEnumerator(). RasterizeShapeElement.ClosuresAndIterators.cs and ShapeToForm.cs
	/// keep its result as the enumerator they walk (MUJ MoveNext, VGZ Current).
	/// </summary>
	internal static class DGZ
	{
		public static IEnumerator<T> J<T>(IEnumerable<T> source)
		{
			return source.GetEnumerator();
		}
	}
}
