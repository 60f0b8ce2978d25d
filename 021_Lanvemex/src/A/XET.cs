using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: XET.J(formModuleKeys, column, key) is
	/// formModuleKeys.SetAt(column, key): SearchAndReplace writes the key of a replace knitting element (QMT.J)
	/// into a needle.
	/// </summary>
	internal static class XET
	{
		public static void J(INeedleDataFormModuleKeyRw formModuleKeys, int column, FKey16 key)
		{
			formModuleKeys.SetAt(column, key);
		}
	}
}
