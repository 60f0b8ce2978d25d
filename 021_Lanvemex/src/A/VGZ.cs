using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: VGZ.J(enumerator) is enumerator.Current. RasterizeShapeElement.ClosuresAndIterators.cs and ShapeToForm.cs
	/// take each element of the enumerator that DGZ (GetEnumerator) gave them through it.
	/// </summary>
	internal static class VGZ
	{
		public static T J<T>(IEnumerator<T> enumerator)
		{
			return enumerator.Current;
		}
	}
}
