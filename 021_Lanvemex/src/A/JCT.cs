using Lanvemex.Components.Data.PatternData;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: JCT.J(ref id) is id.IsEmpty: the saves of the fabric piece item
	/// (A/TableItemRefFabricPiece.cs) and NewRegionData write an id only where JCT.J is false, as the range attribute item
	/// (A/TableItemRefRangeAttribute.cs) writes its fill element only where !fillElement.IsEmpty.
	/// </summary>
	internal static class JCT
	{
		public static bool J(ref UnionKeyOrId id)
		{
			return id.IsEmpty;
		}
	}
}
