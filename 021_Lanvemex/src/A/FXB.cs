using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: FXB.J(list, index, item) is list.Insert(index, item). The
	/// state data's redo (StateDataBase.RedoAndClosures.cs) places the region "into the other state's region list at the
	/// recorded index".
	/// </summary>
	internal static class FXB
	{
		public static void J<T>(List<T> list, int index, T item)
		{
			list.Insert(index, item);
		}
	}
}
