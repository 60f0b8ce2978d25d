using System.Collections.Generic;
using System.Linq;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: XAZ.J(values) is Enumerable.Max(values), the int form of TBT:
	/// SingleShapeBusiness.DirectionAndLineErrors.cs takes the start height from the turning or edge lines' values, with zero entries
	/// appended so the aggregate never works on an empty sequence.
	/// </summary>
	internal static class XAZ
	{
		public static int J(IEnumerable<int> values)
		{
			return values.Max();
		}
	}
}
