/*
 * Holds one size's value for a table row, a shape size id and a length in centimeters, and saves
 * and loads it as an XML element under storage schema version 1.2. Both setters take the same
 * path: when a database reference is present, the old and new value go to the transaction manager;
 * then the field is assigned, the database is marked modified and Changed is fired with the
 * property that changed. Process replays recorded undo and redo steps through those same setters.
 * UpdateDatabaseReferenceTo lets the owning row attach the database when the item joins its
 * collection and detach it when the item leaves.
 */
using System;
using System.Collections.Generic;
using Lanvemex.Components.Native;
using Lanvemex.Components.Data;
using System.Runtime.CompilerServices;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Tables;
using System.Xml.Linq;
using System.Globalization;
using static Lanvemex.Components.Data.PatternData.FileReport;
using MaterialDataRef = Lanvemex.Components.Data.PatternData.IModifyEnqueue;

namespace Lanvemex.Components
{
    internal sealed partial class SizeSpecificMeasurementOrFormulaData : ISizeSpecificMeasurementOrFormulaData, IDataContractRef, IDataContract
    {
        /// <summary>
        /// Null for an item not yet added to a row's collection, which is how
        /// CreateSizeSpecificMeasurementOrFormulaData builds it. While null, the setters neither
        /// record undo steps nor mark anything modified.
        /// </summary>
        private MaterialDataRef database;
        private Guid shapeSizeId;
        private double lengthInCm;

        public SizeSpecificMeasurementOrFormulaData( MaterialDataRef database )
        {
            this.database = database;
        }

        #region Implementation of IXmlSave

        /// <summary>
        /// Writes the fields as attributes of targetNode. Version 1.1 stores nothing and returns
        /// null, and any version other than 1.1 or 1.2 throws.
        /// </summary>
        public XElement Save( IStorageSchema schema, XElement targetNode )
        {
            switch ( schema.GetVersion( StorageSchemaKind.LanvemexStorageSchemaBaseVersion ) )
            {
                default:
                    throw new NotSupportedException( GetType().ToString() + ": Version=" + ( schema.GetVersion( StorageSchemaKind.LanvemexStorageSchemaBaseVersion ).ToString() ) );
                case LanvemexStorageSchemaVersion.Version_1_1:
                    return null;
                case LanvemexStorageSchemaVersion.Version_1_2:

                    // Because this type will never be instantiated standalone but always as part of another top type we 
                    // don't need to write out a typeVersion into the item node, since the it is within the TopCollection
                    // and the TopCollection itself will have a typeVersion attribute as well as this type have a custom
                    // class name that's explicit.

                    targetNode.SetAttributeValue( SizeSpecificMeasurementOrFormulaDataFileAttributes.v, LanvemexStorageSchemaVersion.Version_1_2 );

                    // Default values are left out. An empty id or a length of 0 writes no
                    // attribute, and Load then leaves that field at its current value.
                    if ( shapeSizeId.NotEquals( Guid.Empty ) )
                        targetNode.SetAttributeValue( SizeSpecificMeasurementOrFormulaDataFileAttributes.t0, shapeSizeId );

                    if ( lengthInCm.NotEquals( 0 ) )
                        targetNode.SetAttributeValue( SizeSpecificMeasurementOrFormulaDataFileAttributes.t1, lengthInCm );

                    return CastHelper.IsNotObjectNullAndIsNotEmpty( targetNode ) ? targetNode : null;

            }
        }

