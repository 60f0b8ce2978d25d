using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: JQG.J(dataTaskRef) is dataTaskRef.NewValue: MultiStepWideningRef.Process
	/// "redo applies the new value" of the filling element (YQG.J gives the old one to undo).
	/// </summary>
	internal static class JQG
	{
		public static UnionKeyOrId? J(IDataTaskRef<UnionKeyOrId?> dataTaskRef)
		{
			return dataTaskRef.NewValue;
		}
	}
}
