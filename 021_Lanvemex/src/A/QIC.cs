using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: QIC.J(yarn) is yarn.Vendor, the text of the yarn table's sixth column.
	/// </summary>
	internal static class QIC
	{
		public static string J(ITableItemYarnViewModel yarn)
		{
			return yarn.Vendor;
		}
	}
}
