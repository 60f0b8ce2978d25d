using System;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: SQR.J(text, ref value) is Guid.TryParse(text, out value) (the
	/// obfuscator turned the out into a ref): "Both values must parse as Guids" (CopyDeployment), and a
	/// Guid attribute's load (RegionDataBase).
	/// </summary>
	internal static class SQR
	{
		public static bool J(string text, ref Guid value)
		{
			return Guid.TryParse(text, out value);
		}
	}
}
