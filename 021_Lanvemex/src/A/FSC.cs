using Lanvemex.Components.Data;
using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: FSC.J(entry) is entry.Key, the yarn table key that a yarn table page looks for among the consumption's yarn keys.
	/// </summary>
	internal static class FSC
	{
		public static Key16 J(ITableItemYarnViewModel entry)
		{
			return entry.Key;
		}
	}
}
