using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// A column's track specification: the condition under which the state data's ResetRow
	/// (StateDataBase.SelectionAndStorage.cs) clears the column's control data in the rows that are not selected.
	/// </summary>
	internal interface ITrackSpecColumnData : IControlDataBase
	{
		TrackConditionKind TrackConditionKind { get; }
	}

	/// <summary>
	/// The conditions of a column's track specification (ITrackSpecColumnData).
	/// </summary>
	internal enum TrackConditionKind
	{
		EmptyWhenAllMatch = 0,
	}
}
