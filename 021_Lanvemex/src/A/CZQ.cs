using System;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: CZQ.J(message) is new NotSupportedException(message). The
	/// readable copy of the Vision control data, Vision/ControlDataComb.cs, throws it for an unknown
	/// schema version where ControlDataKwLayer throws CZQ.J(...).
	/// </summary>
	internal static class CZQ
	{
		public static Exception J(string message)
		{
			return new NotSupportedException(message);
		}
	}
}
