/*
 * Holds the description, open instruction, rotation speed, pressure and system number of one
 * region key inside a take-down auxiliary table reference, and tracks edits to them. Each setter
 * runs the same sequence: a change check, a call to RecordChange while the old value is still in
 * the field, the assignment, a call on the owner, and then the NodeChanged event. Process feeds
 * recorded tasks back through the object: Undo takes one value from the task and every other
 * process type takes the other. Save and Load map the fields to XML attributes named after the
 * private StorageAttribute enum. Load assigns fields directly, so it records no changes and raises
 * no events.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace A
{
    /// <summary>
    /// One node per region key; the owner reference is the only link back to the table and the
    /// pattern data.
    /// </summary>
    internal sealed class TableItemRefNodeTakeDownAuxiliary : Lanvemex.Components.Data.PatternData.Tables.ITableItemRefNodeTakeDownAuxiliary
    {
        /// <summary>
        /// Set by the constructor and by Load's t0 attribute. FindDesignRegionData matches it by
        /// Key, and Save writes it only when Key is not 0.
        /// </summary>
        private Lanvemex.Components.Data.Key16 regionKey;
        /// <summary>
        /// May be null. While it is null, the setters skip the owner call and RecordChange records
        /// nothing. MC replaces it.
        /// </summary>
        private Dalranix.Vision.Data.TableItemRefTakeDownAuxiliary owner;
        private string description;
        /// <summary>
        /// The four nullable fields below are written to XML only when their presence helpers pass
        /// in Save, so an unset value produces no attribute at all.
        /// </summary>
        private Lanvemex.Components.Data.PatternData.Tables.TakeDownAuxiliaryOpenInstruction? openInstruction;
        private byte? rotationSpeed;
        private byte? pressure;
        private byte? systemNumber;

        /// <summary>
        /// Handlers are kept in a WeakEvent rather than a plain delegate field, so the add and
        /// remove accessors go through helpers instead of delegate combination.
        /// </summary>
        private readonly Lanvemex.Components.Infrastructure.WeakEvent nodeChanged = new Lanvemex.Components.Infrastructure.WeakEvent();


        /// <summary>
        /// Only the owner and region key are set here; every value field starts as null until a
        /// setter or Load fills it.
        /// </summary>
        public TableItemRefNodeTakeDownAuxiliary(Dalranix.Vision.Data.TableItemRefTakeDownAuxiliary a, Lanvemex.Components.Data.Key16 b)
        {
            this.owner = a;
            this.regionKey = b;
        }

        /// <summary>
        /// Handlers receive this node as sender and the changed property wrapped in event args, as
        /// built in RaiseNodeChanged.
        /// </summary>
        public event EventHandler<EventArgs<Lanvemex.Components.Data.PatternData.Tables.TableItemRefNodeTakeDownAuxiliaryProperties>> NodeChanged
        {
            add
            {
                TNR.J(this.nodeChanged, value);
            }
            remove
            {
                XNR.J(this.nodeChanged, value);
            }
        }

        public string Description
        {
            get
            {
                return description;
            }
            set
            {
                // Nothing happens unless this check passes, so a rejected assignment records no
                // change, leaves the owner alone and raises no event.
                if (HPY.J(this.description, value))
                {
                    // The arguments are evaluated before the assignment below, so the recorded old
                    // value is the current one; moving the assignment first would make both values
                    // equal.
                    this.RecordChange(this.description, value, Lanvemex.Components.Data.PatternData.Tables.TableItemRefNodeTakeDownAuxiliaryProperties.Description);
                    this.description = value;
                    Dalranix.Vision.Data.TableItemRefTakeDownAuxiliary hdd = this.owner;
                    if (hdd != null) QMK.J(hdd);
                    // Raised last, after the field already holds the new value and the owner has
                    // been called.
                    this.RaiseNodeChanged(Lanvemex.Components.Data.PatternData.Tables.TableItemRefNodeTakeDownAuxiliaryProperties.Description);
                }
            }
        }

        public Lanvemex.Components.Data.PatternData.Tables.TakeDownAuxiliaryOpenInstruction? TakeDownAuxiliaryOpenInstruction
        {
            get
            {
                return this.openInstruction;
            }
            set
            {
                Lanvemex.Components.Data.PatternData.Tables.TakeDownAuxiliaryOpenInstruction? nullable = this.openInstruction;
                Lanvemex.Components.Data.PatternData.Tables.TakeDownAuxiliaryOpenInstruction? nullable2 = value;
                // The two locals are copies that the helpers receive by ref. The block runs unless
                // both pairs of helper results agree; the same pattern guards the three byte
                // setters.
                if (!(KMK.J(ref nullable) == KMK.J(ref nullable2) & MMK.J(ref nullable) == MMK.J(ref nullable2)))
                {
                    this.RecordChange(this.openInstruction, value, Lanvemex.Components.Data.PatternData.Tables.TableItemRefNodeTakeDownAuxiliaryProperties.TakeDownAuxiliaryOpenInstruction);
                    this.openInstruction = value;
                    Dalranix.Vision.Data.TableItemRefTakeDownAuxiliary hdd = this.owner;
                    if (hdd != null) QMK.J(hdd);
                    this.RaiseNodeChanged(Lanvemex.Components.Data.PatternData.Tables.TableItemRefNodeTakeDownAuxiliaryProperties.TakeDownAuxiliaryOpenInstruction);
                }
            }
        }

        public byte? RotationSpeed
        {
            get
            {
                return this.rotationSpeed;
            }
            set
            {
                // Both the stored and the incoming byte? are first converted into int? through the
                // same helpers, so the check below compares two values of the same shape. A
                // missing value becomes null on either side.
                int? nullable = GOS.J(ref this.rotationSpeed) ? new int?(VJI.J(ref this.rotationSpeed)) : default(int?);
                int? nullable2 = GOS.J(ref value) ? new int?(VJI.J(ref value)) : default(int?);
                if (!(CKY.J(ref nullable) == CKY.J(ref nullable2) & NMY.J(ref nullable) == NMY.J(ref nullable2)))
                {
                    this.RecordChange(this.rotationSpeed, value, Lanvemex.Components.Data.PatternData.Tables.TableItemRefNodeTakeDownAuxiliaryProperties.RotationSpeed);
                    this.rotationSpeed = value;
                    Dalranix.Vision.Data.TableItemRefTakeDownAuxiliary hdd = this.owner;
                    if (hdd != null) QMK.J(hdd);
                    this.RaiseNodeChanged(Lanvemex.Components.Data.PatternData.Tables.TableItemRefNodeTakeDownAuxiliaryProperties.RotationSpeed);
                }
            }
        }

        public byte? Pressure
        {
            get
            {
                return this.pressure;
            }
            set
            {
                int? nullable = GOS.J(ref this.pressure) ? new int?(VJI.J(ref this.pressure)) : default(int?);
                int? nullable2 = GOS.J(ref value) ? new int?(VJI.J(ref value)) : default(int?);
                if (!(CKY.J(ref nullable) == CKY.J(ref nullable2) & NMY.J(ref nullable) == NMY.J(ref nullable2)))
                {
                    this.RecordChange(this.pressure, value, Lanvemex.Components.Data.PatternData.Tables.TableItemRefNodeTakeDownAuxiliaryProperties.Pressure);
                    this.pressure = value;
                    Dalranix.Vision.Data.TableItemRefTakeDownAuxiliary hdd = this.owner;
                    if (hdd != null) QMK.J(hdd);
                    this.RaiseNodeChanged(Lanvemex.Components.Data.PatternData.Tables.TableItemRefNodeTakeDownAuxiliaryProperties.Pressure);
                }
            }
        }

        public byte? SystemNumber
        {
            get
            {
                return this.systemNumber;
            }
            set
            {
                int? nullable = GOS.J(ref this.systemNumber) ? new int?(VJI.J(ref this.systemNumber)) : default(int?);
                int? nullable2 = GOS.J(ref value) ? new int?(VJI.J(ref value)) : default(int?);
                if (!(CKY.J(ref nullable) == CKY.J(ref nullable2) & NMY.J(ref nullable) == NMY.J(ref nullable2)))
                {
                    this.RecordChange(this.systemNumber, value, Lanvemex.Components.Data.PatternData.Tables.TableItemRefNodeTakeDownAuxiliaryProperties.SystemNumber);
                    this.systemNumber = value;
                    Dalranix.Vision.Data.TableItemRefTakeDownAuxiliary hdd = this.owner;
                    if (hdd != null) QMK.J(hdd);
                    this.RaiseNodeChanged(Lanvemex.Components.Data.PatternData.Tables.TableItemRefNodeTakeDownAuxiliaryProperties.SystemNumber);
                }
            }
        }

        /// <summary>
        /// Read-only here; outside the constructor, only Load's t0 attribute changes it.
        /// </summary>
        public Lanvemex.Components.Data.Key16 RegionKey
        {
            get
            {
                return this.regionKey;
            }
        }

        /// <summary>
        /// Walks from the owner to its table reference and from there to the presenter. It returns
        /// null if any link is missing or if the presenter is not an IPatternData.
        /// </summary>
        public Lanvemex.Components.Data.PatternData.State.IDesignRegionData FindDesignRegionData()
        {
            Dalranix.Vision.Data.TableItemRefTakeDownAuxiliary hdd = this.owner;
            Lanvemex.Components.Data.PatternData.Tables.ITableDataPresenter tableDataPresenter;
            if (hdd != null)
            {
                Lanvemex.Components.Data.PatternData.Tables.ITableRefBase tableRefBase = TNK.J(hdd);
                tableDataPresenter = ((tableRefBase == null) ? null : RNK.J(tableRefBase));
            }
            else
            {
                tableDataPresenter = null;
            }
            Lanvemex.Components.Data.PatternData.Pattern.IPatternData patternData = tableDataPresenter as Lanvemex.Components.Data.PatternData.Pattern.IPatternData;
            if (patternData == null)
            {
                return null;
            }
            // FirstOrDefault returns the first region whose key matches by Key, or null if there
            // is none; duplicates after the first are ignored.
            return System.Linq.Enumerable.FirstOrDefault<Lanvemex.Components.Data.PatternData.State.IDesignRegionData>(KCT.J(XHT.J(patternData)), new Func<Lanvemex.Components.Data.PatternData.State.IDesignRegionData, bool>(this.MatchesRegionKey));
        }

        /// <summary>
        /// Pushes the five value fields onto the target through helpers. The region key and owner
        /// are not copied.
        /// </summary>
        public void CopyTo(Lanvemex.Components.Data.PatternData.Tables.ITableItemRefNodeTakeDownAuxiliary target)
        {
            YVL.J(target, this.description);
            FYL.J(target, this.openInstruction);
            NVL.J(target, this.rotationSpeed);
            TVL.J(target, this.pressure);
            FVL.J(target, this.systemNumber);
        }

        /// <summary>
        /// Re-points the owner. Passing null turns off change recording and owner calls for later
        /// edits.
        /// </summary>
        internal void MC(Dalranix.Vision.Data.TableItemRefTakeDownAuxiliary a)
        {
            this.owner = a;
        }

        private void RaiseNodeChanged(Lanvemex.Components.Data.PatternData.Tables.TableItemRefNodeTakeDownAuxiliaryProperties property)
        {
            // The payload is this node plus a value derived from the property enum, passed as an
            // object array to the weak event.
            NNR.J(this.nodeChanged, new object[] { this, GMK.J(property) });
        }

        /// <summary>
        /// The generic parameter lets every property type share one entry point; property
        /// identifies which field a later Process call must restore.
        /// </summary>
        private void RecordChange<T>(T oldValue, T newValue, Enum property)
        {
            if (owner != null)
            {
                // Recording also needs a TransactionManager instance (the ?. skips a null one),
                // and the method's name conditions it on an open transaction, so edits outside one
                // leave no undo entry.
                Lanvemex.Components.Data.TransactionManager.Instance?.AddDataTaskElementIfTransactionIsOpen(this, oldValue, newValue, property);
            }
        }

        /// <summary>
        /// Tasks whose property cannot be read as this node's property enum are silently ignored.
        /// </summary>
        public void Process(Lanvemex.Components.Data.PatternData.IDataTaskRef dataTaskRef, Lanvemex.Components.Data.PatternData.ProcessType processType)
        {
            Lanvemex.Components.Data.PatternData.Tables.TableItemRefNodeTakeDownAuxiliaryProperties? nullable = STQ.J(dataTaskRef) as Lanvemex.Components.Data.PatternData.Tables.TableItemRefNodeTakeDownAuxiliaryProperties?;
            if (VKK.J(ref nullable))
            {
                switch (AKK.J(ref nullable))
                {
                    case Lanvemex.Components.Data.PatternData.Tables.TableItemRefNodeTakeDownAuxiliaryProperties.Description:
                        // Each case casts the task to the typed reference for that field. Undo
                        // applies one recorded value and any other process type applies the other,
                        // through a helper that receives this node.
                        PKK.J(this, processType == Lanvemex.Components.Data.PatternData.ProcessType.Undo ? XSQ.J((Lanvemex.Components.Data.IDataTaskRef<string>)dataTaskRef) : NSQ.J((Lanvemex.Components.Data.IDataTaskRef<string>)dataTaskRef));
                        return;
                    case Lanvemex.Components.Data.PatternData.Tables.TableItemRefNodeTakeDownAuxiliaryProperties.Pressure:
                        CKK.J(this, (processType == Lanvemex.Components.Data.PatternData.ProcessType.Undo) ? ENK.J((Lanvemex.Components.Data.IDataTaskRef<byte?>)dataTaskRef) : FNK.J((Lanvemex.Components.Data.IDataTaskRef<byte?>)dataTaskRef));
                        return;
                    case Lanvemex.Components.Data.PatternData.Tables.TableItemRefNodeTakeDownAuxiliaryProperties.RotationSpeed:
                        HKK.J(this, (processType == Lanvemex.Components.Data.PatternData.ProcessType.Undo) ? ENK.J((Lanvemex.Components.Data.IDataTaskRef<byte?>)dataTaskRef) : FNK.J((Lanvemex.Components.Data.IDataTaskRef<byte?>)dataTaskRef));
                        return;
                    case Lanvemex.Components.Data.PatternData.Tables.TableItemRefNodeTakeDownAuxiliaryProperties.SystemNumber:
                        WKK.J(this, (processType == Lanvemex.Components.Data.PatternData.ProcessType.Undo) ? ENK.J((Lanvemex.Components.Data.IDataTaskRef<byte?>)dataTaskRef) : FNK.J((Lanvemex.Components.Data.IDataTaskRef<byte?>)dataTaskRef));
                        return;
                    case Lanvemex.Components.Data.PatternData.Tables.TableItemRefNodeTakeDownAuxiliaryProperties.TakeDownAuxiliaryOpenInstruction:
                        UMK.J(this, (processType == Lanvemex.Components.Data.PatternData.ProcessType.Undo) ? OMK.J((Lanvemex.Components.Data.IDataTaskRef<Lanvemex.Components.Data.PatternData.Tables.TakeDownAuxiliaryOpenInstruction?>)dataTaskRef) : BMK.J((Lanvemex.Components.Data.IDataTaskRef<Lanvemex.Components.Data.PatternData.Tables.TakeDownAuxiliaryOpenInstruction?>)dataTaskRef));
                        return;
                    // Reached for enum values not listed above, for example a number cast into the
                    // enum that names no property.
                    default:
                        throw PYX.J();
                }
            }
        }

        /// <summary>
        /// The schema supplies a version for the computer-vision storage area, and the method
        /// branches on it. One version value writes nothing and returns null, one writes
        /// attributes, and any other throws.
        /// </summary>
        public XElement Save(Lanvemex.Components.Data.PatternData.IStorageSchema schema, XElement targetNode)
        {
            int version = ZZQ.J(schema, UOV.ComputerVision);
            if (version == CUJ.J(353384))
            {
                return null;
            }
            if (version == CUJ.J(353388))
            {
                // The version attribute is always written on the writing path, even when every
                // other field is empty.
                EIA.J(targetNode, StorageAttribute.v, version);
                // A zero key counts as unset and is left out; Load then keeps whatever regionKey
                // already held.
                if (regionKey.Key != 0)
                {
                    EIA.J(targetNode, StorageAttribute.t0, this.regionKey);
                }
                if (MMK.J(ref this.openInstruction))
                {
                    EIA.J(targetNode, StorageAttribute.t1, this.openInstruction);
                }
                if (!YHY.J(this.description))
                {
                    EIA.J(targetNode, StorageAttribute.t2, this.description);
                }
                if (GOS.J(ref this.rotationSpeed))
                {
                    EIA.J(targetNode, StorageAttribute.t3, this.rotationSpeed);
                }
                if (GOS.J(ref this.pressure))
                {
                    EIA.J(targetNode, StorageAttribute.t4, this.pressure);
                }
                if (GOS.J(ref this.systemNumber))
                {
                    EIA.J(targetNode, StorageAttribute.t5, this.systemNumber);
                }
            }
            else
            {
                // The thrown message is built from this object's type and the unsupported version
                // number.
                throw CZQ.J(OVY.J(HUY.J(LWY.WH(this)), HUJ.J(70800), version));
            }
            // Returns the node only if this final check on it passes, so callers must handle a
            // null result even after a successful write.
            if (CZL.J(targetNode))
            {
                return targetNode;
            }
            return null;
        }

        /// <summary>
        /// Reads only attributes of the node, never child elements. Values from a successful parse
        /// overwrite fields directly, so neither RecordChange nor NodeChanged runs.
        /// </summary>
        public bool Load(XElement node)
        {
            // Scratch targets for the byte parses. A field is assigned only after its parse
            // succeeds, so a bad value leaves the previous field value in place.
            byte rotationSpeedValue = 0;
            byte pressureValue = 0;
            byte systemNumberValue = 0;
            // Attribute processing runs only when the version attribute is present and its value
            // passes the comparison; otherwise an error is reported before returning.
            int? nullable = EIA.J(node, StorageAttribute.v);
            if (NMY.J(ref nullable) && CKY.J(ref nullable) == CUJ.J(353424))
            {
                using (IEnumerator<XAttribute> enumerator = XVY.J(NVY.J(node)))
                {
                    while (MUJ.J(enumerator))
                    {
                        XAttribute attribute = TVY.J(enumerator);
                        StorageAttribute storageAttribute;
                        // Enum.TryParse also accepts numeric strings, so an attribute named "9"
                        // parses to an undefined value and falls to the default case. A name that
                        // does not parse at all skips the switch and is reported after it.
                        if (Enum.TryParse<StorageAttribute>(XCY.J(RVY.J(attribute)), CUJ.J(353428) != 0, out storageAttribute))
                        {
                            switch (storageAttribute)
                            {
                                // The version was already checked above.
                                case StorageAttribute.v:
                                    continue;
                                case StorageAttribute.t0:
                                    // KZQ.J writes straight into regionKey through its out
                                    // parameter, and a failure is reported with the node's and
                                    // attribute's names.
                                    if (!KZQ.J(ECY.J(attribute), out regionKey))
                                    {
                                        TCY.J(XCY.J(NCY.J(node)), XCY.J(RVY.J(attribute)), Lanvemex.Components.Data.PatternData.FileReport.ErrorType.Default, CUJ.J(353436) != 0);
                                    }
                                    continue;
                                case StorageAttribute.t1:
                                    {
                                        Lanvemex.Components.Data.PatternData.Tables.TakeDownAuxiliaryOpenInstruction takeDownAuxiliaryOpenInstruction;
                                        if (!Enum.TryParse<Lanvemex.Components.Data.PatternData.Tables.TakeDownAuxiliaryOpenInstruction>(ECY.J(attribute), out takeDownAuxiliaryOpenInstruction))
                                        {
                                            TCY.J(XCY.J(NCY.J(node)), XCY.J(RVY.J(attribute)), Lanvemex.Components.Data.PatternData.FileReport.ErrorType.Default, CUJ.J(353444) != 0);
                                        }
                                        else
                                        {
                                            openInstruction = takeDownAuxiliaryOpenInstruction;
                                        }
                                        continue;
                                    }
                                case StorageAttribute.t2:
                                    // Taken as-is with no parse, so an empty attribute sets an
                                    // empty description.
                                    description = ECY.J(attribute);
                                    continue;
                                case StorageAttribute.t3:
                                    // Failed parses of t3 to t5 are reported as errors, but the
                                    // loop continues, so later attributes still load.
                                    if (!ESS.J(ECY.J(attribute), out rotationSpeedValue))
                                    {
                                        TCY.J(XCY.J(NCY.J(node)), XCY.J(RVY.J(attribute)), Lanvemex.Components.Data.PatternData.FileReport.ErrorType.Default, CUJ.J(353452) != 0);
                                    }
                                    else
                                    {
                                        rotationSpeed = rotationSpeedValue;
                                    }
                                    continue;
                                case StorageAttribute.t4:
                                    if (!ESS.J(ECY.J(attribute), out pressureValue))
                                    {
                                        TCY.J(XCY.J(NCY.J(node)), XCY.J(RVY.J(attribute)), Lanvemex.Components.Data.PatternData.FileReport.ErrorType.Default, CUJ.J(353460) != 0);
                                    }
                                    else
                                    {
                                        pressure = pressureValue;
                                    }
                                    continue;
                                case StorageAttribute.t5:
                                    if (!ESS.J(ECY.J(attribute), out systemNumberValue))
                                    {
                                        TCY.J(XCY.J(NCY.J(node)), XCY.J(RVY.J(attribute)), Lanvemex.Components.Data.PatternData.FileReport.ErrorType.Default, CUJ.J(353468) != 0);
                                    }
                                    else
                                    {
                                        systemNumber = systemNumberValue;
                                    }
                                    continue;
                                // Unexpected but parseable names are reported as warnings, not
                                // errors, and loading continues.
                                default:
                                    EZQ.J(XCY.J(NCY.J(node)), XCY.J(RVY.J(attribute)), Lanvemex.Components.Data.PatternData.FileReport.WarningType.Default);
                                    continue;
                            }
                        }
                        EZQ.J(XCY.J(NCY.J(node)), XCY.J(RVY.J(attribute)), Lanvemex.Components.Data.PatternData.FileReport.WarningType.Default);
                    }
                }
                return CUJ.J(353492) != 0;
            }
            // The version was missing or did not match; the failure is reported against the node,
            // and the return value comes from the constant below.
            TCY.J(XCY.J(NCY.J(node)), HUJ.J(305), Lanvemex.Components.Data.PatternData.FileReport.ErrorType.Default, CUJ.J(353484) != 0);
            return CUJ.J(353488) != 0;
        }

        /// <summary>
        /// Compares only the Key part of each region's key with this node's regionKey.
        /// </summary>
        private bool MatchesRegionKey(Lanvemex.Components.Data.PatternData.State.IDesignRegionData regionData)
        {
            return GZL.J(regionData).Key == regionKey.Key;
        }

        /// <summary>
        /// The attribute names used in XML. t0 to t5 carry regionKey, openInstruction, description,
        /// rotationSpeed, pressure and systemNumber, and v carries the version. Renaming a member
        /// changes the file format.
        /// </summary>
        private enum StorageAttribute
        {
            t0,
            t1,
            t2,
            t3,
            t4,
            t5,
            v
        }
    }
}
