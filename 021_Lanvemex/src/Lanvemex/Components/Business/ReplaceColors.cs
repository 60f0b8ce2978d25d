using System;
using System.Collections.Generic;
using System.Linq;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Business
{
    /// <summary>
    /// Replaces colour keys in the needles of the assigned state, in one undo step
    /// (<see cref="TransactionId.StateData_ReplaceColor"/>, joined when one is open). A yarn
    /// carrier's key is its colour key (the carrier table's rows are used where their colour is
    /// knitted), so a moved carrier takes its colour along in the front and rear colours and the
    /// yarn carrier colours of the needles.
    /// </summary>
    internal sealed class ReplaceColors : IReplaceColors
    {
        private static readonly NeedleDataKind[] CarrierColorKinds = { NeedleDataKind.ColorIndexesFront, NeedleDataKind.ColorIndexesRear, NeedleDataKind.YarnCarrierColor };

        private static readonly NeedleDataKind[] ColorKinds = { NeedleDataKind.ColorIndexesFront, NeedleDataKind.ColorIndexesRear };

        public IStateDataBase State { get; set; }

        /// <summary>
        /// With combine the source colour becomes the target everywhere (the two carriers knit as
        /// one); else the two colours change places (the carrier moved onto the target's slot, whose
        /// carrier goes to the source's; a free target slot holds no needle, so only the source
        /// moves).
        /// </summary>
        public void ReplaceColorOfMovedYc(Key16 sourceYarnCarrierColor, Key16 targetYarnCarrierColor, bool combine = false)
        {
            ushort source = sourceYarnCarrierColor.Key;
            ushort target = targetYarnCarrierColor.Key;
            Replace(State.Rows, CarrierColorKinds, key => key == source ? target : (!combine && key == target ? source : key));
        }

        /// <summary>
        /// Each colour whose main number the map holds takes the mapped main number and keeps its
        /// sub number; with a region id only the rows of that region change.
        /// </summary>
        public void ReplaceColor(Dictionary<byte, byte> dcMainNumbers, Guid regionId = new Guid())
        {
            IEnumerable<IRowData> rows = State.Rows;
            if (regionId != Guid.Empty)
            {
                IRegionDataBase region = State.Regions.FirstOrDefault(r => r.Id == regionId);
                rows = region != null ? State.GetRowsOfRegion(region) : Enumerable.Empty<IRowData>();
            }
            Replace(rows, ColorKinds, key =>
            {
                Key16 color = new Key16(key);
                byte main;
                return color.GetTableMainNumber() <= byte.MaxValue && dcMainNumbers.TryGetValue((byte)color.GetTableMainNumber(), out main)
                    ? color.SetTableMainNumber(main).Key
                    : key;
            });
        }

        /// <summary>Writes back each needle data of the kinds in which a key changed.</summary>
        private static void Replace(IEnumerable<IRowData> rows, NeedleDataKind[] kinds, Func<ushort, ushort> replace)
        {
            using (new TransactionUnit(TransactionId.StateData_ReplaceColor))
            {
                foreach (IRowData row in rows.ToList())
                {
                    foreach (NeedleDataKind kind in kinds)
                    {
                        INeedleDataBase<Key16> keys = (INeedleDataBase<Key16>)row.GetOrDefault(kind);
                        INeedleDataBaseRw<Key16> writeable = null;
                        for (int needle = 0; needle < keys.Length; needle++)
                        {
                            ushort key = keys.GetAtIndex(needle).Key;
                            ushort newKey = replace(key);
                            if (newKey != key)
                            {
                                writeable = writeable ?? (INeedleDataBaseRw<Key16>)keys.GetWriteable();
                                writeable[needle] = new Key16(newKey);
                            }
                        }
                        if (writeable != null)
                        {
                            row.Set(kind, writeable);
                        }
                    }
                }
            }
        }
    }
}
