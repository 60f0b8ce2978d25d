using System.Collections.Generic;

using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Vision.XmlData
{
    /// <summary>
    /// The pieces of the track data items that ITrackData.cs calls and holds nowhere: the columns
    /// of their change masks and the writable interfaces that their tables' CreateItem and their
    /// GetWriteable hand them out as.
    /// </summary>
    internal sealed partial class TYcTrack : ITableItemYcTrackRw
    {
        /// <summary>The text its table gives a placeholder row; kept as set.</summary>
        public string Constructions { get; set; }

        /// <summary>The kind of the track and, for a wide one, the keys of its left and right tracks; kept as set.</summary>
        public ItemYcTrackAttribute Attributes { get; set; }

        public Key16 KeyOfLeftTrack { get; set; }

        public Key16 KeyOfRightTrack { get; set; }

        /// <summary>The carrier layer the track moves and the stepper basepositions it sets (null = not set); kept as set.</summary>
        public byte MoveLayer { get; set; }

        public byte? BackStepperBasepositionLeft { get; set; }

        public byte? BackStepperBasepositionRight { get; set; }

        public byte? InsertSetBasepositionForSubMainTail { get; set; }

        public byte YcLayer { get; set; }

        /// <summary>The columns of the item, as the change mask's flag indexes.</summary>
        private enum Column
        {
            Track,
            ChangedTrackForTandemRight,
            YcTrackEntryType,
            TrackSplitPositionSen2,
            TrackSplitPositionSen3,
            TrackSplitPositionSen4,
            ChangedTrackSen1Left,
            ChangedTrackSen1Right,
            ChangedTrackSen2Left,
            ChangedTrackSen2Right,
            ChangedTrackSen3Left,
            ChangedTrackSen3Right,
            ChangedTrackSen4Left,
            ChangedTrackSen4Right,
            LeftSideForAllocationLocked,
            RightSideForAllocationLocked,
        }
    }

    internal sealed partial class TYdi : ITableItemYdiRw
    {
        /// <summary>The YD entries of the index; an index with none is no YD.</summary>
        public List<Entry> Entries { get; } = new List<Entry>();

        /// <summary>The feeding data of a yarn carrier, kept as set (an M1 .spf import fills them).</summary>
        public Key16 YarnCarrierKey { get; set; }

        public Key16 YarnKey { get; set; }

        public ushort? CamLadingStitchPacage { get; set; }

        public ushort? CarStitchPackageOne { get; set; }

        public ushort? CarStitchPackageTwo { get; set; }

        public ushort? FeedYarnPackage { get; set; }

        public ushort? WarmWaterTemperaturePackage { get; set; }

        /// <summary>A YD entry: the track it runs on.</summary>
        public sealed class Entry
        {
            public int TrackIndex { get; set; }
        }

        /// <summary>The columns of the item, as the change mask's flag indexes.</summary>
        private enum Column
        {
            Name,
            PositionLeft,
            PositionRight,
        }
    }
}
