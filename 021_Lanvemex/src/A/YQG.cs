using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: YQG.J(dataTaskRef) is dataTaskRef.OldValue: MultiStepWideningRef.Process
	/// "undo applies the old one" of the filling element.
	/// </summary>
	internal static class YQG
	{
		public static UnionKeyOrId? J(IDataTaskRef<UnionKeyOrId?> dataTaskRef)
		{
			return dataTaskRef.OldValue;
		}
	}
}
