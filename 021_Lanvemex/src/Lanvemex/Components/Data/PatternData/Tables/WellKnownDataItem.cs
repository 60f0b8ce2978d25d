namespace Lanvemex.Components.Data.PatternData.Tables
{
	/// <summary>
	/// Keys of the data items every pattern knows. The dilatation table (FTD) starts with UDilatationLengh as its
	/// dimension unit and writes a key of zero as unset, so the well-known unit is the empty key.
	/// </summary>
	internal static class WellKnownDataItem
	{
		public static readonly Key16 UDilatationLengh = Key16.Empty;
	}
}
