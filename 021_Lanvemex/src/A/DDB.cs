using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: DDB.J(ref property) is property.GetValueOrDefault(), the property the
	/// region data base's Process (RegionDataBase.cs) switches on once JDB.J has found it set.
	/// </summary>
	internal static class DDB
	{
		public static RegionDataBaseProperties J(ref RegionDataBaseProperties? property)
		{
			return property.GetValueOrDefault();
		}
	}
}
