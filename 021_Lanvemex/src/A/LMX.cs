using Lanvemex.Components.Data;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: LMX.J(ref key) is key.GetValueOrDefault(), as AMX for a UnionKeyOrId?:
	/// the range attribute piece reads a line's range attribute key (IMX) once QMX holds.
	/// </summary>
	internal static class LMX
	{
		public static Key16 J(ref Key16? key)
		{
			return key.GetValueOrDefault();
		}
	}
}
