/*
 * Reads the needle bed description of one machine model from the database and exposes it as
 * read-only values. The database constructor requires exactly one needleBedConfig row. It copies
 * each column into a NeedleBedData instance that every property reads from. Nothing is written to
 * or read from XML, so these values come only from the database.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Machine;


namespace A
{
    internal sealed class McNeedleBed : IMcAttribNeedleBed
    {
        /// <summary>
        /// All values keep their defaults: zero for counts, widths and rack limits, and false for
        /// the flags.
        /// </summary>
        public McNeedleBed()
        {
        }

        /// <summary>
        /// Holds the row's values and is filled only by the database constructor.
        /// </summary>
        internal sealed class NeedleBedData
        {
            public int Count;

            public double Width;

            public bool IsAdditionalBedDivisible;

            public bool IsHoldingDownSinkerAvailable;

            public bool IsHoldingDownSinkerToControl;

            public int PscType;

            public double MaxRackFront;

            public double MaxRackRear;

            public double MaxRackAdditionalBedFront;

            public double MaxRackAdditionalBedRear;

            public int SysMiddleRackingType;

            public double SysMiddleRackingMinDistance;

            public bool HasRRTransferRacking;
        }

        private readonly NeedleBedData data = new NeedleBedData();
        /// <summary>
        /// Zero rows and more than one row both throw ArgumentException before any value is read.
        /// </summary>
        public McNeedleBed(MachineDataBase mDB, int ID)
        {
            string query = $"SELECT * FROM needleBedConfig WHERE machineModelID = {ID}";
            IEnumerable<DatabaseRecord> machineNeedleBedConfiguration = mDB.Execute(query);

            if (!machineNeedleBedConfiguration.Any())
            {
                throw new ArgumentException($"machine memory configuration with ID {ID} is not available");
            }

            if (machineNeedleBedConfiguration.Count() > 1)
            {
                throw new ArgumentException($"machine memory configuration with ID {ID} has more that one entries");
            }
            // Exactly one row is guaranteed at this point, so First() cannot throw here.
            DatabaseRecord records = machineNeedleBedConfiguration.First();
            data.Count = records.GetInt("count");
            data.Width = records.GetDouble("width");
            data.IsAdditionalBedDivisible = records.GetBool("isAdditionalBedDivisible");
            data.IsHoldingDownSinkerAvailable = records.GetBool("isHoldingDownSinkerAvailable");
            data.IsHoldingDownSinkerToControl = records.GetBool("isHoldingDownSinkerToControl");
            data.PscType = records.GetInt("pscType");
            data.MaxRackFront = records.GetDouble("maxRackFront");
            data.MaxRackRear = records.GetDouble("maxRackRear");
            data.MaxRackAdditionalBedFront = records.GetDouble("maxRackAdditionalBedFront");
            data.MaxRackAdditionalBedRear = records.GetDouble("maxRackAdditionalBedRear");
            data.SysMiddleRackingType = records.GetInt("sysMiddleRackingType");
            data.SysMiddleRackingMinDistance = records.GetDouble("sysMiddleRackingMinDistance");
            data.HasRRTransferRacking = records.GetBool("hasRRTransferRacking");
        }

        public int Count => data.Count;

        public double Width => data.Width;

        public bool IsAdditionalBedDivisible => data.IsAdditionalBedDivisible;

        public bool IsHoldingDownSinkerAvailable => data.IsHoldingDownSinkerAvailable;

        public bool IsHoldingDownSinkerToControl => data.IsHoldingDownSinkerToControl;

        public int PscType => data.PscType;

        public double MaxRackFront => data.MaxRackFront;

        public double MaxRackRear => data.MaxRackRear;

        public double MaxRackAdditionalBedFront => data.MaxRackAdditionalBedFront;

        public double MaxRackAdditionalBedRear => data.MaxRackAdditionalBedRear;

        public int SysMiddleRackingType => data.SysMiddleRackingType;

        public double SysMiddleRackingMinDistance => data.SysMiddleRackingMinDistance;

        public bool HasRRTransferRacking => data.HasRRTransferRacking;

        /// <summary>
        /// The data field is readonly and set at declaration, so this is true for every instance,
        /// including one made with the parameterless constructor.
        /// </summary>
        public bool HasData => data != null;

        /// <summary>
        /// Reports success without reading the node, so loading a file never changes the needle bed
        /// values.
        /// </summary>
        public bool Load(XElement node)
        {
            return true;
        }

        /// <summary>
        /// Writes nothing into targetNode and returns null for every schema.
        /// </summary>
        public XElement Save(IStorageSchema schema, XElement targetNode)
        {
            return null;
        }
    }

}
