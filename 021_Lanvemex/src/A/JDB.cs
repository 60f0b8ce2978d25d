using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: JDB.J(ref property) is property.HasValue: the region data base's Process
	/// (RegionDataBase.cs) replays a step only where the task carries one of its properties.
	/// </summary>
	internal static class JDB
	{
		public static bool J(ref RegionDataBaseProperties? property)
		{
			return property.HasValue;
		}
	}
}
