using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: PHS.J(enumerator) is enumerator.Current, the segment of AHS's
	/// enumerator (SingleShapeBusiness.KnittingRangePass.cs).
	/// </summary>
	internal static class PHS
	{
		public static TRV J(IEnumerator<TRV> enumerator)
		{
			return enumerator.Current;
		}
	}
}
