using System;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: BYO.J(message) is new InvalidOperationException(message). Its calls
	/// throw what it returns where the region and colour order items can't go on (RegionData's
	/// "UnexpectedConditionError", an unsupported version of ColorOrderData and RegionData).
	/// </summary>
	internal static class BYO
	{
		public static Exception J(string message)
		{
			return new InvalidOperationException(message);
		}
	}
}
