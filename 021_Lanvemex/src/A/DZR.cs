using System.Windows.Media;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: DZR.J(group) is group.Children: the collection that VZR adds each
	/// drawing to ("children of a DrawingGroup draw in order", VectorItem).
	/// </summary>
	internal static class DZR
	{
		public static DrawingCollection J(DrawingGroup group)
		{
			return group.Children;
		}
	}
}
