using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: MBX.J(target, value) is target.FillingUnionKeyOrId = value:
	/// MultiStepWideningRef.CopyTo writes its filling element into the target first.
	/// </summary>
	internal static class MBX
	{
		public static void J(IMultiStepWideningRef target, UnionKeyOrId? value)
		{
			target.FillingUnionKeyOrId = value;
		}
	}
}
