/*
 * Holds the carrier's stepper settings: a track number and a base position for each of the
 * backward, forward and tail steppers. It also holds machine coordinates, a do-not-move flag and
 * one mask for each YcType, and it supplies the resets and the copy step for these values.
 * ResetStepperData clears only the six stepper values. MachineCoordinates, DoNotMove and the masks
 * survive it. ResetTrackData clears the RailInSEN2 to RailInSEN4 members the class keeps
 * elsewhere. CopyStepperDataTo is private, so it runs only from inside the class.
 */
using System.Collections.Generic;
using Lanvemex.Components.Data.PatternData.Machine;

namespace Lanvemex.Components.Data.PatternData.Tables.YcTable.Internal
{
    /// <summary>
    /// The carrier's stepper, slot and hold data that the yarn carrier dependencies set and read.
    /// Each property keeps the value set; CopyTo copies them with the other members.
    /// </summary>
    internal sealed partial class YcTableItem
    {
        /// <summary>
        /// Holds one mask per carrier type. The field is readonly, so each item keeps the same
        /// dictionary for its whole life, and nothing in this file removes an entry from it.
        /// </summary>
        private readonly Dictionary<YcType, int> _additionalYgYarnCarriersMasks = new Dictionary<YcType, int>();

        public byte BackwardStepperYgTrackNo { get; set; }

        public ITableItemYcEnums.Baseposition BackwardStepperBaseposition { get; set; }

        public byte ForwardStepperYgTrackNo { get; set; }

        public ITableItemYcEnums.Baseposition ForwardStepperBaseposition { get; set; }

        public byte TailStepperYgTrackNo { get; set; }

        public ITableItemYcEnums.Baseposition TailStepperBaseposition { get; set; }

        public Key16 MachineCoordinates { get; set; }

        public bool DoNotMove { get; set; }

        public void SetAdditionalYgYarnCarriersMask(YcType ycType, int mask)
        {
            // This uses indexer assignment, so a second call with the same YcType replaces the
            // earlier mask instead of throwing as Dictionary.Add would.
            this._additionalYgYarnCarriersMasks[ycType] = mask;
        }

        public void ResetStepperData()
        {
            this.BackwardStepperYgTrackNo = 0;
            // Assigning 0 to an enum property stores the enum value 0, whether or not the enum
            // names a member with that value.
            this.BackwardStepperBaseposition = 0;
            this.ForwardStepperYgTrackNo = 0;
            this.ForwardStepperBaseposition = 0;
            this.TailStepperYgTrackNo = 0;
            this.TailStepperBaseposition = 0;
        }

        public void ResetTrackData()
        {
            this.RailInSEN2 = 0;
            this.RailInSEN3 = 0;
            this.RailInSEN4 = 0;
        }

        private void CopyStepperDataTo(YcTableItem copy)
        {
            copy.BackwardStepperYgTrackNo = this.BackwardStepperYgTrackNo;
            copy.BackwardStepperBaseposition = this.BackwardStepperBaseposition;
            copy.ForwardStepperYgTrackNo = this.ForwardStepperYgTrackNo;
            copy.ForwardStepperBaseposition = this.ForwardStepperBaseposition;
            copy.TailStepperYgTrackNo = this.TailStepperYgTrackNo;
            copy.TailStepperBaseposition = this.TailStepperBaseposition;
            copy.MachineCoordinates = this.MachineCoordinates;
            copy.DoNotMove = this.DoNotMove;
            // The masks are merged, not replaced. Keys the copy already has and this item lacks
            // stay in the copy, and shared keys take this item's mask. For example, a copy holding
            // {A: 1, B: 2} given {B: 5} ends as {A: 1, B: 5}.
            foreach (KeyValuePair<YcType, int> mask in this._additionalYgYarnCarriersMasks)
                copy._additionalYgYarnCarriersMasks[mask.Key] = mask.Value;
        }
    }
}