        /// <summary>
        /// Reads the attributes that Save writes. When the version attribute is missing or is not
        /// 1.2, it reports WrongSchemaVersion and returns false, and the owning row's load then
        /// stops.
        /// </summary>
        public bool Load( XElement node )
        {
            var version = node.GetEnumAttributeValue( SizeSpecificMeasurementOrFormulaDataFileAttributes.v );

            if ( version.HasValue )
            {
                switch ( version.Value )
                {
                    case LanvemexStorageSchemaVersion.Version_1_2:
                        {
                            foreach ( var att in node.Attributes() )
                            {
                                SizeSpecificMeasurementOrFormulaDataFileAttributes sizeSpecificMeasurementOrFormulaDataFileAttribute;

                                // Names are matched ignoring case. Enum.TryParse also accepts
                                // numeric text, so "0" maps to t0, while an undefined number such
                                // as "9" parses but reaches the default branch and is only warned
                                // about.
                                if ( Enum.TryParse( att.Name.LocalName, true, out sizeSpecificMeasurementOrFormulaDataFileAttribute ) )
                                {
                                    switch ( sizeSpecificMeasurementOrFormulaDataFileAttribute )
                                    {
                                        case SizeSpecificMeasurementOrFormulaDataFileAttributes.t0:
                                            // A failed parse writes Guid.Empty into the field
                                            // through the out argument, so a corrupt id also
                                            // clears any earlier value.
                                            if ( !Guid.TryParse( att.Value, out shapeSizeId ) )
                                                node.Name.LocalName.AddError( att.Name.LocalName, ErrorType.CorruptedXmlAttributeValue );
                                            break;
                                        case SizeSpecificMeasurementOrFormulaDataFileAttributes.t1:
                                            // Parsed with the invariant culture, so "12.5" reads
                                            // as 12.5 on any machine, while "12,5" fails. A failed
                                            // parse sets the length to 0 through the out argument.
                                            if ( !double.TryParse( att.Value, NumberStyles.Float, NumberFormatInfo.InvariantInfo, out lengthInCm ) )
                                                node.Name.LocalName.AddError( att.Name.LocalName, ErrorType.CorruptedXmlAttributeValue );
                                            break;
                                        case SizeSpecificMeasurementOrFormulaDataFileAttributes.v:
                                            // Already read by GetVersion
                                            break;
                                        default:
                                            node.Name.LocalName.AddWarning( att.Name.LocalName, WarningType.IgnoringUnknownAttributeValue );
                                            break;
                                    }
                                }
                                else
                                    node.Name.LocalName.AddWarning( att.Name.LocalName, WarningType.IgnoringUnknownAttributeValue );
                            }
                        }
                        // Returns true even when attributes were reported as corrupt or unknown;
                        // those reports go only to the file report.
                        return true;
                }
            }

            node.Name.LocalName.AddError( "vNo", ErrorType.WrongSchemaVersion );
            return false;
        }

        #endregion

        #region Implementation of IXmlProcessor

        /// <summary>
        /// Applies an undo or redo step. Redo takes the recorded new value and any other process
        /// type takes the old one, and the value is assigned through the property so it is
        /// signalled again. A step whose Property is not one of this class's properties is ignored.
        /// </summary>
        public void Process( IDataTaskRef dataTaskRef, ProcessType processType )
        {
            var changeDataProperty = dataTaskRef.Property as SizeSpecificMeasurementOrFormulaDataProperties?;

            if ( changeDataProperty.HasValue )
            {
                switch ( changeDataProperty.Value )
                {
                    case SizeSpecificMeasurementOrFormulaDataProperties.ShapeSizeId:
                        ShapeSizeId = processType == ProcessType.Redo ? ( ( IDataTaskRef<Guid> ) dataTaskRef ).NewValue : ( ( IDataTaskRef<Guid> ) dataTaskRef ).OldValue;
                        break;
                    case SizeSpecificMeasurementOrFormulaDataProperties.LengthInCm:
                        LengthInCm = processType == ProcessType.Redo ? ( ( IDataTaskRef<double> ) dataTaskRef ).NewValue : ( ( IDataTaskRef<double> ) dataTaskRef ).OldValue;
                        break;
                    default:
                        throw new NotSupportedException( );
                }
            }
        }

        #endregion
        #region ISizeSpecificMeasurementOrFormulaData interface support

        #region ShapeSizeId

        public Guid ShapeSizeId
        {
            get
            {
                return this.shapeSizeId;
            }
            set
            {
                // Assigning the current value does nothing, so it produces no undo step, no
                // modified mark and no event.
                if ( shapeSizeId != value )
                {
                    // The field still holds the old value when it is recorded. The event fires
                    // only after the assignment, so handlers read the new value.
                    RecordChange( shapeSizeId, value, SizeSpecificMeasurementOrFormulaDataProperties.ShapeSizeId );
                    shapeSizeId = value;
                    database?.SetModified();
                    SignalThat( SizeSpecificMeasurementOrFormulaDataProperties.ShapeSizeId );
                }
            }
        }

