using Lanvemex.Components.Data.PatternData.State;
using VisionApp.UserLibraries;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: the typed rows' GetWriteable hand out YBB.J(this) while
	/// IsWriteable is set; the readable copy of the same code, NeedleData&lt;T&gt;.GetWritable,
	/// hands out LanvemexClone() there.
	/// </summary>
	internal static class YBB
	{
		public static INeedleDataBaseRw J(NeedleDataBase needleData)
		{
			return needleData.LanvemexClone();
		}
	}
}
