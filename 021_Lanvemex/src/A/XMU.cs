using Lanvemex.Components.Data.PatternData.KnittingElement;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: XMU.J(element) is element.ModificationInfo. TableRefCollectionBase.
	/// SetModified, "when that presenter is a knitting element, also passes this table's kind on to
	/// the element's data": the modification info's set of modified tables (KnittingElementModificationInfo,
	/// the one implementer, keeps a HashSet of TableKind, "so that only the affected parts need
	/// updating").
	/// </summary>
	internal static class XMU
	{
		public static IKnittingElementModificationInfo J(IKnittingElementData element)
		{
			return element.ModificationInfo;
		}
	}
}
