using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: MDB.J(data) is data.LanvemexClone(). The readable copy of the
	/// Vision control data, Vision/ControlDataComb.cs, clones itself in GetWriteable where
	/// ControlDataKwLayer calls MDB.J.
	/// </summary>
	internal static class MDB
	{
		public static IControlDataBaseRw J(ControlDataBase data)
		{
			return data.LanvemexClone();
		}
	}
}
