using System;
using Lanvemex.Components.Data.PatternData.State;

namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// Read-only yarn carrier track item; edit through GetWriteable.
    /// </summary>
    public partial interface ITableItemYcTrack : 
        ITableItemBase,
        IDataContract,
        ILanvemexCloneable<ITableItemBase>,
        IComparable
    {
        /// <summary>
        /// Track number of this entry.
        /// </summary>
        byte Track { get; }
        /// <summary>
        /// Track to use in its place for the right side in tandem use.
        /// </summary>
        byte ChangedTrackForTandemRight { get; }
        /// <summary>
        /// Kind of track entry.
        /// </summary>
        YcTrackEntryType YcTrackEntryType { get; }
        /// <summary>
        /// Returns the editable form of this track item.
        /// </summary>
        ITableItemYcTrackRw GetWriteable();
        /// <summary>
        /// Null when the track has no split position in that SEN area.
        /// </summary>
        byte? TrackSplitPositionSen2 { get; }
        byte? TrackSplitPositionSen3 { get; }
        byte? TrackSplitPositionSen4 { get; }
        /// <summary>
        /// Nullable per side: null leaves the lock unset, as distinct from an explicit false.
        /// </summary>
        Boolean? LeftSideForAllocationLocked { get; }
        Boolean? RightSideForAllocationLocked { get; }

        /// <summary>
        /// The kind of the track: a wide track runs over a left and a right track, whose keys it holds.
        /// </summary>
        ItemYcTrackAttribute Attributes { get; }
        Key16 KeyOfLeftTrack { get; }
        Key16 KeyOfRightTrack { get; }

        /// <summary>
        /// The carrier layer the track moves; layer 3 tracks give the stepper basepositions.
        /// </summary>
        byte MoveLayer { get; }
    }

    /// <summary>
    /// The kind of a yarn carrier track entry.
    /// </summary>
    public enum ItemYcTrackAttribute
    {
        None,
        Wide,
    }

    /// <summary>
    /// Writable form of the track item.
    /// </summary>
    public partial interface ITableItemYcTrackRw : 
        ITableItemBaseRw,
        IDataContract,
        ILanvemexCloneable<ITableItemBaseRw>
    {
        /// <summary>
        /// Track number of this entry.
        /// </summary>
        byte Track { get; set; }
        byte ChangedTrackForTandemRight { get; set; }
        YcTrackEntryType YcTrackEntryType { get; set; }
        /// <summary>
        /// Null when the track has no split position in that SEN area.
        /// </summary>
        byte? TrackSplitPositionSen2 { get; set; }
        byte? TrackSplitPositionSen3 { get; set; }
        byte? TrackSplitPositionSen4 { get; set; }
        /// <summary>
        /// Null leaves the allocation lock unset for that side.
        /// </summary>
        Boolean? LeftSideForAllocationLocked { get; set; }
        Boolean? RightSideForAllocationLocked { get; set; }

        byte MoveLayer { get; set; }
        /// <summary>
        /// Baseposition setting of the backward stepper (left), the forward stepper (right) and the
        /// tail; null = not set.
        /// </summary>
        byte? BackStepperBasepositionLeft { get; set; }
        byte? BackStepperBasepositionRight { get; set; }
        byte? InsertSetBasepositionForSubMainTail { get; set; }
        /// <summary>
        /// The carrier layer's own baseposition setting, against which the three above are told apart.
        /// </summary>
        byte YcLayer { get; set; }
    }
} // ns
