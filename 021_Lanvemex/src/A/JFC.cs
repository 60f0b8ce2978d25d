using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: JFC.J(yarn) is yarn.YarnNumber, the text of the yarn table's second column (the first is of fixed width).
	/// </summary>
	internal static class JFC
	{
		public static string J(ITableItemYarnViewModel yarn)
		{
			return yarn.YarnNumber;
		}
	}
}
