using Lanvemex.Components.Data.PatternData.PrintData;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: UNT.J(layout, fileName) is layout.LoadFile(fileName): "A target
	/// that exists but cannot be loaded is logged and then overwritten" (CopyDeployment).
	/// </summary>
	internal static class UNT
	{
		public static bool J(ICustomerLayout layout, string fileName)
		{
			return layout.LoadFile(fileName);
		}
	}
}
