namespace Lanvemex.Vision
{
	/// <summary>
	/// The state versions that the state data's Save and Load compare with the schema's State
	/// version: the row stream is written and read at version 1, the version the storage
	/// schema (Schema.3.1.xml) gives State.
	/// </summary>
	internal static class StateStorageSchema
	{
		public const int StateDataStreamVersion = 1;
	}

	/// <summary>
	/// The pattern element state's versions: 0, a schema without a state version, writes nothing;
	/// the row data is written at the stream version of the state data.
	/// </summary>
	internal static class PeElementStorageSchema
	{
		public const int NoStateVersion = 0;
		public const int PatternElementRowDataStateVersion = StateStorageSchema.StateDataStreamVersion;
	}
}
