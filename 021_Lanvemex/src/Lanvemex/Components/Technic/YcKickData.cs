/*
 * Holds the extra data tied to a carrier kick: float range, original position and racking,
 * direction, the flags recording how the kick happened, the kicked row's key and the current
 * cycles. New instances start from fixed defaults, and CopyTo duplicates one instance into
 * another, which the copy constructor also uses.
 */
namespace Lanvemex.Components.Technic
{
    using Lanvemex.Components.Data;
    using Lanvemex.Components.Data.PatternData.State;

    /// <summary>
    /// Additional Data for Nic -> Yc Move
    /// </summary>
    public class YcKickData
    {
        /// <summary>
        /// Positions start at int.MinValue so a caller can tell an unset position from 0; direction
        /// defaults to left to right, every flag to false, the row key to Key32.Empty and
        /// currentCycles to null.
        /// </summary>
        public YcKickData()
        {
            this.floatFrom = int.MinValue;
            this.floatTo = int.MinValue;
            this.originalPosition = int.MinValue;
            this.rackingInOriginalRow = 0;
            this.leftToRight = true;
            this.movedBeforeKickUpdateDatabase = false;
            this.wasSwiveled = false;
            this.kickedByPresserFoot = false;
            this.kickedByCollision = false;
            this.rowUidKicked = Key32.Empty;
        }

        /// <summary>
        /// Delegates to other.CopyTo, so other must not be null; the new instance receives every
        /// field of other.
        /// </summary>
        public YcKickData(YcKickData other)
        {
            other.CopyTo(this);
        }

        public void CopyTo(YcKickData dst)
        {
            dst.floatFrom = this.floatFrom;
            dst.floatTo = this.floatTo;
            dst.originalPosition = this.originalPosition;
            dst.rackingInOriginalRow = this.rackingInOriginalRow;
            dst.leftToRight = this.leftToRight;
            dst.movedBeforeKickUpdateDatabase = this.movedBeforeKickUpdateDatabase;
            dst.wasSwiveled = this.wasSwiveled;
            dst.kickedByPresserFoot = this.kickedByPresserFoot;
            dst.kickedByCollision = this.kickedByCollision;
            dst.rowUidKicked = this.rowUidKicked;
            // currentCycles is copied as a reference, so both instances then share the same cycles
            // object.
            dst.currentCycles = this.currentCycles;
        }

        public int floatFrom;
        public int floatTo;
        public int originalPosition;
        public int rackingInOriginalRow;
        public bool leftToRight;
        public bool movedBeforeKickUpdateDatabase;
        public bool wasSwiveled;
        public bool kickedByPresserFoot;
        public bool kickedByCollision;
        public Key32 rowUidKicked;
        public IControlDataCycles currentCycles;
    }
}
