using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ZPF.J(dependency, key) sets dependency.ReferencePointID: the
	/// template 77 sets a second dependency's key through ZPF instead of IKE (its comment), a reference
	/// point of the kind that dependency has; the tree holds it in ReferencePointID, a key that may be
	/// missing, as the call gives it.
	/// </summary>
	internal static class ZPF
	{
		public static void J(IGradingPointDependencyRef dependency, Key16? key)
		{
			dependency.ReferencePointID = key;
		}
	}
}
