/*
 * Holds a machine's tandem settings: fixed limits read from the database and four user-chosen
 * values that can be changed, undone and saved. The database constructor fills Data with the fixed
 * limits, copies them into ValueContainer as starting choices and builds the list of possible
 * couplings. Each public setter checks availability, hands old and new value to the transaction
 * manager, fires DataChanged and then marks the object modified. Process replays recorded changes
 * through the same setters, taking the old value on undo and the new one otherwise. Save writes
 * the choices only once modified, and Load feeds them back through the setters.
 */
using System;
using System.ComponentModel;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Linq;
using static Lanvemex.Components.Data.PatternData.FileReport;
using Lanvemex.Components.Data.PatternData.Machine;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Vision
{
    sealed class McAttribTandem : IMcAttribTandem, IDataContract, IDataContractRef
    {
        #region  Events
        /// <summary>
        /// Subscriptions are handed to weakEvent, which each setter and ModifiedOfStorageMemberRef
        /// fires with the enum value of the changed property.
        /// </summary>
        public event EventHandler<EventArgs<TandemProperties>> DataChanged
        {
            add
            {
                this.weakEvent.Add(value);
            }
            remove
            {
                this.weakEvent.Remove(value);
            }
        }
        #endregion

        //******************************************************************************************
        // Data
        //******************************************************************************************
        #region Data
        private readonly Data dataMembers = new Data();
        /// <summary>
        /// The user-chosen values that are saved and undone; Data holds what the database allows.
        /// </summary>
        private readonly ValueContainer dataRefsMemberValues = new ValueContainer();
        private readonly WeakEvent weakEvent = new WeakEvent();
        /// <summary>
        /// Supplies the gauge used by NeedleCount. It stays null after the parameterless
        /// constructor, but there isAvailable stays false, so IsEnabled is false and NeedleCount
        /// returns 0 without reading it.
        /// </summary>
        private readonly QueryData machQuery;
        /// <summary>
        /// Changed only through ModifiedOfStorageMemberRef. Save writes attributes only while it is
        /// true, and the setters use it to decide whether an unchanged value still counts as a
        /// change.
        /// </summary>
        private bool dataMembersModified;
        #endregion

       

        //******************************************************************************************
        // Constructors
        //******************************************************************************************

        public McAttribTandem()
        {
        }

        public McAttribTandem(MachineDataBase machineData, int idCode, QueryData queryData)
        {
            machQuery = queryData;

            // The table is filtered by the numeric id; zero rows throw, and with several rows the
            // first is used.
            string recordQuery = "MACH_BAS_Attribut_Tandem WHERE Ident_Attribut_Tandem = " + idCode.ToString();
            var recordQueryOut = machineData.QuerySingleTable(recordQuery);
            if (!recordQueryOut.Any())
            {
                throw new ArgumentException("IdCode for Tandem-attrib unknown. \nIdCode: " + idCode.ToString());
            }

            DatabaseRecord dataBaseRecord = recordQueryOut.First();

            dataMembers.isAvailable = dataBaseRecord.GetValue<bool>("Aktiv");
            dataMembers.isAsynchronPossible = dataBaseRecord.GetValue<bool>("Turbo_Moeglich");
            dataMembers.sysDistance = dataBaseRecord.GetValue<double>("Mindestsystemabstand");
          
            // The values just read become the initial user choices below, so a fresh object starts
            // enabled exactly when isAvailable was read as true.
            dataMembers.asynchronCouplingWidth = dataBaseRecord.GetValue<int>("ZS_Turbo");

            dataRefsMemberValues.isEnabled = dataMembers.isAvailable;
            dataRefsMemberValues.isAsynchron = dataMembers.isAsynchronPossible;
            dataRefsMemberValues.asynchronCouplingWidth = dataMembers.asynchronCouplingWidth;

            // Each row of this table is one allowed coupling, added in query order. The first row
            // sets the initial coupling width: rows with ZS 12.0 and 16.0 start CouplingWidth at
            // 12. With no rows the width stays 0 and NeedleBedWidth finds no match.
            string tandemQuery = "MACH_BAS_Attribut_Tandem_ZS WHERE Ident_Attribut_Tandem = " + idCode.ToString();
            var tandemQueryOut = machineData.QuerySingleTable(tandemQuery);
            foreach (DatabaseRecord dr in tandemQueryOut)
            {
                McAttribTandemItem tandem = new McAttribTandemItem {
                                                                   CouplingId = dr.GetValue<int>("Ident_Attribut_Tandem_ZS"),
                                                                   CouplingWidth = (int)dr.GetValue<double>("ZS"),
                                                                   NeedleBedArea = dr.GetValue<double>("Nadelbettflaeche"),
                                                               };
            
                dataMembers.tandemList.Add(tandem);
                 if (dataMembers.tandemList.Count == 1)
                    dataRefsMemberValues.couplingWidth  = tandem.CouplingWidth;
            }

        }

        //******************************************************************************************
        // Public
        //******************************************************************************************

        public bool IsAvailable
        {
            get { return dataMembers.isAvailable; }
        }

        /// <summary>
        /// Returns false whenever the database marks the tandem unavailable, whatever choice is
        /// stored.
        /// </summary>
        public bool IsEnabled
        {
            get
            {
                if (dataMembers.isAvailable)
                    return dataRefsMemberValues.isEnabled;
                else
                    return false;
            }
            set
            {
                if (!dataMembers.isAvailable)
                    return;

                // Before the first modification an equal value is not skipped. It is still
                // recorded and fired, and it marks the object modified, so loading a file value
                // identical to the database value still makes Save write it again.
                if (dataMembersModified && dataRefsMemberValues.isEnabled == value)
                    return;

                // The old value is read before the field changes so the undo record holds both
                // sides. The event also fires before the assignment, so a handler reading
                // IsEnabled still sees the old value.
                AddDataTaskElement(dataRefsMemberValues.isEnabled, value, TandemProperties.IsEnabled);

                this.weakEvent.FireEvent(this, new EventArgs<TandemProperties>(TandemProperties.IsEnabled));
                dataRefsMemberValues.isEnabled = value;
                ModifiedOfStorageMemberRef = true;
            }
        }

        public bool IsAsynchron
        {
            // Unlike IsEnabled, the getter does not check availability and returns the stored
            // choice as it is.
            get { return dataRefsMemberValues.isAsynchron; }
            set
            {
                if (!dataMembers.isAvailable)
                    return;

                if (dataMembersModified && dataRefsMemberValues.isAsynchron == value)
                    return;

                AddDataTaskElement(dataRefsMemberValues.isAsynchron, value, TandemProperties.IsAsynchron);

                this.weakEvent.FireEvent(this, new EventArgs<TandemProperties>(TandemProperties.IsAsynchron));
                dataRefsMemberValues.isAsynchron = value;
                ModifiedOfStorageMemberRef = true;
            }
        }

        public double SysDistance
        {
            get { return dataMembers.sysDistance; }
        }

        public int CouplingWidth
        {
            get { return dataRefsMemberValues.couplingWidth; }
            set
            {
                if (!dataMembers.isAvailable)
                    return;

                if (dataMembersModified && dataRefsMemberValues.couplingWidth == value)
                    return;

                AddDataTaskElement(dataRefsMemberValues.couplingWidth, value, TandemProperties.CouplingWidth);

                this.weakEvent.FireEvent(this, new EventArgs<TandemProperties>(TandemProperties.CouplingWidth));
                dataRefsMemberValues.couplingWidth = value;
                ModifiedOfStorageMemberRef = true;
            }
        }

        public int AsynchronCouplingWidth
        {
            get { return dataRefsMemberValues.asynchronCouplingWidth; }
            set
            {
                // Also refuses values when the record says asynchronous mode is not possible,
                // while IsAsynchron itself accepts changes on any available tandem.
                if (!dataMembers.isAvailable || !dataMembers.isAsynchronPossible)
                    return;

                if (dataMembersModified && dataRefsMemberValues.asynchronCouplingWidth == value)
                    return;

                AddDataTaskElement(dataRefsMemberValues.asynchronCouplingWidth, value, TandemProperties.AsynchronCouplingWidth);

                this.weakEvent.FireEvent(this, new EventArgs<TandemProperties>(TandemProperties.AsynchronCouplingWidth));
                dataRefsMemberValues.asynchronCouplingWidth = value;
                ModifiedOfStorageMemberRef = true;
            }
        }

        /// <summary>
        /// A change to this flag is itself recorded and fired as HasClientData, so an undo record
        /// can restore the flag's earlier state; setting the current value does nothing.
        /// </summary>
        private bool ModifiedOfStorageMemberRef
        {
            set
            {
                if (this.dataMembersModified == value)
                    return;

                AddDataTaskElement(this.dataMembersModified, value, TandemProperties.HasClientData);

                this.weakEvent.FireEvent(this, new EventArgs<TandemProperties>(TandemProperties.HasClientData));

                this.dataMembersModified = value;
            }
            get { return dataMembersModified; }
        }

        /// <summary>
        /// Exposes the internal list as an enumerable of the interface type; entries come in
        /// database query order.
        /// </summary>
        public IEnumerable<IMcAttribTandemItem> PossibleTandemList
        {
            get { return dataMembers.tandemList; }
        }

        /// <summary>
        /// Returns the needle bed area of the first list entry whose width equals the chosen
        /// coupling width, or 0.0 when disabled or nothing matches. With widths 12 and 16 and a
        /// choice of 16, the second entry's area is returned.
        /// </summary>
        public double NeedleBedWidth 
        {
            get
            {
                if (IsEnabled)
                {
                    foreach(var tandem in dataMembers.tandemList)
                        if (tandem.CouplingWidth == dataRefsMemberValues.couplingWidth)
                            return tandem.NeedleBedArea;
                }

                return 0.0;
            }
        }

        public int NeedleCount 
        {
            get
            {
                if (IsEnabled)
                {
                    // With a gauge of 5.0 and a bed width of 100.0 the product is 500; minus 1
                    // plus 0.1 gives 499.1, truncated to 499. The extra 0.1 lifts a product that
                    // lands just below a whole number over it before truncation, so 499.9999 gives
                    // 499 rather than 498.
                    double gsqm = this.machQuery.GaugePer10cm;
                    double ttlMm = (double)this.NeedleBedWidth;
                    // A gauge or width of zero or below returns 0 rather than a negative count.
                    if (gsqm > 0.0 && ttlMm > 0.0)
                    {
                        return (int)(gsqm * ttlMm - 1.0 + 0.1);
                    }
                }
                
                return 0;

            }
        }

        //******************************************************************************************
        // Public
        //******************************************************************************************

        public void Process(IDataTaskRef dataTaskRef, ProcessType processType)
        {
             // Records for other property types are ignored. For tandem properties an undo applies
             // the old value and any other process type the new one, through the public setters so
             // their guards and events run again.
             if (dataTaskRef.Property is TandemProperties tandemProperties)
            {
                switch (tandemProperties)
                {
                    case TandemProperties.HasClientData:
                        ModifiedOfStorageMemberRef = processType == ProcessType.Undo ?
                                                ((IDataTaskRef<bool>)dataTaskRef).OldValue : ((IDataTaskRef<bool>)dataTaskRef).NewValue;
                        break;
                    case TandemProperties.IsEnabled:
                        IsEnabled = processType == ProcessType.Undo ?
                                    ((IDataTaskRef<bool>)dataTaskRef).OldValue : ((IDataTaskRef<bool>)dataTaskRef).NewValue;
                        break;
                    case TandemProperties.IsAsynchron:
                        IsAsynchron = processType == ProcessType.Undo ?
                                    ((IDataTaskRef<bool>)dataTaskRef).OldValue : ((IDataTaskRef<bool>)dataTaskRef).NewValue; 
                        break;
                    case TandemProperties.CouplingWidth:
                        CouplingWidth = processType == ProcessType.Undo ?
                                ((IDataTaskRef<int>)dataTaskRef).OldValue : ((IDataTaskRef<int>)dataTaskRef).NewValue;
                        break;
                    case TandemProperties.AsynchronCouplingWidth:
                        AsynchronCouplingWidth = processType == ProcessType.Undo ?
                                 ((IDataTaskRef<int>)dataTaskRef).OldValue : ((IDataTaskRef<int>)dataTaskRef).NewValue;
                        break;  
                   
                    // Any TandemProperties member without a case here throws
                    // InvalidEnumArgumentException.
                    default:
                        throw new InvalidEnumArgumentException();
                }
            }
        }

        /// <summary>
        /// Does nothing when no TransactionManager instance exists; otherwise hands this object,
        /// both values and the property enum to the manager.
        /// </summary>
        protected void AddDataTaskElement<A>(A oldValue, A newValue, Enum memberName)
        {
            if (TransactionManager.Instance == null)
                return;

            TransactionManager.Instance.AddDataTaskElementIfTransactionIsOpen(this, oldValue, newValue, memberName);
        }
       
        //******************************************************************************************
        // Public functions
        //******************************************************************************************
        #region IDataContract Member
        public XElement Save(IStorageSchema schema, XElement targetNode)
        {
            // Version 0 writes nothing, version 1 writes the version and the four choices as
            // attributes, and any other version throws NotSupportedException.
            int vers = schema.GetVersion(StorageComponent.MachineDefinitionDataContract);

            if (vers == 0)
                return null;
           
            if (vers == 1)  // save
            {
               // While the choices are unmodified nothing is written, and a later load leaves the
               // database values in place.
               if(ModifiedOfStorageMemberRef)
                {
                    targetNode.SetAttributeValue(nameof(Tags.v), vers);

                    targetNode.SetAttributeValue(nameof(Tags.a0), dataRefsMemberValues.isEnabled);
                    targetNode.SetAttributeValue(nameof(Tags.a1), dataRefsMemberValues.isAsynchron);
                    targetNode.SetAttributeValue(nameof(Tags.a2), dataRefsMemberValues.couplingWidth);
                    targetNode.SetAttributeValue(nameof(Tags.a3), dataRefsMemberValues.asynchronCouplingWidth);
                }
            }
           else
                throw new NotSupportedException(this.GetType().Name + " Unsupported version=" + vers.ToString());


            if (!targetNode.HasElements && !targetNode.HasAttributes)  // if Node without child, node is empty, return null to remove empty node
                return null;

            return targetNode;
        }


        public bool Load(XElement node) // load
        {
            //Check the file report for version error to prevent crash
            int? vers = node.ReadVersion(Tags.v);
            // A node without a readable version makes Load return false and nothing is applied.
            if (!vers.HasValue)
                return false;

            switch (vers.Value)
            {
                case 1:   // load current version

                    // Attributes are applied in document order through the public setters, so on
                    // an unavailable tandem the values are ignored, and AsynchronCouplingWidth is
                    // ignored unless asynchronous mode is possible.
                    foreach (XAttribute attr in node.Attributes())
                    {
                        Tags tags;
                        // Names outside the Tags enum only add a warning to the file report and
                        // are skipped.
                        if (!Enum.TryParse<Tags>(attr.Name.LocalName, out tags))
                        {
                            FileReport.AddWarning(node.Name.LocalName, attr.Name.LocalName,
                                                                         WarningType.Unknown);
                            continue;
                        }

                        switch (tags)
                        {
                            case Tags.v:
                                break;

                            case Tags.a0:
                                bool isEbl;
                                // A value that does not parse adds an OutOfRange error and leaves
                                // the current choice unchanged.
                                if (!bool.TryParse(attr.Value, out isEbl))
                                    FileReport.AddError(node.Name.LocalName, tags.ToString(),
                                                                         ErrorType.OutOfRange);
                                else
                                    this.IsEnabled = isEbl;
                                break;
                            case Tags.a1:
                                bool isAsyn;
                                if (!bool.TryParse(attr.Value, out isAsyn))
                                    FileReport.AddError(node.Name.LocalName, tags.ToString(),
                                                                         ErrorType.OutOfRange);
                                else
                                    this.IsAsynchron = isAsyn;
                                break;

                            case Tags.a2:
                                int onCouplWdth;
                                if (!int.TryParse(attr.Value, out onCouplWdth))
                                    FileReport.AddError(node.Name.LocalName, tags.ToString(),
                                                                         ErrorType.OutOfRange);
                                else
                                    CouplingWidth = onCouplWdth;
                                break;
                            case Tags.a3:
                                int cWdth;
                                if (!int.TryParse(attr.Value, out cWdth))
                                    FileReport.AddError(node.Name.LocalName, tags.ToString(),
                                                                         ErrorType.OutOfRange);
                                else
                                    this.AsynchronCouplingWidth = cWdth;
                                break;

                            default:
                                FileReport.AddWarning(node.Name.LocalName, attr.Name.LocalName,
                                                                       WarningType.Unknown);
                                break;
                        }
                    }
                    break;
                default:  // Data is corrupt.
                    // Unknown versions are reported as corrupt, but Load still returns true.
                    FileReport.AddError(node.Name.LocalName, "", ErrorType.Corrupt);
                    break;
            }

            return true;
        }
        #endregion

        //******************************************************************************************
        // Data containers
        //******************************************************************************************

        internal sealed class ValueContainer
        {
            /// <summary>
            /// Values written by Save and restored by Load and Process; the database constructor
            /// fills them from Data.
            /// </summary>
            public bool isEnabled;
            public bool isAsynchron;
            public int couplingWidth;
            public int asynchronCouplingWidth;
        }

        internal sealed class Data
        {
            public bool isAvailable;
            public bool isAsynchronPossible;
            public double sysDistance;
            public int couplingWidth;
            public int asynchronCouplingWidth;
            /// <summary>
            /// Filled once in the constructor and handed out through PossibleTandemList.
            /// </summary>
            public List<McAttribTandemItem> tandemList = new List<McAttribTandemItem>();
        }

        /// <summary>
        /// Short attribute names in the saved XML: a0 to a3 hold the four choices in ValueContainer
        /// order, and v holds the format version.
        /// </summary>
        private enum Tags
        {
            a0 = 0,
            a1 = 1,
            a2 = 2,
            a3 = 3,
            v = 4,
        }
    }
}
