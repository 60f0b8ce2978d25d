/*
 * Base for a measurement or formula row of a table. It holds a description, a color, a shape type
 * control id, an index, a print flag and a list of size-specific values. PC writes and reads these
 * under schema version 1.2, with each size item in an n0 child element and the inherited data in a
 * b child element. Each setter, and each add or remove, passes the change to ZA and calls
 * SetModified on cap when cap is set. It then calls KC for a property, or raises the
 * collection-changed event for the list. Process replays those steps for undo and redo.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanvemex.Components.Native;
using Lanvemex.Components.Data;
using System.Runtime.CompilerServices;
using System.Collections;
using System.ComponentModel;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Tables;
using System.Xml.Linq;
using static Lanvemex.Components.Data.PatternData.FileReport;
using Lanvemex.Vision;

namespace Lanvemex.Components
{
    internal abstract partial class TableItemRefMeasurementOrFormulaBase : FJD, ITableItemRefMeasurementOrFormulaBase
    {
        private Guid shapeTypeControlId;
        private int index;
        private bool isPrintOut;
        private readonly WeakEvent sizeSpecificMeasurementOrFormulaDataCollectionChanged = new WeakEvent( );
        /// <summary>
        /// The size items this row owns. Items added through
        /// AddSizeSpecificMeasurementOrFormulaData are pointed at cap and removed items are
        /// detached, so membership here decides whether an item's edits are tracked.
        /// </summary>
        private readonly List<SizeSpecificMeasurementOrFormulaData> sizeOrFormulaDataCollection = new List<SizeSpecificMeasurementOrFormulaData>( );
        /// <summary>
        /// Black doubles as the unset value: the save overload of PC omits it and SetDefaultValues
        /// replaces it.
        /// </summary>
        private DataColor itemColor = DataColor.Black;
        private string description = string.Empty;

        protected TableItemRefMeasurementOrFormulaBase( global::A.TableRefCollectionBase table ) : base( table )
        {
        }

        /// <summary>
        /// Called by every property setter in this class after the field is assigned and cap is
        /// marked modified, with the property that changed.
        /// </summary>
        protected abstract void KC( TableItemRefMeasurementOrFormulaBaseProperties property );

        #region Implementation of IXmlSave

        /// <summary>
        /// Writes the row into targetNode. Version 1.1 returns null without writing, and any
        /// version other than 1.1 or 1.2 throws NotSupportedException.
        /// </summary>
        internal XElement PC( IStorageSchema schema, XElement targetNode )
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

                    targetNode.SetAttributeValue( TableItemRefMeasurementOrFormulaBaseFileAttributes.v, LanvemexStorageSchemaVersion.Version_1_2 );

                    // Each attribute is written only when it differs from its default. A null and
                    // an empty description are both omitted, and on load the field keeps its
                    // current value, which is empty for a new row.
                    if ( !string.IsNullOrEmpty( description ) )
                        targetNode.SetAttributeValue( TableItemRefMeasurementOrFormulaBaseFileAttributes.t0, description );

                    if ( itemColor != DataColor.Black )
                        targetNode.SetAttributeValue( TableItemRefMeasurementOrFormulaBaseFileAttributes.t1, itemColor.ToHex() );

                    if ( shapeTypeControlId.NotEquals( Guid.Empty ) )
                        targetNode.SetAttributeValue( TableItemRefMeasurementOrFormulaBaseFileAttributes.t2, shapeTypeControlId );

                    if ( index != 0 )
                        targetNode.SetAttributeValue( TableItemRefMeasurementOrFormulaBaseFileAttributes.t3, index );

                    // Only true is written. XML conversion stores it as the text "true", which
                    // bool.TryParse reads back.
                    if ( isPrintOut )
                        targetNode.SetAttributeValue( TableItemRefMeasurementOrFormulaBaseFileAttributes.t4, isPrintOut );


                    // Items go out as n0 children in list order, so loading re-adds them in the
                    // same order. An item whose Save returns null adds nothing, because
                    // XContainer.Add ignores null content.
                    foreach ( var sizeOrFormulaData in sizeOrFormulaDataCollection )
                        targetNode.Add( sizeOrFormulaData.Save( schema, new XElement( TableItemRefMeasurementOrFormulaBaseFileAttributes.n0.ToString() ) ) );
                    // The inherited data goes after the items into its own b child, which the load
                    // overload passes to base.Load.
                    targetNode.Add( base.Save( schema, new XElement( TableItemRefMeasurementOrFormulaBaseFileAttributes.b.ToString() ) ) );
                    return targetNode;

            }
        }

        /// <summary>
        /// Reads a node written by the save overload, attributes first and then child elements.
        /// Returns false when the version attribute is missing, an n0 item fails to load or
        /// base.Load fails. In the last two cases the items read so far stay in the list.
        /// </summary>
        internal bool PC( XElement node )
        {
            var version = node.GetEnumAttributeValue( TableItemRefMeasurementOrFormulaBaseFileAttributes.v );

            if ( version.HasValue )
            {
                switch ( version.Value )
                {
                    case LanvemexStorageSchemaVersion.Version_1_2:
                        {
                            foreach ( var att in node.Attributes() )
                            {
                                TableItemRefMeasurementOrFormulaBaseFileAttributes tableItemRefMeasurementOrFormulaBaseFileAttribute;

                                // Unlike child element names, attribute names are matched
                                // case-sensitively. An attribute named n0 or b parses but reaches
                                // the default branch and is only warned about.
                                if ( Enum.TryParse( att.Name.LocalName, out tableItemRefMeasurementOrFormulaBaseFileAttribute ) )
                                {
                                    switch ( tableItemRefMeasurementOrFormulaBaseFileAttribute )
                                    {
                                        case TableItemRefMeasurementOrFormulaBaseFileAttributes.v:
                                            // Already read by GetVersion
                                            break;
                                        case TableItemRefMeasurementOrFormulaBaseFileAttributes.t0:
                                            description = att.Value;
                                            break;
                                        case TableItemRefMeasurementOrFormulaBaseFileAttributes.t1:
                                            try
                                            {
                                                // If Parse throws, the error is reported with the
                                                // raw value and the exception text, and itemColor
                                                // keeps its previous value.
                                                itemColor = DataColor.Parse( att.Value );
                                            }
                                            catch ( Exception ex )
                                            {
                                                node.Name.LocalName.AddError( tableItemRefMeasurementOrFormulaBaseFileAttribute, ErrorType.CorruptedXmlAttributeValue, att.Value + "Cannot convert into " + typeof( DataColor ) + " because:" + ex.ToString() );
                                            }
                                            break;
                                        case TableItemRefMeasurementOrFormulaBaseFileAttributes.t2:
                                            // Here and for t3 and t4, a failed TryParse still
                                            // overwrites the field with the type's default through
                                            // the out argument (Guid.Empty, 0 or false) before the
                                            // error is reported.
                                            if ( !Guid.TryParse( att.Value, out shapeTypeControlId ) )
                                                node.Name.LocalName.AddError( tableItemRefMeasurementOrFormulaBaseFileAttribute, ErrorType.CorruptedXmlAttributeValue );
                                            break;
                                        case TableItemRefMeasurementOrFormulaBaseFileAttributes.t3:
                                            if ( !int.TryParse( att.Value, out index ) )
                                                node.Name.LocalName.AddError( tableItemRefMeasurementOrFormulaBaseFileAttribute, ErrorType.CorruptedXmlAttributeValue );
                                            break;
                                        case TableItemRefMeasurementOrFormulaBaseFileAttributes.t4:
                                            if ( !bool.TryParse( att.Value, out isPrintOut ) )
                                                node.Name.LocalName.AddError( tableItemRefMeasurementOrFormulaBaseFileAttribute, ErrorType.CorruptedXmlAttributeValue );
                                            break;
                                        default:
                                            node.Name.LocalName.AddWarning( tableItemRefMeasurementOrFormulaBaseFileAttribute, WarningType.IgnoringUnknownAttributeValue );
                                            break;
                                    }
                                }
                                else
                                    node.Name.LocalName.AddWarning( att.Name.LocalName, WarningType.IgnoringUnknownAttributeValue );
                            }
                        }

                        // Child names are matched ignoring case. Names that are not members of the
                        // enum are skipped without a report, while a child named after an
                        // attribute member such as t0 gets a warning.
                        foreach ( var nodeChild in node.Elements() )
                        {
                            TableItemRefMeasurementOrFormulaBaseFileAttributes tableItemRefMeasurementOrFormulaBaseSpecialization;
                            if ( Enum.TryParse( nodeChild.Name.LocalName, true, out tableItemRefMeasurementOrFormulaBaseSpecialization ) )
                            {
                                switch ( tableItemRefMeasurementOrFormulaBaseSpecialization )
                                {
                                    case TableItemRefMeasurementOrFormulaBaseFileAttributes.n0:
                                        {
                                            // The new item starts without a database, so loading
                                            // it records nothing.
                                            // AddSizeSpecificMeasurementOrFormulaData then points
                                            // it at cap, passes an Added step to ZA and raises the
                                            // collection-changed event.
                                            var item = CreateSizeSpecificMeasurementOrFormulaData();
                                            if ( !item.Load( nodeChild ) )
                                                return false;
                                            AddSizeSpecificMeasurementOrFormulaData( item );
                                            break;
                                        }
                                    case TableItemRefMeasurementOrFormulaBaseFileAttributes.b:
                                        if ( !base.Load( nodeChild ) )
                                            return false;
                                        break;
                                    default:
                                        node.Name.LocalName.AddWarning( tableItemRefMeasurementOrFormulaBaseSpecialization.ToString(), WarningType.IgnoringUnknownAttributeValue );
                                        break;
                                }
                            }
                        }
                        break;
                    default:
                        "TableItemRefMeasurementOrFormulaBase".AddError( "vNo", ErrorType.WrongSchemaVersion );
                        break;
                }
            }
            else
            {
                // A node with no version attribute is reported as invalid stored information, a
                // different error from the one for an unrecognized version.
                node.Name.LocalName.AddError( node.Name.LocalName, ErrorType.InvalidStoredInformation );
                return false;
            }

            return true;
        }

        #endregion

        #region ISizeSpecificMeasurementOrFormulaData interface support

        /// <summary>
        /// Occurs when the size or formula data collection has changed.
        /// </summary>
        public event EventHandler<EventArgs<SizeSpecificMeasurementOrFormulaDataChangeType, ISizeSpecificMeasurementOrFormulaData>> SizeSpecificMeasurementOrFormulaDataCollectionChanged
        {
            add
            {
                sizeSpecificMeasurementOrFormulaDataCollectionChanged.Add( value );
            }
            remove
            {
                sizeSpecificMeasurementOrFormulaDataCollectionChanged.Remove( value );
            }
        }

        #endregion

        #region Description

        /// <summary>
        /// All five setters follow one order. ZA gets the current field as the old value, the field
        /// is assigned, cap is marked modified if set, and KC is called last so it sees the new
        /// value. Assigning an equal value does nothing.
        /// </summary>
        public string Description
        {
            get
            {
                return description;
            }
            set
            {
                if ( this.description.NotEquals( value ) )
                {
                    ZA( description, value, TableItemRefMeasurementOrFormulaBaseProperties.Description );
                    description = value;
                    cap?.SetModified();
                    KC( TableItemRefMeasurementOrFormulaBaseProperties.Description );
                }
            }
        }

        #endregion
        #region ItemColor

        public DataColor ItemColor
        {
            get
            {
                return itemColor;
            }
            set
            {
                if ( this.itemColor != value )
                {
                    ZA( itemColor, value, TableItemRefMeasurementOrFormulaBaseProperties.ItemColor );
                    itemColor = value;
                    cap?.SetModified();
                    KC( TableItemRefMeasurementOrFormulaBaseProperties.ItemColor );
                }
            }
        }

        #endregion
        #region ShapeTypeControlId

        public Guid ShapeTypeControlId
        {
            get
            {
                return this.shapeTypeControlId;
            }
            set
            {
                if ( shapeTypeControlId != value )
                {
                    ZA( shapeTypeControlId, value, TableItemRefMeasurementOrFormulaBaseProperties.ShapeTypeControlId );
                    shapeTypeControlId = value;
                    cap?.SetModified();
                    KC( TableItemRefMeasurementOrFormulaBaseProperties.ShapeTypeControlId );
                }
            }
        }

        #endregion
        #region Index

        public int Index
        {
            get
            {
                return this.index;
            }
            set
            {
                if ( index != value )
                {
                    ZA( index, value, TableItemRefMeasurementOrFormulaBaseProperties.Index );
                    index = value;
                    cap?.SetModified();
                    KC( TableItemRefMeasurementOrFormulaBaseProperties.Index );
                }
            }
        }

        #endregion
        #region IsPrintOut

        public bool IsPrintOut
        {
            get
            {
                return this.isPrintOut;
            }
            set
            {
                if ( isPrintOut != value )
                {
                    ZA( isPrintOut, value, TableItemRefMeasurementOrFormulaBaseProperties.IsPrintOut );
                    isPrintOut = value;
                    cap?.SetModified();
                    KC( TableItemRefMeasurementOrFormulaBaseProperties.IsPrintOut );
                }
            }
        }

        #endregion
        #region Row fields of the later builds
        /// <summary>
        /// The row fields that the grading templates, the measurement import and the views set and
        /// read; kept as set.
        /// </summary>
        public bool IsOrzSensitive { get; set; }
        /// <summary>
        /// Like IsOrzSensitive, this and every property down to Is_single_factor_fixable are not
        /// written or read by PC and not copied by UC. Setting any of them calls neither ZA nor KC.
        /// </summary>
        public string UnitName { get; set; }
        public string Identifier { get; set; }
        public bool MarkerForMarkerLines { get; set; }
        public string Comment { get; set; }
        public string Expression { get; set; }
        public bool IsCustom { get; set; }
        public bool IsUserDefinedTag { get; set; }
        public bool IsHidden { get; set; }
        public int LabelKey { get; set; }
        public Guid When { get; set; }
        public string Notes { get; set; }
        /// <summary>
        /// Holds whichever single item is assigned; it is separate from sizeOrFormulaDataCollection
        /// and is not added to it.
        /// </summary>
        public ISizeSpecificMeasurementOrFormulaData SizeValuesData { get; set; }
        public int Id { get; set; }
        public Guid MeasurementType { get; set; }
        public string ExportMode { get; set; }
        public bool CheckGrading { get; set; }
        public string ConnectedByString { get; set; }
        public bool Calculated { get; set; }
        public string UsageType { get; set; }
        /// <summary>
        /// Implemented explicitly, so it is reachable only through an
        /// ITableItemRefMeasurementOrFormulaBase reference. The Kind read in SetDefaultValues
        /// therefore binds to a different member.
        /// </summary>
        string ITableItemRefMeasurementOrFormulaBase.Kind { get; set; }
        public string Context { get; set; }
        public InputKeys InputKey { get; set; }
        public int TemplateKey { get; set; }
        public Key16 BaseMeasurementKey { get; set; }
        public bool IsCommented { get; set; }
        public MeasurementTypeKind MeasurementTypeInfo { get; set; }
        public Guid RelatedMeasurementRef { get; set; }
        public int MeasurementName { get; set; }
        public int DecimalPlaces { get; set; }
        public Guid FormulaId { get; set; }
        public int Is_single_factor_fixable { get; set; }
        #endregion
        #region Size specific measurement or formula data collection

        /// <summary>
        /// Returns the live list, not a copy. Adding or removing items while a caller enumerates it
        /// makes that enumeration throw.
        /// </summary>
        public IEnumerable<ISizeSpecificMeasurementOrFormulaData> SizeSpecificMeasurementOrFormulaDataCollection
        {
            get
            {
                return sizeOrFormulaDataCollection;
            }
        }

        /// <summary>
        /// The item starts with no database, so setting its values before it is added records no
        /// undo steps; UC relies on this when it fills copies.
        /// </summary>
        public ISizeSpecificMeasurementOrFormulaData CreateSizeSpecificMeasurementOrFormulaData()
        {
            return new SizeSpecificMeasurementOrFormulaData( null );
        }

        public void AddSizeSpecificMeasurementOrFormulaData( ISizeSpecificMeasurementOrFormulaData value )
        {
            // Only this concrete class is accepted, and any other implementation of the interface
            // is ignored without error. No duplicate check is made, so the same instance added
            // twice is listed twice.
            if ( value is SizeSpecificMeasurementOrFormulaData data)
            {
                // The item is pointed at cap before ZA records the Added step, so edits made to it
                // afterwards are tracked with the row.
                data.UpdateDatabaseReferenceTo(cap);

                ZA<SizeSpecificMeasurementOrFormulaData>( null, data, SizeSpecificMeasurementOrFormulaDataChangeType.Added );
                sizeOrFormulaDataCollection.Add( data );

                cap?.SetModified();
                SignalWhenCollectionHasChanged( SizeSpecificMeasurementOrFormulaDataChangeType.Added, data );
            }
        }

        public bool RemoveSizeSpecificMeasurementOrFormulaData( ISizeSpecificMeasurementOrFormulaData value )
        {
            if ( value is SizeSpecificMeasurementOrFormulaData data)
            {
                // Nothing is recorded or signalled when the item is not in the list. List.Remove
                // takes out only the first occurrence.
                if ( sizeOrFormulaDataCollection.Remove( data ) )
                {
                    ZA<SizeSpecificMeasurementOrFormulaData>( data, null, SizeSpecificMeasurementOrFormulaDataChangeType.Removed );
                    // Detaching after the step is recorded stops the removed item from recording
                    // further edits or marking cap modified.
                    data.UpdateDatabaseReferenceTo(null);

                    cap?.SetModified();
                    SignalWhenCollectionHasChanged( SizeSpecificMeasurementOrFormulaDataChangeType.Removed, data );
                    return true;
                }
            }
            return false;
        }

        public void ClearAllSizeSpecificMeasurementOrFormulaData()
        {
            // Iterates a snapshot made by ToList, because each removal changes the list. Items are
            // removed one at a time, so each gets its own Removed step and event. An empty list
            // does nothing.
            sizeOrFormulaDataCollection.ToList().ForEach( RemoveSizeSpecificMeasurementOrFormulaDataItem );
        }

        #endregion

        #region Implementation of IUpdateToReferencedItem

        /// <summary>
        /// The direct cast throws InvalidCastException when item is not a
        /// TableItemRefMeasurementOrFormulaBase.
        /// </summary>
        public override void CopyTo( ITableItemRefBase item, bool withKey )
        {
            UC( ( TableItemRefMeasurementOrFormulaBase ) item, withKey );
        }

        /// <summary>
        /// Copies into target through its setters and collection methods, so target records undo
        /// steps and raises its notifications for each change. Only what CopyBaseTo copies, the
        /// five stored fields and the size items carry over.
        /// </summary>
        public void UC( TableItemRefMeasurementOrFormulaBase target, bool withKey )
        {
            base.CopyBaseTo( target, withKey );
            target.Description = description;
            target.ItemColor = itemColor;
            target.ShapeTypeControlId = shapeTypeControlId;
            target.Index = index;
            target.IsPrintOut = isPrintOut;
            // Clearing first makes target's list end up as copies of this list rather than a merge
            // with what target already held.
            target.ClearAllSizeSpecificMeasurementOrFormulaData();

            foreach ( var listItem in sizeOrFormulaDataCollection )
            {
                // Each copy is a new object, so the two rows never share an item. CopyTo fills it
                // while it has no database, so only the Add call records an undo step.
                var output = target.CreateSizeSpecificMeasurementOrFormulaData();
                listItem.CopyTo( output );
                target.AddSizeSpecificMeasurementOrFormulaData( output );
            }
        }

        #endregion
        #region Implementation of IUpdateDatabaseReference

        /// <summary>
        /// The base is updated first, then every item is pointed at the same table object as the
        /// row.
        /// </summary>
        internal override void SetTable( global::A.TableRefCollectionBase database )
        {
            base.SetTable( database );
            foreach ( var item in sizeOrFormulaDataCollection )
            {
                item.UpdateDatabaseReferenceTo( database );
            }
        }

        /// <summary>
        /// Replaces black with the default for Kind, so an explicitly chosen black is replaced as
        /// well. The field is written directly, so no ZA step, modified mark or KC call results.
        /// </summary>
        protected void SetDefaultValues()
        {
            if ( itemColor == DataColor.Black )
                itemColor = Enums.SetDefaultColor( Kind );
        }

        #endregion

        #region Collection change notification

        void SignalWhenCollectionHasChanged( SizeSpecificMeasurementOrFormulaDataChangeType changeType, ISizeSpecificMeasurementOrFormulaData data )
        {
            sizeSpecificMeasurementOrFormulaDataCollectionChanged.FireEvent( this, new EventArgs<SizeSpecificMeasurementOrFormulaDataChangeType, ISizeSpecificMeasurementOrFormulaData>(changeType, data));
        }

        #endregion

        #region Implementation of IProcessDataRefUndoRedoTasks

        /// <summary>
        /// The base class handles the step first. A step for one of this class's properties is
        /// applied through its setter and the method returns; a size-list step is replayed through
        /// add or remove. A step of neither kind does nothing here.
        /// </summary>
        public override void Process( IDataTaskRef dataTaskRef, ProcessType processType )
        {
            base.Process( dataTaskRef, processType );

            var changeDataProperty = dataTaskRef.Property as TableItemRefMeasurementOrFormulaBaseProperties?;

            if ( changeDataProperty.HasValue )
            {
                switch ( changeDataProperty.Value )
                {
                    case TableItemRefMeasurementOrFormulaBaseProperties.Description:
                        Description = processType == ProcessType.Redo ? ( ( IDataTaskRef<string> ) dataTaskRef ).NewValue : ( ( IDataTaskRef<string> ) dataTaskRef ).OldValue;
                        break;
                    case TableItemRefMeasurementOrFormulaBaseProperties.ItemColor:
                        ItemColor = processType == ProcessType.Redo ? ( ( IDataTaskRef<DataColor> ) dataTaskRef ).NewValue : ( ( IDataTaskRef<DataColor> ) dataTaskRef ).OldValue;
                        break;
                    case TableItemRefMeasurementOrFormulaBaseProperties.ShapeTypeControlId:
                        ShapeTypeControlId = processType == ProcessType.Redo ? ( ( IDataTaskRef<Guid> ) dataTaskRef ).NewValue : ( ( IDataTaskRef<Guid> ) dataTaskRef ).OldValue;
                        break;
                    case TableItemRefMeasurementOrFormulaBaseProperties.Index:
                        Index = processType == ProcessType.Redo ? ( ( IDataTaskRef<int> ) dataTaskRef ).NewValue : ( ( IDataTaskRef<int> ) dataTaskRef ).OldValue;
                        break;
                    case TableItemRefMeasurementOrFormulaBaseProperties.IsPrintOut:
                        IsPrintOut = processType == ProcessType.Redo ? ( ( IDataTaskRef<bool> ) dataTaskRef ).NewValue : ( ( IDataTaskRef<bool> ) dataTaskRef ).OldValue;
                        break;
                    default:
                        throw new NotSupportedException( );
                }
                return;
            }

            // Collection steps carry the item itself: NewValue for Added and OldValue for Removed,
            // matching the null placed on the other side in the ZA calls.
            var changeType = dataTaskRef.Property as SizeSpecificMeasurementOrFormulaDataChangeType?;

            if ( changeType.HasValue )
            {
                switch ( changeType.Value )
                {
                    // Undoing an Added step removes the item and redoing adds it again; Removed is
                    // the mirror case. Re-adding goes through
                    // AddSizeSpecificMeasurementOrFormulaData, which points the item back at cap.
                    case SizeSpecificMeasurementOrFormulaDataChangeType.Added:
                        var dataToAdd = ( ( IDataTaskRef<SizeSpecificMeasurementOrFormulaData> ) dataTaskRef ).NewValue;
                        if ( dataToAdd != null )
                            if ( processType == ProcessType.Redo )
                                AddSizeSpecificMeasurementOrFormulaData( dataToAdd );
                            else
                                RemoveSizeSpecificMeasurementOrFormulaData( dataToAdd );
                        break;
                    case SizeSpecificMeasurementOrFormulaDataChangeType.Removed:
                        var dataToRemove = ( ( IDataTaskRef<SizeSpecificMeasurementOrFormulaData> ) dataTaskRef ).OldValue;
                        if ( dataToRemove != null )
                            if ( processType == ProcessType.Redo )
                                RemoveSizeSpecificMeasurementOrFormulaData( dataToRemove );
                            else
                                AddSizeSpecificMeasurementOrFormulaData( dataToRemove );
                        break;
                    default:
                        throw new NotSupportedException( );
                }
            }
        }

        #endregion
        #region Supporting methods

        /// <summary>
        /// Wraps the bool-returning remove so that it fits the void delegate that List.ForEach
        /// takes.
        /// </summary>
        void RemoveSizeSpecificMeasurementOrFormulaDataItem( SizeSpecificMeasurementOrFormulaData data )
        {
            RemoveSizeSpecificMeasurementOrFormulaData( data );
        }

        /// <summary>
        /// Names of the stored attributes and child elements.
        /// </summary>
        private enum TableItemRefMeasurementOrFormulaBaseFileAttributes
        {
            /// <summary>
            /// The member names are the names used in the file: n0 and b name child elements and
            /// the others name attributes. Renaming a member stops files saved earlier from loading
            /// that value.
            /// </summary>
            t0 = 0, // Description
            t1 = 1, // Item color
            t2 = 2, // Shape type control id
            t3 = 3, // Index
            t4 = 4, // Is print out
            n0 = 5, // Size specific measurement or formula data element
            b = 6,  // Base data element
            v = 7,  // Version number
        }

        #endregion
    }
}
