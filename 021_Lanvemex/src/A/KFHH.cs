using System;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: KFHH.J(pair) is pair.Item2. The state data's visual row
	/// filter (StateDataBase.RedoAndClosures.cs) pairs each row with its row-number visual (the pair type VIA is Tuple) and
	/// tests and compares the visual.
	/// </summary>
	internal static class KFHH
	{
		public static T2 J<T1, T2>(Tuple<T1, T2> pair)
		{
			return pair.Item2;
		}
	}
}
