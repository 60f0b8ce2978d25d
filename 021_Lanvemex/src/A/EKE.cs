using Lanvemex.Components.Data.PatternData;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: EKE.J(a, b) is a != b. The new region data (NewRegionData, A/NewRegionData.cs) calls it in the
	/// FillingKnittingElement setter, where its other setters compare the current and the new value
	/// and store and raise Changed only where they differ.
	/// </summary>
	internal static class EKE
	{
		public static bool J(UnionKeyOrId a, UnionKeyOrId b)
		{
			return a != b;
		}
	}
}
