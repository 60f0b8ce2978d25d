using System.Linq;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: DPHH.J(group) is group.Key: ShapeToForm matches a group of shape lines to a reference line on it.
	/// </summary>
	internal static class DPHH
	{
		public static TKey J<TKey, TElement>(IGrouping<TKey, TElement> group)
		{
			return group.Key;
		}
	}
}
