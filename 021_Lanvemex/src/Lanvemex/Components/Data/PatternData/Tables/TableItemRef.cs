/*
 * Holds the four optional settings of a widening entry and keeps them undoable and persistent.
 * Each setter compares the old and new value, asks TransactionManager to record an undo task while
 * a data instance is set, marks the data instance modified and then fires Changed. Process replays
 * such a task by writing OldValue or NewValue back through the same setters. Save writes the set
 * values as XML attributes under the version the schema gives, and Load reads them straight into
 * the fields, so loading neither records tasks nor raises Changed.
 */
using System;
using System.ComponentModel;
using System.Xml.Linq;
using Cmd = Lanvemex.Components.Data;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using static Lanvemex.Components.Data.PatternData.FileReport;
using static Lanvemex.Components.Data.PatternData.StorageVersions;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.IO.KnittingElements;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>Interface für Breitungsangaben</summary>
    /// <seealso cref="Lanvemex.Components.Data.PatternData.Tables.IWideningRef" />
    public partial interface IWideningRef : IDataContractRef
    {
        /// <summary>Ereignis bei der Veränderung einer Eigenschaft</summary>
        event EventHandler<EventArgs<WideningRefProperties>> Changed;
    }


    /// <summary>Eigenschaften einer Breitungsangabe</summary>
    /// <seealso cref="Lanvemex.Components.Data.PatternData.Tables.WideningRef" />
    public enum WideningRefProperties
    {
        /// <summary>Flächenüberlappungsbreitung</summary>
        ShapeOverlapWidthWidening,

        /// <summary>Breitung</summary>
        Width,

        /// <summary>Zunahme</summary>
        Increase,

        /// <summary>Union-Key oder Plan-Id des zugeweisenen Faden-Systems</summary>
        FillingUnionKeyOrId
    }


    /// <summary>Breitungsangabe</summary>
    /// <seealso cref="Lanvemex.Components.Data.PatternData.Tables.IWideningRef" />
    internal sealed partial class WideningRef : IWideningRef
    {
        /// <summary>Dateninstanz</summary>
        private IModifyEnqueue dataInstance;

        /// <summary>
        ///     Variable für <see cref="IWideningRef.ShapeOverlapWidthWidening" />
        /// </summary>
        private ShapeOverlapWidthWidening? shapeOverlapWidthWidening;

        /// <summary>Variable für <see cref="IWideningRef.Width" /></summary>
        private ushort? width;

        /// <summary>Variable für <see cref="IWideningRef.Increase" /></summary>
        private int? increase;

        /// <summary>
        ///     Variable für <see cref="IWideningRef.FillingUnionKeyOrId" />
        /// </summary>
        private UnionKeyOrId? fillingUnionKeyOrId;

        /// <summary>Ereignis bei der Veränderung einer Eigenschaft</summary>
        private readonly WeakEvent changed = new WeakEvent();


        /// <summary>Konstruktor</summary>
        /// <param name="dataInstance">Dateninstanz</param>
        public WideningRef(IModifyEnqueue dataInstance)
        {
            // dataInstance may be null, either here or later through SetDataInstance; the setters
            // then skip both the undo record and SetModified but still raise Changed.
            this.dataInstance = dataInstance;
        }


        /// <summary>Kopiert alle Eigenschaften dieser Instanz in übergebene Instanz</summary>
        /// <param name="target">Zielinstanz</param>
        public void CopyTo(IWideningRef target)
        {
            // Assigns through the target's setters, so a WideningRef target records a task, calls
            // SetModified and raises Changed for each value that differs, while values that are
            // already equal leave it untouched.
            target.ShapeOverlapWidthWidening = shapeOverlapWidthWidening;
            target.Width = width;
            target.Increase = increase;
            target.FillingUnionKeyOrId = fillingUnionKeyOrId;
        }


        #region IWideningRef Members

        /// <summary>Ereignis bei der Veränderung einer Eigenschaft</summary>
        public event EventHandler<EventArgs<WideningRefProperties>> Changed
        {
            // Handlers are stored in the changed field, which onChanged fires after every
            // effective property change.
            add { changed.Add(value); }
            remove { changed.Remove(value); }
        }


        /// <summary>Flächenüberlappungsbreitung</summary>
        public ShapeOverlapWidthWidening? ShapeOverlapWidthWidening
        {
            get { return shapeOverlapWidthWidening; }

            set
            {
                // Comparison of nullables: null against null counts as equal, so assigning null
                // twice does nothing, while null against any value counts as a change.
                if (shapeOverlapWidthWidening != value)
                {
                    // The task is recorded before the field is overwritten, so it still receives
                    // the replaced value as OldValue, which Process later uses for Undo.
                    addDataTaskElementIfTransactionIsOpen(shapeOverlapWidthWidening, value, WideningRefProperties.ShapeOverlapWidthWidening);
                    shapeOverlapWidthWidening = value;
                    // SetModified and the change event both run after the assignment, so handlers read the new
                    // value.
                    dataInstance?.SetModified();
                    onChanged(WideningRefProperties.ShapeOverlapWidthWidening);
                }
            }
        }

        /// <summary>Breitung</summary>
        public ushort? Width
        {
            get { return width; }

            set
            {
                if (width != value)
                {
                    addDataTaskElementIfTransactionIsOpen(width, value, WideningRefProperties.Width);
                    width = value;
                    dataInstance?.SetModified();
                    onChanged(WideningRefProperties.Width);
                }
            }
        }

        /// <summary>Zunahme</summary>
        public int? Increase
        {
            get { return increase; }

            set
            {
                if (increase != value)
                {
                    addDataTaskElementIfTransactionIsOpen(increase, value, WideningRefProperties.Increase);
                    increase = value;
                    dataInstance?.SetModified();
                    onChanged(WideningRefProperties.Increase);
                }
            }
        }

        /// <summary>Union-Key oder Plan-Id des zugeweisenen Faden-Systems</summary>
        public UnionKeyOrId? FillingUnionKeyOrId => fillingUnionKeyOrId;

        /// <summary>Union-Key oder Plan-Id des zugeweisenen Faden-Systems (gesetzt über die Schnittstelle)</summary>
        UnionKeyOrId? IWideningRef.FillingUnionKeyOrId
        {
            get { return fillingUnionKeyOrId; }

            // Only this explicit interface implementation has a setter; the public property is
            // read-only, so code holding a WideningRef must cast to IWideningRef to change the
            // value, as Process and CopyTo do.
            set
            {
                if (fillingUnionKeyOrId != value)
                {
                    addDataTaskElementIfTransactionIsOpen(fillingUnionKeyOrId, value, WideningRefProperties.FillingUnionKeyOrId);
                    fillingUnionKeyOrId = value;
                    dataInstance?.SetModified();
                    onChanged(WideningRefProperties.FillingUnionKeyOrId);
                }
            }
        }

        #endregion


        /// <summary>Setzt die Dateninstanz</summary>
        /// <param name="dataInstance">Dateninstanz</param>
        internal void SetDataInstance(IModifyEnqueue dataInstance) { this.dataInstance = dataInstance; }


        /// <summary>Wenn vorhanden Ereignis aufrufen</summary>
        /// <param name="changedProperty">Veränderte Eigenschaft</param>
        private void onChanged(WideningRefProperties changedProperty) { changed.FireEvent(this, new EventArgs<WideningRefProperties>(changedProperty)); }


        /// <summary>
        ///     Falls die Dateninstanz ungleich <see langword="null" /> und die
        ///     Transaktion offen ist, wird ein
        ///     neuer Eintrag in der Transaktionsliste der Anwendung angelegt.
        /// </summary>
        /// <typeparam name="T">Datentyp des alten und neuen Wertes</typeparam>
        /// <param name="oldValue">alter Eigenschaftswert</param>
        /// <param name="newValue">neuer Eigenschaftswert</param>
        /// <param name="property">Eigenschaft</param>
        private void addDataTaskElementIfTransactionIsOpen<T>(T oldValue, T newValue, Enum property)
        {
            // Without a data instance nothing is recorded, so changes made before SetDataInstance
            // cannot be undone. Nothing is recorded either while TransactionManager.Instance is
            // null.
            if (dataInstance != null)
            {
                Cmd.TransactionManager.Instance?.AddDataTaskElementIfTransactionIsOpen<T>(this, oldValue, newValue, property);
            }
        }


        /// <summary>Processiert die Task</summary>
        /// <param name="dataTaskRef">Ref auf abgearbeitete Task</param>
        /// <param name="processType">Bearbeitungsart</param>
        public void Process(IDataTaskRef dataTaskRef, ProcessType processType)
        {
            // The as-conversion yields null when Property holds another enum type, so a task meant
            // for a different class passes through without effect instead of reaching the default
            // branch.
            var property = dataTaskRef.Property as WideningRefProperties?;
            if (property != null)
            {
                switch (property)
                {
                    case WideningRefProperties.ShapeOverlapWidthWidening:
                        // Replaying goes through the setter, so it enqueues and raises Changed
                        // like an edit. Redo takes NewValue, any other process type OldValue.
                        ShapeOverlapWidthWidening = processType == ProcessType.Redo ? ((IDataTaskRef<ShapeOverlapWidthWidening?>)dataTaskRef).NewValue : ((IDataTaskRef<ShapeOverlapWidthWidening?>)dataTaskRef).OldValue;
                        break;

                    case WideningRefProperties.Width:
                        // The cast must match the type the Width setter recorded, ushort?; a task
                        // recorded with another T fails here with InvalidCastException.
                        Width = processType == ProcessType.Redo ? ((IDataTaskRef<ushort?>)dataTaskRef).NewValue : ((IDataTaskRef<ushort?>)dataTaskRef).OldValue;
                        break;

                    case WideningRefProperties.Increase:
                        Increase = processType == ProcessType.Redo ? ((IDataTaskRef<int?>)dataTaskRef).NewValue : ((IDataTaskRef<int?>)dataTaskRef).OldValue;
                        break;

                    // Assigned through the interface, since that is the only setter for this
                    // property.
                    case WideningRefProperties.FillingUnionKeyOrId:
                        ((IWideningRef)this).FillingUnionKeyOrId = processType == ProcessType.Redo ? ((IDataTaskRef<UnionKeyOrId?>)dataTaskRef).NewValue : ((IDataTaskRef<UnionKeyOrId?>)dataTaskRef).OldValue;
                        break;

                    // Reached only for a WideningRefProperties value outside the four named
                    // members, such as one cast from an undefined integer.
                    default:
                        throw new InvalidEnumArgumentException();
                }
            }
        }


        #region Persistenz

        /// <summary>Enumeration der Elemente und Attribute für die Persistenz</summary>
        private enum WideningRefPersistenz
        {
            /// <summary>Attribut: Flächenüberlappungsbreitung</summary>
            t0,

            /// <summary>Attribut: Breitung</summary>
            t1,

            /// <summary>Attribut: Zunahme</summary>
            t2,

            /// <summary>Attribut: Union-Key oder Plan-Id des Faden-Systems</summary>
            t3,

            /// <summary>Attribut: zugeordneter Union-Key oder Plan-Id des Faden-Systems</summary>
            t4,

            /// <summary>Attribut: Version</summary>
            v
        }


        /// <summary>Speichert den Inhalt der Instanz</summary>
        /// <param name="schema">Schema für die Persistenz</param>
        /// <param name="targetNode">Zielknoten</param>
        /// <returns>Zielknoten</returns>
        public XElement Save(IStorageSchema schema, XElement targetNode)
        {
            // The schema decides per component which version to write; VersionInitial means this
            // component is not stored at all.
            var version = schema.GetVersion(StorageComponent.WideningRef);

            // With VersionInitial nothing is written and null is returned, leaving targetNode
            // untouched.
            if (version != VersionInitial)
            {
                targetNode.SetAttributeValue(WideningRefPersistenz.v.ToString(), version);

                if (version == VersionPattern1_0_0_0)
                {
                    // A null value writes no attribute, and Load assigns a field only when its
                    // attribute is present, so a missing attribute keeps the field's current
                    // value.
                    if (shapeOverlapWidthWidening != null)
                    {
                        // The enum value is written by its member name, which Load reads back with
                        // a case-sensitive Enum.TryParse.
                        targetNode.SetAttributeValue(WideningRefPersistenz.t0.ToString(), shapeOverlapWidthWidening.Value);
                    }

                    if (width != null)
                    {
                        targetNode.SetAttributeValue(WideningRefPersistenz.t1.ToString(), (ushort)width);
                    }

                    if (increase != null)
                    {
                        targetNode.SetAttributeValue(WideningRefPersistenz.t2.ToString(), (int)increase);
                    }

                    if (fillingUnionKeyOrId != null)
                    {
                        targetNode.SetAttributeValue(WideningRefPersistenz.t3.ToString(), (UnionKeyOrId)fillingUnionKeyOrId);
                        // When no allocation table is registered, table is null and only t3 is
                        // written.
                        var table = DependencyInjectionFactory.GetInstance<IKnittingElementAllocationTable>();
                        var fillingUnionKeyOrId2 = table == null ? null : table.ResolveUnionKeyOrId((UnionKeyOrId)fillingUnionKeyOrId);

                        if (fillingUnionKeyOrId2 != null)
                        {
                            // Load skips t4 and restores only t3, so this resolved value has no
                            // effect on loading.
                            targetNode.SetAttributeValue(WideningRefPersistenz.t4.ToString(), (UnionKeyOrId)fillingUnionKeyOrId2);
                        }
                    }
                }
                else
                {
                    // Any version other than VersionInitial and VersionPattern1_0_0_0 throws here,
                    // after the v attribute has already been set on targetNode.
                    throw new NotSupportedException(GetType().Name + @": Unexpected version " + version);
                }

                return targetNode.HasAttributes ? targetNode : null;
            }

            // default
            return null;
        }


        /// <summary>Läd den Inhalt der Instanz</summary>
        /// <param name="node">Ladequelle</param>
        /// <returns><see langword="true" /> bei gutem Erfolg, andernfalls <see langword="false" /></returns>
        public bool Load(XElement node)
        {
            // intError holds the version read from the v attribute; if it is missing or differs
            // from VersionPattern1_0_0_0, no attribute is read and Load returns false.
            var intError = node.GetIntAttribute(WideningRefPersistenz.v);

            if (intError != null && intError.Value == VersionPattern1_0_0_0)
            {
                // Werte auslesen
                foreach (var attribute in node.Attributes())
                {
                    WideningRefPersistenz wideningRefPersistenz;
                    // Names are matched ignoring case, so an attribute named "T1" is read as t1.
                    if (Enum.TryParse(attribute.Name.LocalName, true, out wideningRefPersistenz))
                    {
                        switch (wideningRefPersistenz)
                        {
                            // t4 and v carry nothing to restore: the version was checked above and
                            // t4 is only ever written.
                            case WideningRefPersistenz.t4:
                                // ignorieren
                                break;

                            case WideningRefPersistenz.v:
                                // ignorieren
                                break;

                            case WideningRefPersistenz.t0:
                                ShapeOverlapWidthWidening shapeOverlaoWidthWidening;
                                // Enum.TryParse also accepts a numeric string, for example "7",
                                // even when no member has that value.
                                if (Enum.TryParse(attribute.Value, out shapeOverlaoWidthWidening))
                                {
                                    // The field is assigned directly instead of through the
                                    // setter, so loading records no undo task, calls no
                                    // SetModified and raises no Changed.
                                    this.shapeOverlapWidthWidening = shapeOverlaoWidthWidening;
                                }
                                else
                                {
                                    // After a bad value the loop goes on with the next attribute,
                                    // the field keeps its previous value, and Load still returns
                                    // true.
                                    node.Name.LocalName.CheckFileInsertMessageBox(attribute.Name.LocalName, ErrorType.StorageSchemaValueError, false);
                                }
                                break;

                            case WideningRefPersistenz.t1:
                                ushort widthTemp;
                                // Text outside 0 to 65535, such as "70000" or "-1", fails to parse
                                // and is reported like any other bad value.
                                if (ushort.TryParse(attribute.Value, out widthTemp))
                                {
                                    width = widthTemp;
                                }
                                else
                                {
                                    node.Name.LocalName.CheckFileInsertMessageBox(attribute.Name.LocalName, ErrorType.StorageSchemaValueError, false);
                                }
                                break;

                            case WideningRefPersistenz.t2:
                                int increaseTemp;
                                if (int.TryParse(attribute.Value, out increaseTemp))
                                {
                                    increase = increaseTemp;
                                }
                                else
                                {
                                    node.Name.LocalName.CheckFileInsertMessageBox(attribute.Name.LocalName, ErrorType.StorageSchemaValueError, false);
                                }
                                break;

                            case WideningRefPersistenz.t3:
                                UnionKeyOrId fillingUnionKeyOrIdTemp;
                                if (UnionKeyOrId.TryParse(attribute.Value, out fillingUnionKeyOrIdTemp))
                                {
                                    fillingUnionKeyOrId = fillingUnionKeyOrIdTemp;
                                }
                                else
                                {
                                    node.Name.LocalName.CheckFileInsertMessageBox(attribute.Name.LocalName, ErrorType.StorageSchemaValueError, false);
                                }
                                break;

                            default:
                                node.Name.LocalName.CheckFileInsertMessageBox(attribute.Name.LocalName, WarningType.UnexpectedAttributeWarning);
                                break;
                        }
                    }
                    else
                    {
                        // An attribute whose name matches no member, for example "x", only
                        // produces a warning and is skipped.
                        node.Name.LocalName.CheckFileInsertMessageBox(attribute.Name.LocalName, WarningType.UnexpectedAttributeWarning);
                    }
                }
            }
            else
            {
                node.Name.LocalName.CheckFileInsertMessageBox(WideningRefPersistenz.v, ErrorType.UnexpectedErrorInXmlError, true);

                return false;
            }

            // True as soon as the version matched, even if single values were reported as
            // unreadable.
            return true;
        }

        #endregion
    }
}
