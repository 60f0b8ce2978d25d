using Lanvemex.Components.Data.PatternData;

namespace A
{
	/// <summary>
	/// The names and versions the region and colour order items (RegionData, ColorOrderData) save and
	/// report under. The schema entry is the pattern's (Schema.3.1.xml's Pattern, version 4: the
	/// "Pat40" layout their Save writes and Load reads); the report tags and the message are their own
	/// names.
	/// </summary>
	internal static class BC
	{
		internal static class Nodes
		{
			internal static class Patterndata
			{
				public const DataContractImpl SchemaName = DataContractImpl.Pattern;
				public const int Pat40Version = 4;
			}
		}

		internal static class Reporting
		{
			internal static class PatternDataXml
			{
				public const string SerializeDataFormatError = nameof(SerializeDataFormatError);
				public const string SerializeVersionUnsupported = nameof(SerializeVersionUnsupported);
			}
		}

		internal static class Message
		{
			public const string UnexpectedConditionError = nameof(UnexpectedConditionError);
		}
	}
}