        #endregion
        #region LengthInCm

        public double LengthInCm
        {
            get
            {
                return this.lengthInCm;
            }
            set
            {
                // Compared with the NotEquals helper rather than !=; otherwise the same order as
                // the ShapeSizeId setter.
                if ( lengthInCm.NotEquals( value ) )
                {
                    RecordChange( lengthInCm, value, SizeSpecificMeasurementOrFormulaDataProperties.LengthInCm );
                    lengthInCm = value;
                    database?.SetModified();
                    SignalThat( SizeSpecificMeasurementOrFormulaDataProperties.LengthInCm );
                }
            }
        }

        #endregion

        /// <summary>
        /// The number of lines the size's row takes in the measurement table (kept as set).
        /// </summary>
        public ushort GUILineCount { get; set; }

        /// <summary>
        /// The index of the entry in the size list it is chosen from (kept as set).
        /// </summary>
        public int ListItemIndex { get; set; }

        /// <summary>
        /// Like GUILineCount, ListItemIndex, DecimalPlaces, SizeType and ValueType, this is not
        /// written by Save, read by Load or copied by CopyTo, and setting it records no undo step
        /// and fires no event.
        /// </summary>
        public int ValueId { get; set; }

        /// <summary>
        /// The count of decimal places the value is shown with (kept as set).
        /// </summary>
        public int DecimalPlaces { get; set; }

        public Guid SizeType { get; set; }

        public Lanvemex.Components.Data.WellKnownData.ValueType ValueType { get; set; }

        #endregion

        #region Implementation of IDataContractRef

        /// <summary>
        /// Holds the Changed subscriptions; SignalThat fires it with this item as the sender.
        /// </summary>
        private readonly WeakEvent changed = new WeakEvent( );

        /// <summary>
        /// Occurs when a data change was made.
        /// </summary>
        public event EventHandler<EventArgs<SizeSpecificMeasurementOrFormulaDataProperties>> Changed
        {
            add
            {
                changed.Add( value );
            }
            remove
            {
                changed.Remove( value );
            }
        }

        #endregion

        #region Implementation of IDataContract

        /// <summary>
        /// Copies only the two stored values, through the target's setters. The target therefore
        /// records its own undo steps only if it already has a database, and fires its own Changed
        /// event.
        /// </summary>
        public void CopyTo( ISizeSpecificMeasurementOrFormulaData target )
        {
            target.ShapeSizeId = shapeSizeId;
            target.LengthInCm = lengthInCm;
        }

        #endregion

        #region Supporting methods

        /// <summary>
        /// Called with the row's database when the item is added and with null when it is removed,
        /// so only items inside a collection take part in undo and modified tracking.
        /// </summary>
        internal void UpdateDatabaseReferenceTo( MaterialDataRef database )
        {
            this.database = database;
        }

        private void SignalThat( SizeSpecificMeasurementOrFormulaDataProperties property )
        {
            changed.FireEvent( this, new EventArgs<SizeSpecificMeasurementOrFormulaDataProperties>( property ) );
        }

        /// <summary>
        /// The database check comes first, so a detached item never reaches the transaction
        /// manager. The manager instance itself may also be absent, in which case nothing is
        /// recorded.
        /// </summary>
        private void RecordChange<T>( T oldValue, T newValue, Enum property )
        {
            if ( database != null )
                TransactionManager.Instance?.AddDataTaskElementIfTransactionIsOpen<T>( this, oldValue, newValue, property );
        }

        /// <summary>
        /// Names of the stored attributes.
        /// </summary>
        private enum SizeSpecificMeasurementOrFormulaDataFileAttributes
        {
            /// <summary>
            /// The member names are the attribute names in the file, and Load matches attributes by
            /// these names, so renaming a member stops files saved earlier from loading that value.
            /// </summary>
            t0 = 0, // Shape size id
            t1 = 1, // Length in cm
            v = 2,  // Version number
        }

        #endregion
    }
}
