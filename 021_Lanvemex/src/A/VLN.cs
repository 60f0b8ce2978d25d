using Lanvemex.Components.Data.PatternData;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: VLN.J(owner, value) sets owner.EdgingType: SearchAndReplace.Init and
	/// UpdateEdgingType store the edging type.
	/// </summary>
	internal static class VLN
	{
		public static void J(SearchAndReplace owner, EdgingType value)
		{
			owner.EdgingType = value;
		}
	}
}
