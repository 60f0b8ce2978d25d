/*
 * Reads the system attributes of a machine from one row of the machine database and exposes them
 * as read-only properties. The constructor that takes the database runs the lookup, insists on
 * exactly one matching row and copies each column into the private Data container. The
 * parameterless constructor leaves every value at its default. The IDataContract members load and
 * save nothing, so these values come only from the database and are never written to a file.
 */
using System;
using Lanvemex.Components.Data.PatternData;
using System.Xml.Linq;
using System.Linq;
using Lanvemex.Components.Data.PatternData.Machine;

namespace Lanvemex.Vision
{
    #region McAttribSystem_Childs


    sealed class McAttribSystem: IMcAttribSystem, IDataContract
    {
        //******************************************************************************************
        // Data
        //******************************************************************************************

        private readonly Data dataMembers = new Data();
    

        //******************************************************************************************
        // Constructors
        //******************************************************************************************

        public McAttribSystem()
        {
        }

        /// <summary>
        /// Throws ArgumentException when the id matches no row or more than one, so a constructed
        /// object reflects exactly one record.
        /// </summary>
        public McAttribSystem(MachineDataBase machineData, int idCode)
        {
            // The id is an int, so the filter text is built by plain concatenation; with id 7 the
            // query ends in "= 7".
            string recordQuery = "MACH_BAS_Attribut_System WHERE Ident_Attribut_System = " + idCode.ToString();
            var recordQueryOut = machineData.QuerySingleTable(recordQuery);

            if (!recordQueryOut.Any())
            {
                throw new ArgumentException("IdCode for System-attrib unknown. \nIdCode: " + idCode.ToString());
            }

            if (recordQueryOut.Count() > 1)
            {
                throw new ArgumentException("More than one IdCode for System-attrib available. \nIdCode: " + idCode.ToString());
            }

            DatabaseRecord dataBaseRecord = recordQueryOut.First();

            dataMembers.SysCount = dataBaseRecord.GetValue<int>("Systemzahl");
            dataMembers.SysDistance = dataBaseRecord.GetValue<double>("Systemabstand");
            dataMembers.IsSecondStitchLength = dataBaseRecord.GetValue<bool>("Zweite_Maschenformlaengen");
            dataMembers.IsReclaiming = dataBaseRecord.GetValue<bool>("Aufnehmen");

            // The column is read as int, narrowed to byte, then cast to SinkerType; casting to an
            // enum does not check the value, so a number with no matching member is kept as it is.
            dataMembers.SinkerType = (SinkerType)(byte)dataBaseRecord.GetValue<int>("Versenkertyp");
            dataMembers.IsSinkerControllable = dataBaseRecord.GetValue<bool>("Versenker_abschaltbar");

            dataMembers.VMax = dataBaseRecord.GetValue<double>("VMaxTechnisch");
            dataMembers.VMaxS0 = dataBaseRecord.GetValue<double>("VMaxS0");
            dataMembers.VMaxIntarsia = dataBaseRecord.GetValue<double>("VMaxIntarsia");

            dataMembers.IsSplit = dataBaseRecord.GetValue<bool>("Teilbar");
            dataMembers.IsSplitDoubleJersey = dataBaseRecord.GetValue<bool>("Teilbar_Doppelripp");
        }


        //******************************************************************************************
        // Public
        //******************************************************************************************

        public int SysCount
        {
            // Getters only; they return the values copied from the database record, or 0, false
            // and the default enum value after the parameterless constructor.
            get { return dataMembers.SysCount; }
        }

        public double SysDistance
        {
            get { return dataMembers.SysDistance; }
        }

        public bool IsSecondStitchLength
        {
            get { return dataMembers.IsSecondStitchLength; }
        }

        public bool IsReclaiming
        {
            get { return dataMembers.IsReclaiming; }
        }

        public SinkerType SinkerType
        {
            get { return dataMembers.SinkerType; }
        }

        public bool IsSinkerControllable
        {
            get { return dataMembers.IsSinkerControllable; }
        }

        public double VMax
        {
            get { return dataMembers.VMax; }
        }

        public double VMaxS0
        {
            get { return dataMembers.VMaxS0; }
        }

        public double VMaxIntarsia
        {
            get { return dataMembers.VMaxIntarsia; }
        }

        public bool IsSplit
        {
            get { return dataMembers.IsSplit; }
        }

        public bool IsSplitDoubleJersey
        {
            get { return dataMembers.IsSplitDoubleJersey; }
        }

        /// <summary>
        /// Whether the systems sit on two cam plates; the system record holds no such column, so a
        /// machine read from it has one.
        /// </summary>
        public bool HasTwoCamPlates
        {
            get { return false; }
        }


        #region IDataContract Member
        /// <summary>
        /// Returns true without reading the node, since nothing about this object is stored in
        /// files.
        /// </summary>
        public bool Load(XElement node) // load
        {
            //nothing to load

            return true;
        }

        /// <summary>
        /// Returns null and leaves the target node untouched, so no element is written for this
        /// object.
        /// </summary>
        public XElement Save(IStorageSchema schema, XElement targetNode) //save
        {
            //Nothig to save

            return null;
        }
        #endregion

        //******************************************************************************************
        // Data container
        //******************************************************************************************

        internal sealed class Data
        {
            /// <summary>
            /// Plain fields filled once by the database constructor; the outer class offers only
            /// getters, so callers cannot change them after construction.
            /// </summary>
            public int SysCount;
            public double SysDistance;
            public bool IsSecondStitchLength;
            public bool IsReclaiming;
            public SinkerType SinkerType;
            public bool IsSinkerControllable;
            public double VMax;
            public double VMaxS0;
            public double VMaxIntarsia;
            public bool IsSplit;
            public bool IsSplitDoubleJersey;
        }
    }

    #endregion
}
