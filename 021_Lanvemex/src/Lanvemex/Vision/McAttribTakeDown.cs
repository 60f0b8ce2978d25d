/*
 * Reads the take-down attributes of a machine from the database row matching an id and exposes
 * them as read-only properties, with InUse as the only value a caller can set. The database
 * constructor copies each column into the private Data container; the parameterless one leaves all
 * values at their defaults. Load and Save are empty, so neither the database values nor InUse are
 * read from or written to files.
 */
using System;
using Lanvemex.Components.Data.PatternData;
using System.Xml.Linq;
using System.Linq;
using static Lanvemex.Components.Data.PatternData.FileReport;
using Lanvemex.Components.Data.PatternData.Machine;

namespace Lanvemex.Vision
{
    sealed class McAttribTakeDown : IMcAttribTakeDown, IDataContract
    {
        #region  Data
        private readonly Data dataMembers = new Data();
        #endregion

        #region Constructors

        public McAttribTakeDown()
        { }

        public McAttribTakeDown(MachineDataBase machineData, int idCode)
        {
            // The numeric id is appended to the filter text as its decimal string.
            string recordQuery = "MACH_BAS_Attribut_Abzug WHERE Ident_Attribut_Abzug = " + idCode.ToString();
            var recordQueryOut = machineData.QuerySingleTable(recordQuery);

            // Only an empty result throws; when several rows match, the first one the query
            // returns is used.
            if (!recordQueryOut.Any())
            {
                throw new ArgumentException("IdCode for TakeDown-attrib unknown. \nIdCode: " + idCode.ToString());
            }

            DatabaseRecord dataBaseRecord = recordQueryOut.First();

            dataMembers.Check = dataBaseRecord.GetValue<bool>("Pruefung");
            dataMembers.RollerTypeId = dataBaseRecord.GetValue<int>("Walze");
            dataMembers.PressureOption = dataBaseRecord.GetValue<bool>("Druck");
            dataMembers.Sensors = dataBaseRecord.GetValue<int>("Sensoren");
            dataMembers.WmfIndizes = dataBaseRecord.GetValue<int>("WMF_Indizes");
            dataMembers.ValueMin = dataBaseRecord.GetValue<double>("FehlergroesseMin");
            dataMembers.ValueMax = dataBaseRecord.GetValue<double>("FehlergroesseMax");
            dataMembers.NeedleBedMin = dataBaseRecord.GetValue<double>("Nadelbettgroesse_Min");
            dataMembers.NeedleBedMax = dataBaseRecord.GetValue<double>("Nadelbettgroesse_Max");
        }
      
        #endregion

        #region Public Properties
        public bool Check
        {
            get { return dataMembers.Check; }
        }

        public int RollerTypeId
        {
            get { return dataMembers.RollerTypeId; }
        }

        public bool PressureOption
        {
            get { return dataMembers.PressureOption; }
        }

        public int Sensors
        {
            get { return dataMembers.Sensors; }
        }

        public int WmfIndizes
        {
            get { return dataMembers.WmfIndizes; }
        }

        public double ValueMin
        {
            get { return dataMembers.ValueMin; }
        }

        public double ValueMax
        {
            get { return dataMembers.ValueMax; }
        }

        public double NeedleBedMin
        {
            get { return dataMembers.NeedleBedMin; }
        }

        public double NeedleBedMax
        {
            get { return dataMembers.NeedleBedMax; }
        }

        /// <summary>
        /// Not filled by the constructor and not saved; it starts false and holds only what callers
        /// set during the object's lifetime.
        /// </summary>
        public bool InUse { get; set; }

        #endregion


        #region IDataContract Member
        /// <summary>
        /// Returns true without reading the node, as there is nothing to restore.
        /// </summary>
        public bool Load(XElement node) // load - nothing to load
        {
            return true;
        }

        /// <summary>
        /// Returns null without touching the target node, so no element is written for this object.
        /// </summary>
        public XElement Save(IStorageSchema schema, XElement targetNode)
        {

            return null;
        }
        #endregion

        #region Data container
        internal sealed class Data
        {
            /// <summary>
            /// Filled only by the database constructor; the outer class exposes them through
            /// getters alone.
            /// </summary>
            public bool Check;
            public int RollerTypeId;
            public bool PressureOption;
            public int Sensors;
            public int WmfIndizes;
            public double ValueMin;
            public double ValueMax;
            public double NeedleBedMin;
            public double NeedleBedMax;
        }
        #endregion
    }
}
