using System.Text;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: EWY.J() is new StringBuilder(), to which EnumExtensions.GetDescription
	/// appends the description (NWY) before taking its ToString.
	/// </summary>
	internal static class EWY
	{
		public static StringBuilder J()
		{
			return new StringBuilder();
		}
	}
}
