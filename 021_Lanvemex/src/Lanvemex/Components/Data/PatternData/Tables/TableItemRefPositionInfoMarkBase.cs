using static Lanvemex.Components.Data.PatternData.FileReport;
using System;
using System.ComponentModel;
using System.Xml.Linq;
using Lanvemex.Vision;

namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>Interface für Positionsangaben-Halter</summary>
    /// <seealso cref="Lanvemex.Components.Data.PatternData.Tables.ITableItemRefPositionInfoBase" />
    public interface ITableItemRefPositionInfoMarkBase : ITableItemRefPositionInfoBase
    {
        /// <summary>
        ///     Legt fest, das die Patrone musterbreitübergreifend ist, d.h. die Patrone für alle Breiten identische
        ///     Positionsangaben hat
        /// </summary>
        /// <value>
        ///     <see langword="true" /> falls die Patrone musterbreitübergreifend ist, andernfalls false.
        /// </value>
        bool IsOriginPointAllSizes { get; set; }

        /// <summary>Ist Pattern Element Jacquard für Garnberechnungen</summary>
        bool IsPatternElementJacquardForYarnCalculation { get; set; }

        /// <summary>Absolute Koordinaten in Maschen</summary>
        Position<int> AbsolutePositionInStitches { get; set; }
    }


    /// <summary>Eigenschaften einer Positionsangabe</summary>
    public enum TableItemRefPositionInfoMarkBaseProperties
    {
        /// <summary>
        ///     Legt fest, das die Patrone musterbreitübergreifend ist, d.h. die Patrone für alle Breiten identische
        ///     Positionsangaben hat
        /// </summary>
        IsOriginPointAllSizes,

        /// <summary>Ist Pattern Element Jacquard für Garnberechnungen</summary>
        IsPatternElementJacquardForYarnCalculation,

        /// <summary>Absolute Koordinaten in Maschen</summary>
        AbsolutePositionInStitches
    }


    /// <summary>Positionsangaben-Halter</summary>
    /// <seealso cref="Lanvemex.Components.Data.PatternData.Tables.ITableItemRefPositionInfoMarkBase" />
    internal abstract class TableItemRefPositionInfoMarkBase : TableItemRefPositionInfoBase, ITableItemRefPositionInfoMarkBase
    {
        /// <summary>
        ///     Variable für <see cref="ITableItemRefPositionInfoMarkBase.IsOriginPointAllSizes" />
        /// </summary>
        private bool isOriginPointAllSizes;

        /// <summary>
        ///     Variable für
        ///     <see cref="ITableItemRefPositionInfoMarkBase.IsPatternElementJacquardForYarnCalculation" />
        /// </summary>
        private bool isPatternElementJacquardForYarnCalculation;

        /// <summary>The stored versions: none written, and the first (the schema's entry).</summary>
        private const int VersionInitial = 0;
        private const int VersionPattern1_0_0_0 = 1;

        /// <summary>Wenn vorhanden Ereignis aufrufen</summary>
        /// <param name="changedProperty">Veränderte Eigenschaft</param>
        protected abstract void defaultEventInvokeChanged(TableItemRefPositionInfoMarkBaseProperties changedProperty);

        /// <summary>
        ///     Variable für <see cref="ITableItemRefPositionInfoMarkBase.AbsolutePositionInStitches" />
        /// </summary>
        private Position<int> absolutePositionInStitches = Position<int>.Empty;


        /// <summary>Legt fest, das die Patrone musterbreitübergreifend ist, d.h. die Patrone für alle Breiten identische Positionsangaben hat</summary>
        /// <value>
        ///     <see langword="true" /> falls die Patrone musterbreitübergreifend ist, andernfalls false.
        /// </value>
        public bool IsOriginPointAllSizes
        {
            get { return isOriginPointAllSizes; }

            set
            {
                if (isOriginPointAllSizes != value)
                {
                    // The undo entry is taken before the assignment, since it must hold the old
                    // value.
                    RecordTaskIfTransactionIsOpen(isOriginPointAllSizes, value, TableItemRefPositionInfoMarkBaseProperties.IsOriginPointAllSizes);
                    isOriginPointAllSizes = value;
                    // The enqueue goes to the owning table, and Changed is raised through the
                    // subclass's defaultEventInvokeChanged.
                    _table?.SetModified();
                    defaultEventInvokeChanged(TableItemRefPositionInfoMarkBaseProperties.IsOriginPointAllSizes);
                }
            }
        }


        /// <summary>Ist Pattern Element Jacquard für Garnberechnungen</summary>
        public bool IsPatternElementJacquardForYarnCalculation
        {
            get { return isPatternElementJacquardForYarnCalculation; }

            set
            {
                if (isPatternElementJacquardForYarnCalculation != value)
                {
                    RecordTaskIfTransactionIsOpen(isPatternElementJacquardForYarnCalculation, value, TableItemRefPositionInfoMarkBaseProperties.IsPatternElementJacquardForYarnCalculation);
                    isPatternElementJacquardForYarnCalculation = value;
                    _table?.SetModified();
                    defaultEventInvokeChanged(TableItemRefPositionInfoMarkBaseProperties.IsPatternElementJacquardForYarnCalculation);
                }
            }
        }


        /// <summary>Absolute Koordinaten in Maschen</summary>
        public Position<int> AbsolutePositionInStitches
        {
            get { return absolutePositionInStitches; }

            set
            {
                // HasChangedTo decides whether two positions differ. Only a change it reports
                // records an undo entry, enqueues and raises the event.
                if (absolutePositionInStitches != value)
                {
                    RecordTaskIfTransactionIsOpen(absolutePositionInStitches, value, TableItemRefPositionInfoMarkBaseProperties.AbsolutePositionInStitches);
                    absolutePositionInStitches = value;
                    _table?.SetModified();
                    defaultEventInvokeChanged(TableItemRefPositionInfoMarkBaseProperties.AbsolutePositionInStitches);
                }
            }
        }


        /// <summary>Konstruktor</summary>
        /// <param name="owner">Besitzer der Instanz</param>
        protected TableItemRefPositionInfoMarkBase(global::A.TableRefCollectionBase owner) : base(owner) { }


        /// <summary>Kopiert alle Eigenschaften in die Zielinstanz</summary>
        /// <param name="target">Zielinstanz</param>
        /// <param name="copyUnlockable">
        ///     <see langword="false" />, falls die Kopie aus einer Bearbeitungsaktion stammt, die die
        ///     Sperr-Eigenschaft nicht verändern darf.
        /// </param>
        public override void CopyBaseTo(FJD target, bool copyUnlockable)
        {
            // Base properties are copied first. The fields below are copied only when target is
            // also a TableItemRefPositionInfoMarkBase; other targets get only the base part.
            base.CopyBaseTo(target, copyUnlockable);

            var target2 = target as TableItemRefPositionInfoMarkBase;

            if (target2 != null)
            {
                // Fields are written directly, so for these three properties the target records no
                // undo entry, is not enqueued and raises no Changed. copyUnlockable only reaches
                // the base.
                target2.isOriginPointAllSizes = isOriginPointAllSizes;
                target2.isPatternElementJacquardForYarnCalculation = isPatternElementJacquardForYarnCalculation;
                target2.absolutePositionInStitches = absolutePositionInStitches;
            }
        }


        #region Persistenz

        /// <summary>Enumeration der Elemente und Attribute für die Persistenz</summary>
        private enum CommonDataPatternElementPersistenz
        {
            /// <summary>Attribut: musterbreitübergreifend</summary>
            m0,

            /// <summary>Attribut: Pattern Element Jacquard für Garnberechnungen</summary>
            m1,

            /// <summary>Attribut: absolute Koordinaten in Maschen</summary>
            m2,

            /// <summary>Element der Positionsangaben</summary>
            pi,

            /// <summary>Attribut: Version</summary>
            v
        }


        /// <summary>Speichert den Inhalt der Instanz</summary>
        /// <param name="schema">Schema für die Persistenz</param>
        /// <param name="targetNode">Zielknoten</param>
        /// <returns>Zielknoten</returns>
        public override XElement Save(IStorageSchema schema, XElement targetNode)
        {
            // With VersionInitial null is returned, and neither attributes nor the pi child are
            // written.
            var version = schema.GetVersion(global::A.UOV.TableItemRefPositionInfoMarkBase);

            if (version != VersionInitial)
            {
                if (version == VersionPattern1_0_0_0)
                {
                    // header
                    targetNode.SetAttributeValue(CommonDataPatternElementPersistenz.v, version);

                    // Only true values are written, so a missing m0 or m1 means false to a fresh
                    // instance. Load on an existing instance leaves the field unchanged.
                    if (isOriginPointAllSizes)
                    {
                        targetNode.SetAttributeValue(CommonDataPatternElementPersistenz.m0, isOriginPointAllSizes);
                    }

                    if (isPatternElementJacquardForYarnCalculation)
                    {
                        targetNode.SetAttributeValue(CommonDataPatternElementPersistenz.m1, isPatternElementJacquardForYarnCalculation);
                    }

                    // m2 is written only when the position differs from Position<int>.Empty,
                    // the field's initial value.
                    if (absolutePositionInStitches != Position<int>.Empty)
                    {
                        targetNode.SetAttributeValue(CommonDataPatternElementPersistenz.m2, absolutePositionInStitches);
                    }
                }
                else
                {
                    throw new NotSupportedException(GetType().Name + @": Unexpected version " + version);
                }

                // The pi child is added after the attributes. Its content comes from
                // the base's Save.
                targetNode.Add(base.Save(schema, new XElement(XName.Get(CommonDataPatternElementPersistenz.pi.ToString()))));

                // The node is returned even when only the version attribute was written.
                return targetNode;
            }

            // default
            return null;
        }


        /// <summary>Läd den Inhalt der Instanz</summary>
        /// <param name="node">Ladequelle</param>
        /// <returns><see langword="true" /> bei gutem Erfolg, andernfalls <see langword="false" /></returns>
        public override bool Load(XElement node)
        {
            var intError = node.GetEnumAttributeValue(CommonDataPatternElementPersistenz.v);

            // A missing or non-numeric version attribute ends the load with false before any value
            // is read.
            if (intError == null)
            {
                node.Name.LocalName.CheckFileInsertMessageBox(node.Name.ToString(), ErrorType.UnexpectedErrorInXmlError, true);

                return false;
            }

            if (intError.Value == VersionPattern1_0_0_0)
            {
                // Werte auslesen
                foreach (var attribute in node.Attributes())
                {
                    CommonDataPatternElementPersistenz commonDataPatternElementPersistenz;

                    // Attribute names are matched with case here, while child element names below
                    // are matched ignoring case.
                    if (Enum.TryParse(attribute.Name.LocalName, out commonDataPatternElementPersistenz))
                    {
                        switch (commonDataPatternElementPersistenz)
                        {
                            case CommonDataPatternElementPersistenz.v:
                                // ignorieren
                                break;

                            case CommonDataPatternElementPersistenz.m0:
                                // The parse writes straight into the field, bypassing the setter.
                                // Loading therefore records no undo entry, enqueues nothing and
                                // raises no Changed event.
                                if (!bool.TryParse(attribute.Value, out isOriginPointAllSizes))
                                {
                                    node.Name.LocalName.CheckFileInsertMessageBox(commonDataPatternElementPersistenz, ErrorType.StorageSchemaValueError, false);
                                }
                                break;

                            case CommonDataPatternElementPersistenz.m1:
                                if (!bool.TryParse(attribute.Value, out isPatternElementJacquardForYarnCalculation))
                                {
                                    node.Name.LocalName.CheckFileInsertMessageBox(commonDataPatternElementPersistenz, ErrorType.StorageSchemaValueError, false);
                                }
                                break;

                            case CommonDataPatternElementPersistenz.m2:
                                if (!Position<int>.TryParse(attribute.Value, out absolutePositionInStitches))
                                {
                                    node.Name.LocalName.CheckFileInsertMessageBox(commonDataPatternElementPersistenz, ErrorType.StorageSchemaValueError, false);
                                }
                                break;

                            default:
                                // Reached by an attribute named pi, since pi names a child element
                                // and not an attribute.
                                node.Name.LocalName.CheckFileInsertMessageBox(commonDataPatternElementPersistenz, WarningType.UnexpectedAttributeWarning);
                                break;
                        }
                    }
                    else
                    {
                        node.Name.LocalName.CheckFileInsertMessageBox(attribute.Name.LocalName, WarningType.UnexpectedAttributeWarning);
                    }
                }

                foreach (var element in node.Elements())
                {
                    CommonDataPatternElementPersistenz commonDataPatternElementPersistenz;

                    // Child elements whose names are not members of the enum are skipped without a
                    // warning.
                    if (Enum.TryParse(element.Name.LocalName, true, out commonDataPatternElementPersistenz))
                    {
                        switch (commonDataPatternElementPersistenz)
                        {
                            case CommonDataPatternElementPersistenz.pi:
                                if (!base.Load(element))
                                {
                                    // A failed pi child ends the load at once, and attributes
                                    // already read stay applied.
                                    return false;
                                }
                                break;

                            default:
                                node.Name.LocalName.CheckFileInsertMessageBox(commonDataPatternElementPersistenz.ToString(), WarningType.UnexpectedElementWarning);
                                break;
                        }
                    }
                }
            }
            else
            {
                GetType().FullName.CheckFileInsertMessageBox(UnexpectedKnitAttributeViolation.UnexpectedProjectError, ErrorType.UnexpectedErrorInXmlError, true);
            }

            return true;
        }


        /// <summary>Processiert die Task</summary>
        /// <param name="dataTaskRef">Ref auf abgearbeitete Task</param>
        /// <param name="processType">Bearbeitungsart</param>
        public override void Process(IDataTaskRef dataTaskRef, ProcessType processType)
        {
            // Base properties are handled first. A task for a property of another enum gives null
            // below and is left to the base.
            base.Process(dataTaskRef, processType);

            var property = dataTaskRef.Property as TableItemRefPositionInfoMarkBaseProperties?;
            if (property != null)
            {
                switch (property)
                {
                    case TableItemRefPositionInfoMarkBaseProperties.IsOriginPointAllSizes:
                        // Replaying goes through the setters, so it enqueues and raises Changed
                        // like an edit. Redo takes NewValue, any other process type OldValue.
                        IsOriginPointAllSizes = processType == ProcessType.Redo ? ((IDataTaskRef<bool>)dataTaskRef).NewValue : ((IDataTaskRef<bool>)dataTaskRef).OldValue;
                        break;

                    case TableItemRefPositionInfoMarkBaseProperties.IsPatternElementJacquardForYarnCalculation:
                        IsPatternElementJacquardForYarnCalculation = processType == ProcessType.Redo ? ((IDataTaskRef<bool>)dataTaskRef).NewValue : ((IDataTaskRef<bool>)dataTaskRef).OldValue;
                        break;

                    case TableItemRefPositionInfoMarkBaseProperties.AbsolutePositionInStitches:
                        AbsolutePositionInStitches = processType == ProcessType.Redo ? ((IDataTaskRef<Position<int>>)dataTaskRef).NewValue : ((IDataTaskRef<Position<int>>)dataTaskRef).OldValue;
                        break;

                    default:
                        // Only an undefined value of this enum gets here.
                        throw new InvalidEnumArgumentException();
                }
            }
        }

        #endregion
    }
}
