using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: XTS.J(ref enumerator) is enumerator.Current, the area of NTS's
	/// enumerator (SingleShapeBusiness.KnittingRangePass.cs).
	/// </summary>
	internal static class XTS
	{
		public static SingleShapeBusiness.BNV J(ref List<SingleShapeBusiness.BNV>.Enumerator enumerator)
		{
			return enumerator.Current;
		}
	}
}
