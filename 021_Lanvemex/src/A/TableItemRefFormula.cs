/*
 * Holds a table item that carries a formula: its expression text, a second user-format expression
 * text and the list of measurements or formulas it uses, with change tracking, cloning, undo/redo
 * and XML storage. Each property setter passes the old and new values to ZA, marks the owning
 * collection modified and raises TableItemChanged. Process later writes a task's old or new value
 * straight back into the field. Save and Load are a pair over the same XmlName names, with
 * base-class data nested in a v child element through PC. Loading and copying assign fields
 * directly, so they raise no events.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace A
{
    using Lanvemex;
    using Lanvemex.Components.Data;
    using Lanvemex.Components.Data.PatternData;
    using static Lanvemex.Components.Data.PatternData.FileReport;
    using Lanvemex.Components.Data.PatternData.Tables;
    using Lanvemex.Components.Infrastructure;
    using Lanvemex.Vision;

    /// <summary>
    /// Kind is always TableKind.Formula. Instances are created with an owner collection, or with
    /// null for the free-standing clones made by QC.
    /// </summary>
    internal sealed class TableItemRefFormula : Lanvemex.Components.TableItemRefMeasurementOrFormulaBase, ITableItemRefFormula, ITableItemRefMeasurementOrFormulaBase, ITableItemRefBase, IDataContractRef, IDataContract, ILanvemexCloneable<ITableItemRefBase>, IComparable
    {
        /// <summary>
        /// Starts empty rather than null, so Save leaves it out until a non-empty value is set.
        /// </summary>
        private string formulaExpression = string.Empty;
        private string userFormatFormulaExpression = string.Empty;
        /// <summary>
        /// Null until it is set or loaded. Each entry pairs a Key16 table item key with an
        /// IsMeasurement flag, and Save writes one t3 element per entry.
        /// </summary>
        private UsedMeasurementOrFormulaReference[] usedMeasurementOrFormula;
        /// <summary>
        /// Readonly and created in the constructor, so the event accessors and
        /// RaiseTableItemChanged can use it without a null check.
        /// </summary>
        private readonly WeakEvent tableItemChanged;

        public override TableKind Kind
        {
            get
            {
                return TableKind.Formula;
            }
        }

        public string FormulaExpression
        {
            get
            {
                return this.formulaExpression;
            }
            set
            {
                // Strings compare by value, so assigning the same text does nothing: no ZA call,
                // no modified flag and no event.
                if (this.formulaExpression != value)
                {
                    // The old and new values go to ZA before the field changes. The owner TableRefCollectionBase is
                    // then notified, if there is one, and listeners are told last.
                    base.ZA<string>(this.formulaExpression, value, TableItemRefFormulaProperties.FormulaExpression);
                    this.formulaExpression = value;
                    TableRefCollectionBase cap = base.cap;
                    if (cap != null)
                    {
                        cap.SetModified();
                    }
                    this.RaiseTableItemChanged(TableItemRefFormulaProperties.FormulaExpression);
                }
            }
        }

        public string UserFormatFormulaExpression
        {
            get
            {
                return this.userFormatFormulaExpression;
            }
            set
            {
                if (this.userFormatFormulaExpression != value)
                {
                    base.ZA<string>(this.userFormatFormulaExpression, value, TableItemRefFormulaProperties.UserFormatFormulaExpression);
                    this.userFormatFormulaExpression = value;
                    TableRefCollectionBase cap = base.cap;
                    if (cap != null)
                    {
                        cap.SetModified();
                    }
                    this.RaiseTableItemChanged(TableItemRefFormulaProperties.UserFormatFormulaExpression);
                }
            }
        }

        public UsedMeasurementOrFormulaReference[] UsedMeasurementOrFormula
        {
            get
            {
                return this.usedMeasurementOrFormula;
            }
            set
            {
                // Arrays compare by reference here. Assigning the same array instance is ignored,
                // even after its contents were edited, while a new array with equal contents
                // counts as a change.
                if (this.usedMeasurementOrFormula != value)
                {
                    base.ZA<UsedMeasurementOrFormulaReference[]>(this.usedMeasurementOrFormula, value, TableItemRefFormulaProperties.UsedMeasurementOrFormula);
                    this.usedMeasurementOrFormula = value;
                    TableRefCollectionBase cap = base.cap;
                    if (cap != null)
                    {
                        cap.SetModified();
                    }
                    this.RaiseTableItemChanged(TableItemRefFormulaProperties.UsedMeasurementOrFormula);
                }
            }
        }

        public event EventHandler<EventArgs<TableItemRefFormulaProperties>> TableItemChanged
        {
            add
            {
                this.tableItemChanged.Add(value);
            }
            remove
            {
                this.tableItemChanged.Remove(value);
            }
        }

        /// <summary>
        /// The argument is the owning TableRefCollectionBase. It may be null, as QC shows, in which case the setters
        /// skip the owner notification.
        /// </summary>
        public TableItemRefFormula(TableRefCollectionBase a)
            : base(a)
        {
            this.tableItemChanged = new WeakEvent();
        }

        /// <summary>
        /// Copies this item's data into a, starting with the base part. The fields are assigned
        /// directly, so a raises no events and records nothing through ZA. The used-reference array
        /// is shared, not copied, so afterwards both items point at the same array.
        /// </summary>
        public void UC(TableItemRefFormula a, bool b = false)
        {
            base.UC(a, b);
            a.formulaExpression = this.formulaExpression;
            a.userFormatFormulaExpression = this.userFormatFormulaExpression;
            a.usedMeasurementOrFormula = this.usedMeasurementOrFormula;
        }

        public ITableItemRefFormula LanvemexClone()
        {
            // QC always builds a TableItemRefFormula, so this cast succeeds.
            return (ITableItemRefFormula) this.QC();
        }

        /// <summary>
        /// The item must be a TableItemRefFormula, or the cast throws an InvalidCastException.
        /// </summary>
        public override void CopyTo(ITableItemRefBase item, bool withKey)
        {
            // withKey is passed on as UC's b, which UC hands to the base copy.
            this.UC((TableItemRefFormula) item, withKey);
        }

        protected override void KC(TableItemRefMeasurementOrFormulaBaseProperties a)
        {
            // Maps a base-class property id to the member with the same name in
            // TableItemRefFormulaProperties. Enum.Parse throws an ArgumentException if no such
            // name exists. For example, a base member named X is raised as
            // TableItemRefFormulaProperties.X.
            this.RaiseTableItemChanged((TableItemRefFormulaProperties) Enum.Parse(typeof(TableItemRefFormulaProperties), a.ToString()));
        }

        protected override void OnPropertyChanged(TableItemRefBaseProperty a)
        {
            // Same name-based mapping as above: every TableItemRefBaseProperty member raised here needs a same-named
            // member in TableItemRefFormulaProperties.
            this.RaiseTableItemChanged((TableItemRefFormulaProperties) Enum.Parse(typeof(TableItemRefFormulaProperties), a.ToString()));
        }

        private void RaiseTableItemChanged(TableItemRefFormulaProperties a)
        {
            // Listeners receive this item as the sender and the property id wrapped in EventArgs.
            this.tableItemChanged.FireEvent(new object[] { this, new EventArgs<TableItemRefFormulaProperties>(a) });
        }

        /// <summary>
        /// The clone has no owner TableRefCollectionBase and is copied without the key.
        /// </summary>
        public override ITableItemRefBase QC()
        {
            TableItemRefFormula a = new TableItemRefFormula(null);
            this.UC(a, false);
            return a;
        }

        public override void Process(IDataTaskRef dataTaskRef, ProcessType processType)
        {
            // The base class handles its own part first. This method then acts only when the
            // task's property is a TableItemRefFormulaProperties value, and otherwise returns
            // without changing anything.
            base.Process(dataTaskRef, processType);
            TableItemRefFormulaProperties? nullable = dataTaskRef.Property as TableItemRefFormulaProperties?;
            if (nullable != null)
            {
                switch (nullable.Value)
                {
                    case TableItemRefFormulaProperties.FormulaExpression:
                        // Undo takes the task's old value and redo its new value.
                        // The field is written directly, so no undo record, TableRefCollectionBase
                        // notification or change event is raised here.
                        this.formulaExpression = (processType == ProcessType.Undo) ? ((IDataTaskRef<string>) dataTaskRef).OldValue : ((IDataTaskRef<string>) dataTaskRef).NewValue;
                        return;

                    case TableItemRefFormulaProperties.UserFormatFormulaExpression:
                        this.userFormatFormulaExpression = (processType == ProcessType.Undo) ? ((IDataTaskRef<string>) dataTaskRef).OldValue : ((IDataTaskRef<string>) dataTaskRef).NewValue;
                        return;

                    case TableItemRefFormulaProperties.UsedMeasurementOrFormula:
                        // Works like the string cases, but the task must be typed for the array.
                        // The restored array is the same instance the task held.
                        this.usedMeasurementOrFormula = (processType == ProcessType.Undo) ? ((IDataTaskRef<UsedMeasurementOrFormulaReference[]>) dataTaskRef).OldValue : ((IDataTaskRef<UsedMeasurementOrFormulaReference[]>) dataTaskRef).NewValue;
                        return;

                    default:
                        // Any TableItemRefFormulaProperties value not listed above cannot be
                        // processed here and throws.
                        throw new ArgumentOutOfRangeException();
                }
            }
        }

        public override XElement Save(IStorageSchema schema, XElement targetNode)
        {
            // The schema decides the version. Version 0 writes nothing and returns null, version 1
            // writes the data below, and any other value throws.
            int version = schema.GetVersion(UOV.TableItemRefFormula);
            switch (version)
            {
                case 0:
                    return null;

                case 1:
                {
                    // The version goes in t2, which Load reads first and requires to be 1.
                    targetNode.Add(new XAttribute(XmlName.t2.ToString(), version));
                    // Empty texts are left out. Load then leaves the field at its current value,
                    // which for a new item is empty.
                    if (!string.IsNullOrEmpty(this.formulaExpression))
                    {
                        targetNode.Add(new XAttribute(XmlName.t0.ToString(), this.formulaExpression));
                    }
                    if (!string.IsNullOrEmpty(this.userFormatFormulaExpression))
                    {
                        targetNode.Add(new XAttribute(XmlName.t1.ToString(), this.userFormatFormulaExpression));
                    }
                    // A null or empty array writes no t3 elements, and Load then leaves the field
                    // unchanged, so a null field stays null. For example, two references give two
                    // t3 elements, each with n0 holding the key and pb holding the IsMeasurement
                    // flag.
                    if (this.usedMeasurementOrFormula != null)
                    {
                        foreach (UsedMeasurementOrFormulaReference reference in this.usedMeasurementOrFormula)
                        {
                            XElement content = new XElement(XmlName.t3.ToString());
                            content.Add(new XAttribute(XmlName.n0.ToString(), reference.TableItemKey));
                            content.Add(new XAttribute(XmlName.pb.ToString(), reference.IsMeasurement));
                            targetNode.Add(content);
                        }
                    }
                    break;
                }
                default:
                    throw new InvalidOperationException(string.Concat(this.GetType().Name, HUJ.J(70800), version));
            }
            // Base-class data goes last, into a v child element built by PC, and Load passes that
            // element back to PC.
            targetNode.Add(this.PC(schema, new XElement(XmlName.v.ToString())));
            return targetNode;
        }

        public override bool Load(XElement node)
        {
            bool isSubItem = false;
            // A missing t2 fails the load. Any version other than 1 is reported as unsupported,
            // and the method then returns true without reading attributes or children.
            int? nullable = node.ReadVersion(XmlName.t2);
            if (!nullable.HasValue)
            {
                node.Name.ToString().LanvemexComponentError(node.Name.LocalName, ErrorType.ComponentVersionNotSupported, false);
                return false;
            }
            if (nullable.Value != 1)
            {
                node.Name.ToString().LanvemexComponentError(HUJ.J(305), ErrorType.ComponentVersionNotSupported, false);
                return true;
            }
            // Among the attributes, t0 and t1 set the texts and t2 was already read. Any other
            // name, known or not, only produces a warning.
            using (IEnumerator<XAttribute> enumerator = node.Attributes().GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    XAttribute attribute2 = enumerator.Current;
                    XmlName name;
                    if (!Enum.TryParse<XmlName>(attribute2.Name.ToString(), out name))
                    {
                        node.Name.ToString().LanvemexPropertyWarning(attribute2.Name.ToString(), WarningType.InvalidXmlPropertyValue);
                    }
                    else
                    {
                        switch (name)
                        {
                            case XmlName.t0:
                                this.formulaExpression = attribute2.Value;
                                break;

                            case XmlName.t1:
                                this.userFormatFormulaExpression = attribute2.Value;
                                break;

                            case XmlName.t2:
                                break;

                            default:
                                node.Name.ToString().LanvemexPropertyWarning(name.ToString(), WarningType.InvalidXmlPropertyValue);
                                break;
                        }
                    }
                }
            }
            // References from the child elements are collected here and assigned only after all
            // children have been read.
            List<UsedMeasurementOrFormulaReference> list2 = new List<UsedMeasurementOrFormulaReference>();
            using (IEnumerator<XElement> enumerator2 = node.Elements().GetEnumerator())
            {
                while (enumerator2.MoveNext())
                {
                    XElement current = enumerator2.Current;
                    XmlName name2;
                    if (!Enum.TryParse<XmlName>(current.Name.ToString(), out name2))
                    {
                        node.Name.ToString().LanvemexPropertyWarning(current.Name.ToString(), WarningType.InvalidXmlPropertyValue);
                    }
                    else
                    {
                        switch (name2)
                        {
                            case XmlName.t3:
                            {
                                Key16 tableItemId;
                                // An entry whose key or pb flag fails to parse is skipped with a
                                // warning, and the other entries are still kept. The parsed pb
                                // flag, held in isSubItem, becomes the first constructor argument,
                                // mirroring the IsMeasurement value that Save writes.
                                if (!Key16.TryParse(current.Attribute(XmlName.n0.ToString()).Value, out tableItemId))
                                {
                                    node.Name.ToString().LanvemexPropertyWarning(XmlName.t3, WarningType.InvalidXmlPropertyValue);
                                }
                                else if (!bool.TryParse(current.Attribute(XmlName.pb.ToString()).Value, out isSubItem))
                                {
                                    node.Name.ToString().LanvemexPropertyWarning(XmlName.t3, WarningType.InvalidXmlPropertyValue);
                                }
                                else
                                {
                                    list2.Add(new UsedMeasurementOrFormulaReference(isSubItem, tableItemId));
                                }
                                break;
                            }
                            case XmlName.v:
                                // If the base data in v fails to load, Load stops at once and
                                // returns false, and the references read so far are not assigned.
                                if (!this.PC(current))
                                {
                                    return false;
                                }
                                break;

                            default:
                                node.Name.ToString().LanvemexPropertyWarning(name2.ToString(), WarningType.InvalidXmlPropertyValue);
                                break;
                        }
                    }
                }
            }
            // With no valid t3 entries, the field keeps its earlier value instead of being
            // cleared.
            if (list2.Count > 0)
            {
                this.usedMeasurementOrFormula = list2.ToArray();
            }
            return true;
        }

        // The unit of the formula's value a template (setters 120 to 123) gives it; keeps what is set.
        public Lanvemex.Components.Data.WellKnownData.UoM UoM { get; set; }

        /// <summary>
        /// Through ToString, the member names are the XML attribute and element names used by Save
        /// and Load, so renaming a member changes the stored format. Load matches the names back
        /// with Enum.TryParse.
        /// </summary>
        private enum XmlName
        {
            t0 = 0,
            t1 = 1,
            t2 = 2,
            t3 = 3,
            n0 = 4,
            pb = 5,
            v = 6
        }
    }
}
