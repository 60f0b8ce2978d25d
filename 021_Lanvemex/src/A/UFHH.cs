using System;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: UFHH.J(pair) is pair.Item1. The state data's visual row
	/// query (StateDataBase.RedoAndClosures.cs) takes the row back out of the pair of a row and its row-number visual.
	/// </summary>
	internal static class UFHH
	{
		public static T1 J<T1, T2>(Tuple<T1, T2> pair)
		{
			return pair.Item1;
		}
	}
}
