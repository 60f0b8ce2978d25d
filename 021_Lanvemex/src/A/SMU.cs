using System.Collections.Generic;
using Lanvemex.Components.Data;
using Lanvemex.Vision;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: SMU.J(list) is the list's GetEnumerator() as an IEnumerator:
	/// TableRefCollectionBase.GetEnumerator "copies the values into a list" and returns its
	/// enumerator.
	/// </summary>
	internal static class SMU
	{
		public static System.Collections.IEnumerator J(List<FJD> list)
		{
			return list.GetEnumerator();
		}
	}
}
