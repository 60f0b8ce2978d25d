using System;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: LPY.J(a, b) is a == b on two Guids. PatternElementLineInfo.
	/// IsSameLine compares "by line GUID only"; the print item collection and the templates find an
	/// entry by its id with it.
	/// </summary>
	internal static class LPY
	{
		public static bool J(Guid a, Guid b)
		{
			return a == b;
		}
	}
}
