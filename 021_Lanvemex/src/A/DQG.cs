using Lanvemex.Components.Data.PatternData;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: DQG.J(widening, value) is widening.FillingUnionKeyOrId = value:
	/// MultiStepWideningRef.Process puts the recorded filling element back through its setter.
	/// </summary>
	internal static class DQG
	{
		public static void J(MultiStepWideningRef widening, UnionKeyOrId? value)
		{
			widening.FillingUnionKeyOrId = value;
		}
	}
}
