using System.Collections.Generic;
using System.Xml.Linq;
using Lanvemex.Vision.Data;

namespace Lanvemex.Vision.XmlData
{
    /// <summary>
    /// The base of the yarn carrier track and yarn data table items (<see cref="TYcTrack"/>,
    /// <see cref="TYdi"/>): the tree's table item base (<see cref="ItemDataBase"/>) with the change
    /// mask of their columns. Declared nowhere in the tree: written with the members the items
    /// call, the base data saved and loaded by the item base.
    /// </summary>
    internal abstract class CommonTableBaseData : ItemDataBase
    {
        /// <summary>
        /// The columns set since the item was made, one bit each (<see cref="Column"/>).
        /// </summary>
        protected int changeMask;

        /// <summary>
        /// Gets or sets the constructions text of the item, which a table gives its default items.
        /// </summary>
        public string Constructions { get; set; }

        /// <summary>
        /// Gets the index of the item in its table: its main index.
        /// </summary>
        public int TableIndex
        {
            get { return MainIndex; }
        }

        /// <summary>
        /// Gets the yarn data entries of the item: one for each track the yarn is fed on.
        /// </summary>
        public List<TrackEntry> Entries { get; } = new List<TrackEntry>();

        /// <summary>
        /// Returns a copy of the item (the item base's clone).
        /// </summary>
        protected ItemDataBase Clone()
        {
            return (ItemDataBase)LanvemexClone();
        }

        /// <summary>
        /// Reads the item base's data from its child element.
        /// </summary>
        protected bool LoadBaseData(XElement node)
        {
            return base.Load(node);
        }

        /// <summary>
        /// A yarn data entry: the track it is fed on.
        /// </summary>
        public sealed class TrackEntry
        {
            public int TrackIndex { get; set; }
        }

        /// <summary>
        /// The columns of the items, by their bit in the change mask.
        /// </summary>
        protected enum Column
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
            Name,
            PositionLeft,
            PositionRight,
        }

        /// <summary>
        /// The table versions the items write: YC214, the one layout they know.
        /// </summary>
        protected enum TableVersion
        {
            YC214 = 1,
        }

        /// <summary>
        /// Sets a column's bit in a change mask.
        /// </summary>
        protected static class Helper
        {
            public static void ChangeFlag(ref int mask, int column)
            {
                mask |= 1 << column;
            }
        }
    }
}
