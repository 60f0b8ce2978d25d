/*
 * Reads the servo settings of one machine model from the database and exposes them as read-only
 * values. The database constructor requires exactly one servoConfig row. It copies the ramp,
 * speed, type and end-switch columns into a ServoData instance behind the properties. Load and
 * Save leave XML untouched, so the values come only from the database.
 */
using System;
using System.Linq;
using System.Xml.Linq;

using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Machine;


namespace A
{
    internal sealed class McServo : IMcAttribServo
    {
        internal sealed class ServoData
        {
            public double RampLengthStart;

            public double RampLengthStopp;

            public double VRef;

            public double VFactor;

            public double DistanceRotationFactor;

            public int RampType;

            public int Type;

            public int FastTurningBack;

            public int SWEndSwitchLeft;

            public int SWEndSwitchRight;
        }


        private readonly ServoData data = new ServoData();

        /// <summary>
        /// Leaves every value at zero.
        /// </summary>
        public McServo()
        {
        }
        /// <summary>
        /// No row, or more than one row, throws ArgumentException; otherwise the single row is
        /// copied field by field.
        /// </summary>
        public McServo(MachineDataBase mDB, int ID)
        {
            string query = $"SELECT * FROM servoConfig WHERE machineModelID = {ID}";
            var machineServoConfiguration = mDB.Execute(query);

            if (!machineServoConfiguration.Any())
            {
                throw new ArgumentException($"machine memory configuration with ID {ID} is not available");
            }

            if (machineServoConfiguration.Count() > 1)
            {
                throw new ArgumentException($"machine memory configuration with ID {ID} has more that one entries");
            }
            var records = machineServoConfiguration.First();
            data.RampLengthStart = records.GetDouble("RampLengthStart");
            data.RampLengthStopp = records.GetDouble("RampLengthStopp");
            data.VRef = records.GetDouble("VRef");
            data.VFactor = records.GetDouble("VFactor");
            data.DistanceRotationFactor = records.GetDouble("DistanceRotationFactor");
            data.RampType = records.GetInt("rampType");
            data.Type = records.GetInt("type");
            data.FastTurningBack = records.GetInt("fastTurningBack");
            data.SWEndSwitchLeft = records.GetInt("sWEndSwitchLeft");
            data.SWEndSwitchRight = records.GetInt("sWEndSwitchRight");
        }

        public double RampLengthStart => data.RampLengthStart;

        public double RampLengthStopp => data.RampLengthStopp;

        public double VRef => data.VRef;

        public double VFactor => data.VFactor;

        public double DistanceRotationFactor => data.DistanceRotationFactor;

        public int RampType => data.RampType;

        public int Type => data.Type;

        public int FastTurningBack => data.FastTurningBack;

        public int SWEndSwitchLeft => data.SWEndSwitchLeft;

        public int SWEndSwitchRight => data.SWEndSwitchRight;

        /// <summary>
        /// Reports success without reading the node, so no servo value changes on load.
        /// </summary>
        public bool Load(XElement node)
        {
            return true;
        }

        /// <summary>
        /// Writes nothing and returns null for every schema.
        /// </summary>
        public XElement Save(IStorageSchema schema, XElement targetNode)
        {
            return null;
        }
    }

}
