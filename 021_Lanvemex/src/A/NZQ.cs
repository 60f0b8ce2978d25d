using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.IO.KnittingElements;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: NZQ.J(table, key) is table.ResolveUnionKeyOrId(key): MultiStepWideningRef.Save
	/// writes the filling element's allocated key "only if the allocation table is registered and maps
	/// the reference", as the readable fade-out data (Vision FadeOutRef) resolves it.
	/// </summary>
	internal static class NZQ
	{
		public static UnionKeyOrId? J(IKnittingElementAllocationTable table, UnionKeyOrId key)
		{
			return table.ResolveUnionKeyOrId(key);
		}
	}
}
