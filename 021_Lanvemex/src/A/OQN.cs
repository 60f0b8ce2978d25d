using System.Collections;
using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: OQN.J(list, matrix) is list.Add(matrix): SearchAndReplace gathers one hit
	/// matrix per single hit in GetSingleHitMatrices.
	/// </summary>
	internal static class OQN
	{
		public static void J(List<BitArray[]> list, BitArray[] matrix)
		{
			list.Add(matrix);
		}
	}
}
