namespace A
{
    using Lanvemex.Components.Data;
    using Lanvemex.Components.Data.PatternData;
    using static Lanvemex.Components.Data.PatternData.FileReport;
    using Lanvemex.Components.Data.PatternData.Tables;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Diagnostics;
    using System.Linq;

    /// <summary>
    /// Type that represents table of color orders.
    /// </summary>
    [DebuggerDisplay("Key = {Key}")]
    internal sealed class ColorOrderData : Lanvemex.Vision.Data.ItemDataBase, 
        ITableItemColorAssignmentRw, ITableItemColorAssignment
    {
        /// <summary>
        /// The color mappings
        /// </summary>
        private ObservableDictionary<Key16, Key16> colorMappings;

        /// <summary>
        /// Initializes a new instance of the <see cref="ColorOrderData"/> class.
        /// </summary>
        public ColorOrderData()
        {
            // The mapping dictionary is observable so that any edit made through the writable
            // ColorMappings view, not only AddColorMapping, marks the item as changed.
            this.colorMappings = new ObservableDictionary<Key16, Key16>();
            // Re-subscribe whenever colorMappings is replaced; a dictionary without this handler
            // would change without setting the changed flag.
            this.colorMappings.Changed += this.OnColorMappingsChanged;
        }

        /// <summary>
        /// Gets the 'Kind' of the item.
        /// </summary>
        /// <value>
        /// The 'Kind' of the item.
        /// </value>
        public override TableKind Kind => TableKind.ColorAssignment;

        /// <summary>
        /// Gets the colors being mapped.
        /// </summary>
        /// <value>
        /// The color mappings.
        /// </value>
        ReadOnlyDictionary<Key16, Key16> ITableItemColorAssignment.ColorMappings => new ReadOnlyDictionary<Key16, Key16>(this.colorMappings);

        /// <summary>
        /// Gets the color mappings.
        /// </summary>
        /// <value>
        /// The color mappings.
        /// </value>
        IDictionary<Key16, Key16> ITableItemColorAssignmentRw.ColorMappings => this.colorMappings;

        /// <summary>
        /// Gets a value indicating whether any color mappings exist.
        /// </summary>
        /// <value>
        ///   <c>true</c> if any; otherwise, <c>false</c>.
        /// </value>
        public bool IsAnyMapping => this.colorMappings.Count > 0;

        /// <summary>
        /// Adds the color mapping.
        /// </summary>
        /// <param name="sourceKey">The source key.</param>
        /// <param name="mappedKey">The mapped key.</param>
        public void AddColorMapping(Key16 sourceKey, Key16 mappedKey)
        {
            // Adding a source key that already exists throws from the dictionary, so a file with a
            // repeated source color fails while loading.
            this.colorMappings.Add(sourceKey, mappedKey);
            this._changeInfo.IsValue = true;
        }

        /// <summary>
        /// Creates a semi-deep copy of this instance, where the copy is mutable.
        /// </summary>
        public override ITableItemBaseRw LanvemexClone()
        {
            // MemberwiseClone shares reference fields, so the dictionary is copied below; without
            // that, edits to the clone would alter this instance's mappings.
            ColorOrderData region = (ColorOrderData)this.MemberwiseClone();
            // The new dictionary gets the clone's change handler, as the constructor's dictionary
            // gets this instance's.
            region.colorMappings = new ObservableDictionary<Key16, Key16>(this.colorMappings);
            region.colorMappings.Changed += region.OnColorMappingsChanged;
            return region;
        }

        /// <summary>
        /// Gets a mutable version of this instance.
        /// </summary>
        /// <returns>A mutable clone of <see cref="ColorOrderData"/> instance.</returns>
        public ITableItemColorAssignmentRw GetWriteable() => (ITableItemColorAssignmentRw)this.LanvemexClone();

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
            // A schema id of zero means this table is not part of the output; Save then writes
            // nothing and returns null.
            int version = schema.GetVersion(BC.Nodes.Patterndata.SchemaName);
            if (version != 0)
            {
                targetNode.SetAttributeValue(SerializedName.v, version);
                // Only the Pat40 layout is written; any other nonzero version throws rather than
                // writing a layout Load cannot read.
                if (version == BC.Nodes.Patterndata.Pat40Version)
                {
                    // Each mapping becomes one child element holding the source key and the mapped
                    // key, so an empty dictionary writes no children.
                    foreach (var item in this.colorMappings)
                    {
                        var colorNode = new System.Xml.Linq.XElement(SerializedName.t1.ToString());
                        colorNode.SetAttributeValue(SerializedName.t0, item.Key);
                        colorNode.SetAttributeValue(SerializedName.n0, item.Value);
                        targetNode.Add(colorNode);
                    }
                }
                else
                {
                    throw BYO.J(this.GetType().Name + $"Complex local data scenario not supported. Local data version - {version}");
                }

                // Base-table data is saved in its own child element, which Load hands back to the
                // base reader.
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
            // A node without a version attribute is reported as a fatal format error and nothing
            // is loaded.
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
                    // Descendants visits nested elements too, so anything inside the base child
                    // element is also checked here and reported as unexpected.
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
                            case SerializedName.t1:
                                // Missing or unparsable attributes leave the default key, and the
                                // mapping is still added with that value.
                                Key16 source = default(Key16);
                                Key16 mapped = default(Key16);
                                foreach (var itemAttribute in item.Attributes())
                                {
                                    SerializedName attribType;
                                    // Attribute names are matched ignoring case, while element
                                    // names above are matched case-sensitively.
                                    if (System.Enum.TryParse(itemAttribute.Name.ToString(), true, out attribType))
                                    {
                                        switch (attribType)
                                        {
                                            case SerializedName.t0:
                                                {
                                                    if (!Key16.TryParse(itemAttribute.Value, out source))
                                                    {
                                                        node.Document.AddFileReporting(node.Name.ToString(), attribType, Lanvemex.Components.Data.PatternData.FileReport.ErrorType.WrongTypeInformation);
                                                    }

                                                    break;
                                                }

                                            case SerializedName.n0:
                                                {
                                                    if (!Key16.TryParse(itemAttribute.Value, out mapped))
                                                    {
                                                        node.Document.AddFileReporting(node.Name.ToString(), attribType, Lanvemex.Components.Data.PatternData.FileReport.ErrorType.WrongTypeInformation);
                                                    }

                                                    break;
                                                }

                                            default:
                                                node.Document.AddFileReporting(node.Name.ToString(), itemAttribute.Name.ToString(), Lanvemex.Components.Data.PatternData.FileReport.WarningType.UnexpectedContent);
                                                break;
                                        }
                                    }
                                }

                                this.AddColorMapping(source, mapped);
                                break;

                            case SerializedName.b:
                                // A failure in the base data aborts the whole load, unlike the
                                // content warnings, which only report and continue.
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
                    // An unknown version is reported as fatal, yet the method still returns true
                    // with no data loaded.
                    node.Document.AddFileReporting(node.Name.ToString(), BC.Reporting.PatternDataXml.SerializeVersionUnsupported, Lanvemex.Components.Data.PatternData.FileReport.ErrorType.MissingInformation, true);
                    break;
            }

            return true;
        }

        /// <summary>
        /// Handles changes of the color mappings.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="ObservableEventArgs"/> instance containing the event data.</param>
        private void OnColorMappingsChanged(object sender, System.Collections.ObjectModel.ObservableEventArgs e)
        {
            this._changeInfo.IsValue = true;
        }

        /// <summary>
        /// Type that represents XML serialized names.
        /// </summary>
        private enum SerializedName
        {
            /// <summary>
            /// The source color
            /// </summary>
            t0,

            /// <summary>
            /// The color map
            /// </summary>
            t1,

            /// <summary>
            /// The version
            /// </summary>
            v,

            /// <summary>
            /// The destination color
            /// </summary>
            n0,

            /// <summary>
            /// The table root
            /// </summary>
            b
        }
    }
}
