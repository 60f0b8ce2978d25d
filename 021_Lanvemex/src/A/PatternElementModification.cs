namespace A
{
    using System;
    using System.Globalization;
    using System.Xml.Linq;
    using Lanvemex.Components.Data.PatternData;
    using static Lanvemex.Components.Data.PatternData.FileReport;
    using Lanvemex.Components.Data.PatternData.PatternElement;

    /// <summary>
    /// Implements an element of a job's modification history list.
    /// </summary>
    [global::System.Diagnostics.DebuggerDisplayAttribute( "PatternElementModification: {Processor}, {Timestamp}: {Modification}" )]
    sealed class PatternElementModificationHistoryItem : Lanvemex.Vision.Data.PatternData.MetaData, IPatternElementModificationHistoryItem
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PatternElementModificationHistoryItem"/> class.
        /// </summary>
        public PatternElementModificationHistoryItem()
            : base()
        {
        }

        /// <summary>
        /// Clones this instance.
        /// </summary>
        /// <returns>The replica.</returns>
        public IPatternElementModificationHistoryItem LanvemexClone()
        {
            var result = new PatternElementModificationHistoryItem();
            // The clone starts as an empty instance and CopyMetaDataTo fills it from this one.
            this.CopyMetaDataTo( result );
            return result;
        }
        #region -----Members-----

        public string Processor
        {
            get
            {
                // Each getter returns a fixed default when the property was never set, so callers
                // never see a missing value; HasProperty distinguishes unset from a value equal to
                // that default.
                if( this.HasMetaData( PropertyName.Processor ) )
                {
                    return this.GetMetaData<string>( PropertyName.Processor );
                }

                return string.Empty;
            }

            set
            {
                this.SetMetaData<string>( PropertyName.Processor, value, true );
            }
        }

        /// <summary>
        /// Gets or sets the date when the operation with this job occurred.
        /// </summary>
        public DateTime Timestamp
        {
            get
            {
                if( this.HasMetaData( PropertyName.Timestamp ) )
                {
                    return this.GetMetaData<DateTime>( PropertyName.Timestamp );
                }

                return System.DateTime.MinValue;
            }

            set
            {
                // The last argument is the text used when the value is unknown; for the timestamp
                // it depends on the current culture.
                this.SetMetaData<DateTime>( PropertyName.Timestamp, value, true );
            }
        }

        public string TimestampAsText
        {
            get
            {
                if( this.HasMetaData( PropertyName.Timestamp ) )
                {
                    var ret = this.GetMetaData<DateTime>( PropertyName.Timestamp );
                    // The "G" format uses the current culture, so this text is for display only
                    // and is not the stored form.
                    return ret.ToString( "G", CultureInfo.CurrentCulture );
                }

                return string.Empty;
            }
        }

        public string Version
        {
            get
            {
                if( this.HasMetaData( PropertyName.Version ) )
                {
                    return this.GetMetaData<string>( PropertyName.Version );
                }

                return string.Empty;
            }

            set
            {
                this.SetMetaData<string>( PropertyName.Version, value, true );
            }
        }

        public HistoryClassification Modification
        {
            get
            {
                if( this.HasMetaData( PropertyName.Modification ) )
                {
                    return this.GetMetaData<HistoryClassification>( PropertyName.Modification );
                }

                return HistoryClassification.None;
            }

            set
            {
                this.SetMetaData<HistoryClassification>( PropertyName.Modification, value, true );
            }
        }

        #endregion
        #region -----IDataContract-----

        /// <summary>
        /// Save this instance to the specified node in the schema based XML platform.
        /// </summary>
        /// <param name="schema">The schema containing the datacontract definition.</param>
        /// <param name="targetNode">The target node where the instance is to be stored.</param>
        /// <returns>
        /// The node containing the contents of the instance after the save operation or
        /// <c>null</c> if the save process failed.
        /// </returns>
        public override XElement Save( IStorageSchema schema, XElement targetNode )
        {
            // A version of DataContractAbsent means the schema has no contract for this type, so
            // nothing is written and null is returned.
            int schemaVersion = schema.GetVersion( DataContractType.LanvemexModificationItem );
            if( schemaVersion != DataContractAbsent )
            {
                // The contract version is stored on the node itself as an attribute or value,
                // separate from the Version child element that holds the program version.
                targetNode.SetAttribute( PropertyName.Version, schemaVersion );

                if( schemaVersion == ModificationHistoryItemVersion )
                {
                    // Each property is written only when it has been set, so an unset property
                    // stays unset after a save and load round trip rather than taking its getter
                    // default.
                    if( this.HasMetaData( PropertyName.Processor ) )
                    {
                        var subNode = new XElement( ( PropertyName.Processor ).ToString() );
                        subNode.Add( this.Processor );
                        targetNode.Add( subNode );
                    }

                    if( this.HasMetaData( PropertyName.Timestamp ) )
                    {
                        var subNode = new XElement( ( PropertyName.Timestamp ).ToString() );
                        // The timestamp is stored as raw ticks, so the text is culture
                        // independent; Load reads it back with long.TryParse and new
                        // DateTime(ticks).
                        subNode.Add( this.Timestamp.Ticks );
                        targetNode.Add( subNode );
                    }

                    if( this.HasMetaData( PropertyName.Version ) )
                    {
                        var subNode = new XElement( ( PropertyName.Version ).ToString() );
                        subNode.Add( this.Version );
                        targetNode.Add( subNode );
                    }

                    if( this.HasMetaData( PropertyName.Modification ) )
                    {
                        var subNode = new XElement( ( PropertyName.Modification ).ToString() );
                        // The enum is written by name, so renaming a HistoryClassification member
                        // makes older files fail to parse on load.
                        subNode.Add( this.Modification.ToString() );
                        targetNode.Add( subNode );
                    }
                }
                else
                {
                    throw new NotSupportedException( $@"Unsupported PatternElementModification version {schemaVersion} in {this.GetType().Name}.");
                }

                // Save the contents of this node and return it to the caller.
                return targetNode;
            }

            return null;
        }

        /// <summary>
        /// Load this instance from the specified node.
        /// The instance must have been saved using this Version of the graph.
        /// </summary>
        /// <param name="node">The node where the instance is to be retrieved from.</param>
        /// <returns>
        /// <c>true</c> if the load process was successful,
        /// <c>false</c> otherwise.
        /// </returns>
        public override bool Load( XElement node )
        {
            var version = node.GetIntAttribute( PropertyName.Version );
            // A missing version, or any version other than ModificationHistoryItemVersion, is
            // reported as a missing schema and no properties are read.
            if( version.HasValue && version.Value == ModificationHistoryItemVersion )
            {
                // Enumerate the children of the item node to read the properties ...
                foreach( var subNode in node.Elements() )
                {
                    // Child element names must match a PropertyName member exactly; any other
                    // element is reported as a warning and skipped, so the remaining properties
                    // still load.
                    if( !Enum.TryParse( subNode.Name.LocalName, out PropertyName prop ) )
                    {
                        node.Name.LocalName.AddWarning( subNode.Name.LocalName, WarningType.UnknownProperty );
                        continue;
                    }

                    switch( prop )
                    {
                        case PropertyName.Processor:
                            this.Processor = subNode.Value;
                            break;

                        case PropertyName.Timestamp:
                            // Text that is not a whole number, such as a culture formatted date,
                            // fails here and leaves Timestamp unchanged.
                            if( long.TryParse( subNode.Value, out long date ) )
                            {
                                try
                                {
                                    // The DateTime constructor throws for tick counts outside its
                                    // valid range, for example a negative number, which is
                                    // reported as an invalid value instead of aborting the load.
                                    this.Timestamp = new DateTime( date );
                                }
                                catch
                                {
                                    node.Name.LocalName.AddError( prop.ToString(), ErrorType.InvalidValue, false );
                                }
                            }
                            else
                            {
                                node.Name.LocalName.AddError( prop.ToString(), ErrorType.InvalidValue, false );
                            }

                            break;

                        case PropertyName.Version:
                            this.Version = subNode.Value;
                            break;

                        case PropertyName.Modification:
                            if( Enum.TryParse( subNode.Value, out HistoryClassification modification ) )
                            {
                                this.Modification = modification;
                            }
                            else
                            {
                                node.Name.LocalName.AddError( prop.ToString(), ErrorType.InvalidValue, false );
                            }

                            break;

                        default:
                            // Reached for Count, which is a PropertyName member but not a stored
                            // property.
                            node.Name.LocalName.AddWarning( prop.ToString(), WarningType.UnknownProperty );
                            break;
                    }
                }
            }
            else
            {
                node.Name.LocalName.AddError( "schema", ErrorType.SchemaMissing, false );
            }

            // The result is true even when errors or warnings were reported; problems reach the
            // caller only through the report.
            return true;
        }
        #endregion

        /// <summary>
        /// The schema's version when it holds no entry for the history item, and the one version
        /// this item writes and reads.
        /// </summary>
        private const int DataContractAbsent = 0;

        private const int ModificationHistoryItemVersion = 1;

        enum PropertyName
        {
            Processor,
            Timestamp,
            Version,
            Modification,

            /// <summary>
            /// Count is not stored; it is listed here so it follows the real properties.
            /// </summary>
            Count
        }
    }
}
