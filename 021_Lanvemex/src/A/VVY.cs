using System;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: VVY.J(a, b) is the Guid inequality a != b: RegionDataBase's Id setter acts on
	/// a changed id, and CopyDeployment copies again when the installed and bundled stamps differ.
	/// </summary>
	internal static class VVY
	{
		public static bool J(Guid a, Guid b)
		{
			return a != b;
		}
	}
}
