using System.Windows;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: FHY.J(item) is item.Freeze(). The readable copy of VectorItem,
	/// Vision/Vectors/KnitVectorCache.cs, freezes its drawings and brush where VectorItem calls FHY.J.
	/// </summary>
	internal static class FHY
	{
		public static void J(Freezable item)
		{
			item.Freeze();
		}
	}
}
