using System;

using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Collections.Generic;

using System.Xml.Linq;

using Lanvemex.Components.Data;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Vision;

namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// Item table for KnittingRangePlacementRaster data.
    /// </summary>
    public class KnittingRangePlacementRasterData : IKnittingRangePlacementRasterData
    {
        /// <summary>
        /// Table item keys of table items associated with knitting ranges.
        /// </summary>
        private Key16[] knittingRangeTableItemKeys;

        /// <summary>
        /// Stepping sizes in centimeter along the y-axis.
        /// </summary>
        private double[] ySteppingsInCm;

        /// <summary>
        /// Stepping sizes in stitches along the y-axis.
        /// </summary>
        private int[] ySteppingsInStitches;

        /// <summary>
        /// Position of the top left knitting range edge in centimeter.
        /// </summary>
        private double yPositionInCm;

        /// <summary>
        /// Position of the top left knitting range edge in stitches.
        /// </summary>
        private int yPositionInStitches;

        /// <summary>
        /// The data changed event.
        /// </summary>
        private readonly WeakEvent changedEvent = new WeakEvent("Lanvemex.Components.Data.PatternData.Tables.KnittingRangePlacementRasterData:Changed");

        /// <summary>
        /// Initializes a new instance of the KnittingRangePlacementRasterData class.
        /// </summary>
        public KnittingRangePlacementRasterData()
        {
        }

        /// <summary>
        /// Gets or sets the table item keys of table items associated with knitting ranges.
        /// </summary>
        public Key16[] KnittingRangeTableItemKeys
        {
            get
            {
                return this.knittingRangeTableItemKeys;
            }
            set
            {
                // Arrays are compared by reference. A new array with equal contents still records
                // an undo step and raises Changed, while editing the stored array in place does
                // neither.
                if (this.knittingRangeTableItemKeys == value)
                {
                    return;
                }

                // The old value must be recorded before the field is overwritten, or undo would
                // capture the new value. Changed is raised only after the assignment so handlers
                // read the new state.
                this.AddDataTaskElementIfTransactionIsOpen(this.knittingRangeTableItemKeys, value, KnittingRangePlacementRasterDataProperties.KnittingRangeTableItemKeys);

                this.knittingRangeTableItemKeys = value;

                this.OnChanged(KnittingRangePlacementRasterDataProperties.KnittingRangeTableItemKeys);
            }
        }

        /// <summary>
        /// Gets or sets the stepping sizes in centimeter along the y-axis.
        /// </summary>
        public double[] YSteppingsInCm
        {
            get
            {
                return this.ySteppingsInCm;
            }
            set
            {
                if (this.ySteppingsInCm == value)
                {
                    return;
                }

                this.AddDataTaskElementIfTransactionIsOpen(this.ySteppingsInCm, value, KnittingRangePlacementRasterDataProperties.SteppingsInCm);

                this.ySteppingsInCm = value;

                this.OnChanged(KnittingRangePlacementRasterDataProperties.SteppingsInCm);
            }
        }

        /// <summary>
        /// Gets or sets the stepping sizes in stitches along the y-axis.
        /// </summary>
        public int[] YSteppingsInStitches
        {
            get
            {
                return this.ySteppingsInStitches;
            }
            set
            {
                if (this.ySteppingsInStitches == value)
                {
                    return;
                }

                this.AddDataTaskElementIfTransactionIsOpen(this.ySteppingsInStitches, value, KnittingRangePlacementRasterDataProperties.SteppingsInStitches);

                this.ySteppingsInStitches = value;

                this.OnChanged(KnittingRangePlacementRasterDataProperties.SteppingsInStitches);
            }
        }

        /// <summary>
        /// Gets or sets the position of the top left knitting range edge in centimeter.
        /// </summary>
        public double YPositionInCm
        {
            get
            {
                return yPositionInCm;
            }
            set
            {
                // The gap is compared with double.Epsilon, the smallest positive double, so only
                // an exactly equal value is skipped. NaN never compares equal, so assigning NaN
                // always records and raises.
                if (Math.Abs(this.yPositionInCm - value) < double.Epsilon)
                {
                    return;
                }

                this.AddDataTaskElementIfTransactionIsOpen(this.yPositionInCm, value, KnittingRangePlacementRasterDataProperties.YPositionInCm);

                this.yPositionInCm = value;

                this.OnChanged(KnittingRangePlacementRasterDataProperties.YPositionInCm);
            }
        }

        /// <summary>
        /// Gets or sets the position of the top left knitting range edge in stitches.
        /// </summary>
        public int YPositionInStitches
        {
            get
            {
                return this.yPositionInStitches;
            }
            set
            {
                if (this.yPositionInStitches == value)
                {
                    return;
                }

                this.AddDataTaskElementIfTransactionIsOpen(this.yPositionInStitches, value, KnittingRangePlacementRasterDataProperties.YPositionInStitches);

                this.yPositionInStitches = value;

                this.OnChanged(KnittingRangePlacementRasterDataProperties.YPositionInStitches);
            }
        }

        /// <summary>
        /// Data changed event.
        /// </summary>
        public event EventHandler<System.EventArgs<KnittingRangePlacementRasterDataProperties>> Changed
        {
            add
            {
                this.changedEvent.Add(value);
            }

            remove
            {
                this.changedEvent.Remove(value);
            }
        }

        /// <summary>
        /// Clears this to reset all data.
        /// </summary>
        public void Clear()
        {
            // The fields are written directly, so clearing records no undo step and raises no
            // Changed event.
            this.ySteppingsInCm = null;
            this.ySteppingsInStitches = null;
            this.knittingRangeTableItemKeys = null;
            this.yPositionInCm = 0.0;
            this.yPositionInStitches = 0;
        }

        /// <summary>
        /// Raises the Changed event.
        /// </summary>
        /// <param name="p">Property that changed.</param>
        private void OnChanged(KnittingRangePlacementRasterDataProperties p)
        {
            this.changedEvent.FireEvent(this, new System.EventArgs<KnittingRangePlacementRasterDataProperties>(p));
        }

        /// <summary>
        /// If a transaction is open adds data task element.
        /// </summary>
        /// <typeparam name="T">Type of property before change.</typeparam>
        /// <param name="oldValue">Property before change.</param>
        /// <param name="newValue">Property after change.</param>
        /// <param name="p">Property to add.</param>
        private void AddDataTaskElementIfTransactionIsOpen<T>(T oldValue, T newValue, Enum p)
        {
            // With no transaction manager instance, changes are applied without any undo record.
            ITransactionManager tm = TransactionManager.Instance;
            if (tm == null)
            {
                return;
            }

            tm.AddDataTaskElementIfTransactionIsOpen(this, oldValue, newValue, p);
        }

        /// <summary>
        /// Applies the old or new value of a data task to this instance.
        /// </summary>
        /// <param name="dataTaskRef">DataTaskRef to the data to apply.</param>
        /// <param name="processType">Type of process to apply.</param>
        public virtual void Process(IDataTaskRef dataTaskRef, ProcessType processType)
        {
            // A tag that is not a KnittingRangePlacementRasterDataProperties value is ignored. A
            // tag that matches but carries a task of a different value type makes the cast below
            // throw.
            KnittingRangePlacementRasterDataProperties? p = dataTaskRef.Property as KnittingRangePlacementRasterDataProperties?;
            if (p == null)
            {
                return;
            }

            switch (p.Value)
            {
                case KnittingRangePlacementRasterDataProperties.KnittingRangeTableItemKeys:
                    this.KnittingRangeTableItemKeys = processType == ProcessType.Undo ? ((IDataTaskRef<Key16[]>)dataTaskRef).OldValue : ((IDataTaskRef<Key16[]>)dataTaskRef).NewValue;
                    break;

                case KnittingRangePlacementRasterDataProperties.SteppingsInCm:
                    this.YSteppingsInCm = processType == ProcessType.Undo ? ((IDataTaskRef<double[]>)dataTaskRef).OldValue : ((IDataTaskRef<double[]>)dataTaskRef).NewValue;
                    break;

                case KnittingRangePlacementRasterDataProperties.SteppingsInStitches:
                    this.YSteppingsInStitches = processType == ProcessType.Undo ? ((IDataTaskRef<int[]>)dataTaskRef).OldValue : ((IDataTaskRef<int[]>)dataTaskRef).NewValue;
                    break;

                case KnittingRangePlacementRasterDataProperties.YPositionInCm:
                    this.YPositionInCm = processType == ProcessType.Undo ? ((IDataTaskRef<double>)dataTaskRef).OldValue : ((IDataTaskRef<double>)dataTaskRef).NewValue;
                    break;

                // Undo applies OldValue and any other process type applies NewValue, always
                // through the public setters. Each replay therefore raises Changed and passes
                // through the transaction manager again.
                case KnittingRangePlacementRasterDataProperties.YPositionInStitches:
                    this.YPositionInStitches = processType == ProcessType.Undo ? ((IDataTaskRef<int>)dataTaskRef).OldValue : ((IDataTaskRef<int>)dataTaskRef).NewValue;
                    break;

                default:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Saves data to storage.
        /// </summary>
        /// <param name="schema">Schema version of the storage.</param>
        /// <param name="targetNode">Target parent node in storage.</param>
        /// <returns>XElement node if data saved successfully, otherwise null.</returns>
        public XElement Save(IStorageSchema schema, XElement targetNode)
        {
            int version = schema.GetVersion(StorageComponent.KnittingRangePlacementRasterData);
            switch (version)
            {
                // Version 0 (the schema doesn't name this part) stores nothing and returns null.
                case 0:
                    return null;

                case 1:
                    // Null arrays and zero positions are omitted. Load leaves fields untouched for
                    // missing attributes, so they come back as null or zero only when loading into
                    // a fresh or cleared instance.
                    if (this.knittingRangeTableItemKeys != null)
                    {
                        // Items are joined with '~', for example keys a and b give "a~b". Load
                        // splits on the same character.
                        targetNode.SetAttributeValue("TableItemKeys", this.knittingRangeTableItemKeys.ToString('~'));
                    }

                    if (this.ySteppingsInCm != null)
                    {
                        targetNode.SetAttributeValue("YSteppingsInCm", this.ySteppingsInCm.ToString('~'));
                    }

                    if (this.ySteppingsInStitches != null)
                    {
                        targetNode.SetAttributeValue("YSteppingsInStitches", this.ySteppingsInStitches.ToString('~'));
                    }

                    if (this.yPositionInCm != 0.0)
                    {
                        targetNode.SetAttributeValue("YPositionInCm", this.yPositionInCm);
                    }

                    if (this.yPositionInStitches != 0)
                    {
                        targetNode.SetAttributeValue("YPositionInStitches", this.yPositionInStitches);
                    }

                    // Version is written only if some value attribute was written. A node with
                    // all-default data therefore stays empty and Save returns null.
                    if (targetNode.HasAttributes)
                    {
                        targetNode.SetAttributeValue("Version", version);
                    }

                    break;

                default:
                    // Any other schema version throws, so a newly added version needs its own case
                    // here.
                    throw new InvalidOperationException($"{this.GetType().Name}, unknown storage schema \"{version}\" found!");
            }

            return targetNode.HasAttributes ? targetNode : null;
        }

        /// <summary>
        /// Loads data from storage.
        /// </summary>
        /// <param name="node">Node that contains the storage information.</param>
        /// <returns>True if load was successful, otherwise false.</returns>
        public bool Load(XElement node)
        {
            // Only a debug build checks this. In release a null node fails at the first
            // dereference.
            Debug.Assert(node != null, "node is null!");

            // A node without a readable version is reported as corrupt and nothing is read.
            int? version = node.ReadVersion("Version");
            if (version == null)
            {
                FileReport.AddError(node.Name.LocalName, node.Name.ToString(), FileReport.ErrorType.CorruptData);
                return false;
            }

            switch (version.Value)
            {
                // Stored version 1 is the one Save writes. Attributes are
                // matched by name and may appear in any order.
                case 1:
                    // Loading writes the fields directly, so it raises no Changed event and
                    // records no undo steps. It also does not reset fields first, so values absent
                    // from the node keep their current state.
                    foreach (XAttribute attribute in node.Attributes())
                    {
                        string name = attribute.Name.LocalName;
                        if (string.Equals(name, "TableItemKeys"))
                        {
                            // A value that fails to parse is reported and the loop moves on to the
                            // next attribute. Load still returns true, so callers must consult the
                            // file report to detect bad data.
                            if (!ArrayExtension.TryParse<Key16>(attribute.Value, '~', out this.knittingRangeTableItemKeys))
                            {
                                FileReport.AddError(node.Name.LocalName, attribute.Name.LocalName, FileReport.ErrorType.InvalidAttributeValue);
                            }

                            continue;
                        }

                        if (string.Equals(name, "YSteppingsInCm"))
                        {
                            if (!ArrayExtension.TryParse<double>(attribute.Value, '~', out this.ySteppingsInCm))
                            {
                                FileReport.AddError(node.Name.LocalName, attribute.Name.LocalName, FileReport.ErrorType.InvalidAttributeValue);
                            }

                            continue;
                        }

                        if (string.Equals(name, "YSteppingsInStitches"))
                        {
                            if (!ArrayExtension.TryParse<int>(attribute.Value, '~', out this.ySteppingsInStitches))
                            {
                                FileReport.AddError(node.Name.LocalName, attribute.Name.LocalName, FileReport.ErrorType.InvalidAttributeValue);
                            }

                            continue;
                        }

                        if (string.Equals(name, "YPositionInCm"))
                        {
                            // The invariant culture keeps '.' as the decimal separator whatever
                            // the machine locale is. A failed parse still assigns the out field,
                            // which then holds 0.
                            if (!double.TryParse(attribute.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out this.yPositionInCm))
                            {
                                FileReport.AddError(node.Name.LocalName, attribute.Name.LocalName, FileReport.ErrorType.InvalidAttributeValue);
                            }

                            continue;
                        }

                        if (string.Equals(name, "YPositionInStitches"))
                        {
                            // A failed parse still assigns the out field.
                            if (!int.TryParse(attribute.Value, out this.yPositionInStitches))
                            {
                                FileReport.AddWarning(node.Name.LocalName, attribute.Name.LocalName, FileReport.WarningType.UnknownAttribute);
                            }

                            continue;
                        }

                        // Version was already read above and is skipped here so it is not reported
                        // as unknown.
                        if (string.Equals(name, "Version"))
                        {
                            continue;
                        }

                        // Unrecognized attributes are reported as warnings and do not stop
                        // loading.
                        FileReport.AddWarning(node.Name.LocalName, attribute.Name.LocalName, FileReport.WarningType.UnknownAttribute);
                    }

                    return true;

                default:
                    // A version this code does not know is reported as coming from a newer schema,
                    // and loading stops.
                    FileReport.AddError(node.Name.LocalName, "Schema version", FileReport.ErrorType.FutureStorageSchemaVersionDiscovered);
                    return false;
            }
        }
    }
}
