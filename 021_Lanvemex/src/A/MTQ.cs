using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: MTQ.J() is new Dictionary<string, QOV>(). MetaDataRefBase
	/// (M1J.cs) calls it (MetaDataKindKeys) for the table of metadata kinds by key that its static
	/// constructor fills.
	/// </summary>
	internal static class MTQ
	{
		public static Dictionary<string, QOV> J()
		{
			return new Dictionary<string, QOV>();
		}
	}
}
