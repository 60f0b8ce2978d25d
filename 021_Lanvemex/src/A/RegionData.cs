namespace A
{
    using System;
    using Lanvemex.Components.Data;
    using Lanvemex.Components.Data.PatternData;
    using static Lanvemex.Components.Data.PatternData.FileReport;
    using Lanvemex.Components.Data.PatternData.Tables;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;

    /// <summary>
    /// Type that represents table of body or background regions.
    /// </summary>
    [DebuggerDisplay("Key = {Key}")]
    internal sealed class RegionData : Lanvemex.Vision.Data.ItemDataBase,
        ITableItemOrderRw, ITableItemOrder
    {
        /// <summary>
        /// The item change marker
        /// </summary>
        private TableItemOrderProperties changedProperties;

        /// <summary>
        /// The factor
        /// </summary>
        private ushort factor = MaxFactor;

        /// <summary>
        /// The master setup region key
        /// </summary>
        private Key16 masterSetupRegionKey;

        /// <summary>
        /// The name
        /// </summary>
        private string name;

        /// <summary>
        /// The region key
        /// </summary>
        private Key16 regionKey;

        /// <summary>
        /// Gets the 'Kind' of the item.
        /// </summary>
        /// <value>
        /// The 'Kind' of the item.
        /// </value>
        public override TableKind Kind => TableKind.Order;

        /// <summary>
        /// Gets the factor.
        /// </summary>
        /// <value>
        /// The factor.
        /// </value>
        public ushort Factor
        {
            get => this.factor;

            set
            {
                // Setting the same value again leaves both the changed flag and the property
                // marker untouched, so no empty change is recorded.
                if (this.factor != value)
                {
                    this.factor = value;
                    this._changeInfo.IsValue = true;
                    this.changedProperties |= TableItemOrderProperties.Factor;
                }
            }
        }

        /// <summary>
        /// Gets the master setup region key.
        /// </summary>
        /// <value>
        /// The master setup region key.
        /// </value>
        public Key16 MasterSetupRegionKey
        {
            get => this.masterSetupRegionKey;

            set
            {
                // Keys are compared only by their Key part; two keys equal in Key count as
                // unchanged.
                if (this.masterSetupRegionKey.Key != value.Key)
                {
                    this.masterSetupRegionKey = value;
                    this._changeInfo.IsValue = true;
                    this.changedProperties |= TableItemOrderProperties.MasterSetupRegionKey;
                }
            }
        }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public string Name
        {
            get => this.name;

            set
            {
                // Ordinal comparison in which null equals null, so assigning null to a null name
                // records nothing.
                if (!string.Equals(this.name, value))
                {
                    this.name = value;
                    this._changeInfo.IsValue = true;
                    this.changedProperties |= TableItemOrderProperties.Name;
                }
            }
        }

        /// <summary>
        /// Gets the region key.
        /// </summary>
        /// <value>
        /// The region key.
        /// </value>
        public Key16 RegionKey
        {
            get => this.regionKey;

            set
            {
                if (this.regionKey.Key != value.Key)
                {
                    this.regionKey = value;
                    this._changeInfo.IsValue = true;
                    this.changedProperties |= TableItemOrderProperties.RegionKey;
                }
            }
        }

        /// <summary>
        /// Gets a mutable version of this instance.
        /// </summary>
        /// <returns>A mutable clone of <see cref="RegionData"/> instance.</returns>
        public ITableItemOrderRw GetWriteable() => (ITableItemOrderRw)this.LanvemexClone();

        /// <summary>
        /// Copies itself to the given object.
        /// </summary>
        /// <param name="item">The item to copy to.</param>
        public override void CopyTo(ITableItemBaseRw item)
        {
            // Only another RegionData can receive a copy; any other type throws.
            if (item is RegionData rtdItem)
            {
                base.CopyTo(item);

                // Fields are written directly so the target records no change markers for the
                // copy.
                rtdItem.factor = this.factor;
                rtdItem.masterSetupRegionKey = this.masterSetupRegionKey;
                rtdItem.name = this.name;
                rtdItem.regionKey = this.regionKey;
            }
            else
            {
                throw BYO.J(nameof(BC.Message.UnexpectedConditionError));
            }
        }

        /// <summary>
        /// Saves the item to given storage node and returns that node.
        /// Returns the given parent node if directly-related non-key data is not available
        /// and data only saves sub-items.
        /// </summary>
        /// <param name="schema">Specifies the attributes that should be included in the output.</param>
        /// <param name="targetNode">The node into which to save this instance.</param>
        /// <returns>The node to which the serialization was done.</returns>
        public override System.Xml.Linq.XElement Save(IStorageSchema schema, System.Xml.Linq.XElement targetNode)
        {
            int version = schema.GetVersion(BC.Nodes.Patterndata.SchemaName);
            // A schema id of zero means this table is not saved and null is returned.
            if (version != 0)
            {
                targetNode.SetAttributeValue(SerializedName.v, version);

                if (version == BC.Nodes.Patterndata.Pat40Version)
                {
                    // All four properties are stored as attributes of the target node, with the
                    // base data in a child element.
                    targetNode.SetAttributeValue(SerializedName.t0, this.factor);
                    targetNode.SetAttributeValue(SerializedName.t1, this.masterSetupRegionKey);
                    targetNode.SetAttributeValue(SerializedName.t2, this.name);
                    targetNode.SetAttributeValue(SerializedName.t3, this.regionKey);
                }
                else
                {
                    throw BYO.J(this.GetType().Name + $"Complex local data scenario not supported. Local data version - {version}");
                }

                targetNode.Add(base.Save(schema, new System.Xml.Linq.XElement(SerializedName.b.ToString())));

                return targetNode;
            }

            return null;
        }

        /// <summary>
        /// Loads the specified item from the given node.
        /// </summary>
        /// <param name="node">The node from where to load.</param>
        /// <returns><c>true</c> if successful, <c>false</c> otherwise.</returns>
        public override bool Load(System.Xml.Linq.XElement node)
        {
            int? fileVersion = node.GetEnumAttributeValue(SerializedName.v);
            if (!fileVersion.HasValue)
            {
                node.Document.AddFileReporting(
                    node.Name.ToString(),
                    BC.Reporting.PatternDataXml.SerializeDataFormatError,
                    Lanvemex.Components.Data.PatternData.FileReport.ErrorType.MissingInformation,
                    true);
                return false;
            }

            var version = fileVersion.Value;
            switch (version)
            {
                case BC.Nodes.Patterndata.Pat40Version:
                    // Attributes are read first; the version attribute was already used and is
                    // skipped.
                    foreach (var itemAttribute in node.Attributes())
                    {
                        SerializedName attribType;
                        if (System.Enum.TryParse(itemAttribute.Name.ToString(), true, out attribType))
                        {
                            switch (attribType)
                            {
                                case SerializedName.v:
                                    break;

                                case SerializedName.t0:
                                    // A value that fails to parse is reported and leaves whatever
                                    // the field held before, here possibly the default factor.
                                    if (!ushort.TryParse(itemAttribute.Value, out this.factor))
                                    {
                                        node.Document.AddFileReporting(node.Name.ToString(), attribType, Lanvemex.Components.Data.PatternData.FileReport.ErrorType.WrongTypeInformation);
                                    }

                                    break;

                                case SerializedName.t1:
                                    if (!Key16.TryParse(itemAttribute.Value, out this.masterSetupRegionKey))
                                    {
                                        node.Document.AddFileReporting(node.Name.ToString(), attribType, Lanvemex.Components.Data.PatternData.FileReport.ErrorType.WrongTypeInformation);
                                    }

                                    break;

                                case SerializedName.t2:
                                    // The name is taken as plain text, so it needs no parse check.
                                    this.name = itemAttribute.Value;
                                    break;

                                case SerializedName.t3:
                                    if (!Key16.TryParse(itemAttribute.Value, out this.regionKey))
                                    {
                                        node.Document.AddFileReporting(node.Name.ToString(), attribType, Lanvemex.Components.Data.PatternData.FileReport.ErrorType.WrongTypeInformation);
                                    }

                                    break;

                                default:
                                    node.Document.AddFileReporting(node.Name.ToString(), itemAttribute.Name.ToString(), Lanvemex.Components.Data.PatternData.FileReport.WarningType.UnexpectedContent);
                                    break;
                            }
                        }
                    }

                    // Descendants also visits elements nested inside the base child and reports
                    // them as unexpected.
                    foreach (var item in node.Descendants())
                    {
                        SerializedName localType;
                        if (!System.Enum.TryParse(item.Name.ToString(), out localType))
                        {
                            node.Document.AddFileReporting(
                                node.Name.ToString(),
                                item.Name.ToString(),
                                Lanvemex.Components.Data.PatternData.FileReport.WarningType.UnexpectedContent);
                            continue;
                        }

                        switch (localType)
                        {
                            case SerializedName.b:
                                // A failure in the base data stops the load and returns false.
                                if (!base.Load(item))
                                {
                                    return false;
                                }

                                break;

                            default:
                                node.Document.AddFileReporting(node.Name.ToString(), localType.ToString(), Lanvemex.Components.Data.PatternData.FileReport.WarningType.UnexpectedContent);
                                break;
                        }
                    }

                    break;

                default:
                    // An unknown version is reported as fatal but still returns true with no
                    // fields loaded.
                    node.Document.AddFileReporting(node.Name.ToString(), BC.Reporting.PatternDataXml.SerializeVersionUnsupported, Lanvemex.Components.Data.PatternData.FileReport.ErrorType.MissingInformation, true);
                    break;
            }

            return true;
        }

        /// <summary>
        /// Resets the older item change properties.
        /// </summary>
        internal override void ClearChangeInfo()
        {
            // Clear this item's markers before the base reset so that both levels start the next
            // change cycle empty.
            this.changedProperties = TableItemOrderProperties.Empty;
            base.ClearChangeInfo();
        }

        /// <summary>
        /// Gets the changes.
        /// </summary>
        /// <param name="otherItem">The other item.</param>
        /// <returns>
        /// The changes.
        /// </returns>
        internal override ChangeSetTableItem HP(Lanvemex.Vision.Data.ItemDataBase otherItem)
        {
            if (otherItem is RegionData rtd)
            {
                // A null result from the base comparison means no change set is produced for this
                // item.
                var itemChangeSet = this.SaveChangeSet(otherItem);
                if (itemChangeSet != null)
                {
                    // Every enum value is tested against the markers; a None value of zero always
                    // passes the mask test but matches no case, so it adds nothing.
                    foreach (TableItemOrderProperties item in typeof(TableItemOrderProperties).GetEnumValues())
                    {
                        if ((this.changedProperties & item) == item)
                        {
                            object oldValue = null;
                            object value = null;
                            switch (item)
                            {
                                case TableItemOrderProperties.MasterSetupRegionKey:
                                    oldValue = rtd.masterSetupRegionKey;
                                    value = this.masterSetupRegionKey;
                                    break;

                                case TableItemOrderProperties.Name:
                                    oldValue = rtd.name;
                                    value = this.name;
                                    break;

                                case TableItemOrderProperties.Factor:
                                    oldValue = rtd.factor;
                                    value = this.factor;
                                    break;

                                case TableItemOrderProperties.RegionKey:
                                    oldValue = rtd.regionKey;
                                    value = this.regionKey;
                                    break;
                            }

                            // A value that is null on either side, such as a null name, is not
                            // recorded as a change.
                            if (oldValue != null && value != null)
                            {
                                itemChangeSet.Add(new ChangeSet { Property = item, OldValue = oldValue, NewValue = value });
                            }
                        }
                    }

                    // Lists that are empty or longer than MaxChangeSetCount give no change item,
                    // so such edits are not recorded.
                    if (itemChangeSet.Any() && itemChangeSet.Count <= MaxChangeSetCount)
                    {
                        return ChangeSetTableItem.Create(this.Kind, this.Key, itemChangeSet);
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Type that represents XML serialized names.
        /// </summary>
        private enum SerializedName
        {
            /// <summary>
            /// The factor
            /// </summary>
            t0,

            /// <summary>
            /// The master setup region key
            /// </summary>
            t1,

            /// <summary>
            /// The name
            /// </summary>
            t2,

            /// <summary>
            /// The region key
            /// </summary>
            t3,

            /// <summary>
            /// The table root
            /// </summary>
            b,

            /// <summary>
            /// The version
            /// </summary>
            v,
        }
    }
}
