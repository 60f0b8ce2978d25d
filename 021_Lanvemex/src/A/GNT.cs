using Lanvemex.Components.Data.PatternData.PrintData;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: GNT.J(layout) is layout.IsCustomized: CopyDeployment keeps an
	/// existing print layout that loads and that the user customized, and overwrites the others.
	/// </summary>
	internal static class GNT
	{
		public static bool J(ICustomerLayout layout)
		{
			return layout.IsCustomized;
		}
	}
}
