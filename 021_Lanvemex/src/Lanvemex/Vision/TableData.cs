/*
 * Keeps a pattern's tables in two dictionaries keyed by table kind and creates each table lazily
 * on first request. Plain tables go in one dictionary; grading tables and ref tables go in the
 * other. The indexer, TableOf and TableOfRef fall back to createTable or createTableRef, which ask
 * the presenter's CanCreateTable before building a table bound to that presenter and storing it.
 * Save writes schema attributes and then one child element per table, d0 for plain tables and d1
 * for ref tables, each tagged with its kind in a d2 attribute. Load reads the schema attribute
 * and, for schema 1 or 2, first creates the tables its children name and only then lets each table
 * read its own element. SaveTemporary and LoadTemporary run the same Save and Load through a file
 * named by SP in a working directory.
 */
namespace Lanvemex.Vision
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Xml.Linq;
    using Lanvemex.Components.Data.PatternData;
    using static Lanvemex.Components.Data.PatternData.FileReport;
    using Lanvemex.Components.Data.PatternData.KnittingElement;
    using Lanvemex.Components.Data.PatternData.Tables;
    using Lanvemex.Components.Data;
    using Lanvemex.Vision.Properties;
    using Lanvemex.Components.Native.Core.Data.PatternData.Tables.Internal;

    sealed partial class TableData : ITableData, IDataContract, ILanvemexCloneable<ITableData>
    {
        /// <summary>
        /// XML Data Node type (for serialization)
        /// </summary>
        enum DataNode
        {
            /// <summary>
            /// Save uses d0 as the element name of a plain table, d1 as the element name of a ref
            /// table, and d2 as the attribute holding the table kind. It sets schema, mssv and v on
            /// the data node itself, and Load reads only schema to choose the format.
            /// </summary>
            d0, d1, d2, schema, mssv, v
        }

        /// <summary>
        /// Dictionary of all non grading tables
        /// </summary>
        readonly Dictionary<TableKind, ITable> nonGradingTables = new Dictionary<TableKind, ITable>();

        /// <summary>
        /// Dictionary of all grading tables
        /// </summary>
        readonly Dictionary<TableKind, ITableRefBase> gradingTables = new Dictionary<TableKind, ITableRefBase>();

        /// <summary>
        /// Presenter of this data, i.e. the surface definition
        /// </summary>
        ITableDataPresenter tableDataPresenter;

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="TableData"/> class.
        /// </summary>
        /// <param name="presenter">The data presener.</param>
        public TableData(ITableDataPresenter presenter)
        {
            // Every table created afterwards by createTable or createTableRef is constructed with
            // this presenter, which also decides through CanCreateTable which kinds may be
            // created.
            this.Presenter = presenter;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TableData"/> class.
        /// </summary>
        public TableData()
        {
        }

        #endregion

        #region ITableData members

        /// <summary>
        /// Clones this instance.
        /// </summary>
        /// <returns>copy of this instance</returns>
        public ITableData LanvemexClone()
        {
            // MemberwiseClone copies fields shallowly. The clone therefore shares both dictionary
            // instances, and so every table object, with this instance: a table created or removed
            // through one is seen by the other.
            TableData result = (TableData)this.MemberwiseClone();
            // Only the presenter reference is cleared. Tables the clone creates from now on get a
            // null presenter, and because Presenter is null the CanCreateTable check is skipped,
            // so every kind in the factory switches can be built.
            result.Presenter = null;
            return result;
        }

        /// <summary>
        /// Gets or sets the surface definition presenter.
        /// </summary>
        /// <value>The data container.</value>
        public ITableDataPresenter Presenter
        {
            get
            {
                return tableDataPresenter;
            }

            set
            {
                // The setter touches no existing table. Tables already created were built with the
                // earlier value, and only later creations and the CanCreateTable checks use the
                // new one.
                tableDataPresenter = value;
            }
        }

        /// <summary>
        /// Gets all nontable data. This doesn't include grading tables!
        /// </summary>
        /// <value>The existing tables.</value>
        public ITable[] Tables
        {
            // ToArray returns a snapshot in dictionary enumeration order. Grading and ref tables
            // are not included; they come through TablesRef.
            get { return nonGradingTables.Values.ToArray(); }
        }

        /// <summary>
        /// Gets all tablesref data.
        /// </summary>
        /// <value>The existing tables.</value>
        public ITableRefBase[] TablesRef
        {
            // Snapshot of every grading and ref table created so far, including ref kinds such as
            // Yarn or Formula and not only the grading tables.
            get { return gradingTables.Values.ToArray(); }
        }

        /// <summary>
        /// Gets the <see cref="TableKind"/> with the specified kind.
        /// </summary>
        /// <value>The table.</value>
        public ITable this[TableKind kind]
        {
            get
            {
                ITable table;
                // A missing kind falls through to createTable. It returns null for kinds it does
                // not build or that the presenter refuses, and it throws NotSupportedException for
                // kinds outside its switch, such as the grading kinds.
                if (!nonGradingTables.TryGetValue(kind, out table))
                {
                    return this.createTable(kind);
                }
                else
                {
                    return table;
                }
            }

            set
            {
                // Replaces any table of that kind and skips the presenter's CanCreateTable check.
                // Whatever value is assigned is stored, null included.
                nonGradingTables[kind] = value;
            }
        }

        /// <summary>
        /// Returns the table of the specified kind.
        /// Convenience method to cast the result type to the specified table.
        /// </summary>
        /// <param name="kind">The table kind to return.</param>
        /// <typeparam name="T">table type cast</typeparam>
        public T TableOf<T>(TableKind kind) where T : ITable
        {
            // TableKind.None means "the first table of type T". It walks the TableKind values in
            // enum order through the indexer. Because the indexer creates missing tables, this
            // call can add every plain table kind the presenter allows to nonGradingTables as a
            // side effect.
            if (kind == TableKind.None)
            {
                // Kinds for which the indexer returns null fail the `is T` test and are passed
                // over.
                foreach (TableKind k in Enum.GetValues(typeof(TableKind)).Cast<TableKind>())
                {
                    ITable tbl = this[k];
                    if (tbl is T)
                    {
                        return (T)tbl;
                    }
                }

                // No created table matched T, so the caller gets default(T), which is null for a
                // reference type.
                return default(T);
            }

            // Both branches return the stored or newly created table. A table of another type
            // throws InvalidCastException at the cast, and a null from createTable passes through
            // as null for a reference type T.
            if (!nonGradingTables.ContainsKey(kind))
            {
                return (T)this.createTable(kind);
            }
            else
            {
                return (T)this[kind];
            }
        }

        /// <summary>
        /// Returns the table of the specified kind.
        /// Convenience method to cast the result type to the specified table.
        /// </summary>
        /// <param name="kind">The table kind to return.</param>
        /// <typeparam name="T">table type cast</typeparam>
        public T TableOfRef<T>(TableKind kind) where T : ITableRefBase
        {
            // Unlike TableOf, None does not search all kinds and returns default(T) straight away.
            if (kind != TableKind.None)
            {
                if (!this.gradingTables.ContainsKey(kind))
                {
                    // createTableRef repeats the lookup under its lock. It returns null when the
                    // presenter refuses the kind or the kind has no ref table, and that null
                    // passes through the cast.
                    return (T)this.createTableRef(kind);
                }
                else
                {
                    // Reads the stored entry directly. A stored table of another type than T
                    // throws InvalidCastException.
                    return (T)this.gradingTables[kind];
                }
            }
            else
            {
                return default(T);
            }
        }

        /// <summary>
        /// Gets or creates the grading table of the specified kind.
        /// </summary>
        /// <param name="kind">The table kind to return.</param>
        /// <returns>
        /// the grading table; null if it is not available.
        /// </returns>
        public ITableRefBase createTableRef(TableKind kind)
        {
            ITableRefBase tref;
            // The lookup and the later store each take the lock separately, so the table
            // constructors below run outside any lock.
            lock (gradingTables)
            {
                if (gradingTables.ContainsKey(kind))
                {
                    return gradingTables[kind];
                }
            }

            // With no presenter there is no permission check, and every kind in the switch is
            // built with a null presenter.
            if (Presenter != null)
            {
                // Hint: the Presenter must not exist, e.g at Pattern Assistant
                if (!Presenter.CanCreateTable(kind))
                {
                    // A refused kind is not stored, so each later request asks the presenter
                    // again.
                    return null;
                }
            }

            // This switch and IsGradingKind list the same kinds, one for one. Load uses
            // IsGradingKind to choose between createTableRef and createTable and then indexes
            // gradingTables for the grading kinds, so a kind added here must be added there as
            // well.
            switch (kind)
            {
                case TableKind.KnittingInstructions:    tref = new TableDataPresenter.KnittingInstructions(this.Presenter); break;
                case TableKind.Cam:                     tref = new TableDataPresenter.TRN_Cam(this.Presenter); break;
                case TableKind.CutAndSew:               tref = new TableDataPresenter.CutSew(this.Presenter); break;
                case TableKind.FabricCurl:              tref = new TableDataPresenter.GradingTable_FabricCurl(this.Presenter); break;
                case TableKind.FabricTension:           tref = new TableDataPresenter.GradingTable_Tension(this.Presenter); break;
                
                case TableKind.FinishEnd:               tref = new TableDataPresenter.FinishEnd(this.Presenter); break;
                
                case TableKind.NeedleMovement_MK:       tref = new TableDataPresenter.GradingTable_Nadelbewegung_MK(this.Presenter); break;
                case TableKind.NeedleMovement_FF:       tref = new TableDataPresenter.GradingTable_Nadelbewegung_FF(this.Presenter); break;
                case TableKind.NeedleMovement_BedShift: tref = new TableDataPresenter.GradingTable_Nadelbewegung_Nadelbettverlegung(this.Presenter); break;
                case TableKind.NeedleMovement_EasyLace: tref = new TableDataPresenter.GradingTable_Nadelbewegung_EasyLace(this.Presenter); break;
                case TableKind.NeedleMovement_ARSa:     tref = new TableDataPresenter.GradingTable_Nadelbewegung_ARSa(this.Presenter); break;
                case TableKind.NeedleMovement_Multigauge: tref = new TableDataPresenter.GradingTable_Nadelbewegung_Multigauge(this.Presenter); break;
                case TableKind.NeedleMovement_Memory:     tref = new TableDataPresenter.GradingTable_Nadelbewegung_Memory(this.Presenter); break;
                case TableKind.NeedleMovement_Memotech: tref = new TableDataPresenter.GradingTable_Nadelbewegung_Memotech(this.Presenter); break;
                case TableKind.NeedleMovement_Wales:    tref = new TableDataPresenter.GradingTable_Nadelbewegung_Wales(this.Presenter); break;
                case TableKind.NeedleMovement_Jacquard:   tref = new TableDataPresenter.GradingTable_Nadelbewegung_Jacquard(this.Presenter); break;

                case TableKind.StitchFrequency:         tref = new TableDataPresenter.GradingTable_StrickfrequenzGeschwindigkeit(this.Presenter); break;
                case TableKind.StitchLength_FIL:        tref = new TableDataPresenter.GradingTable_Stichlaenge_FIL(this.Presenter); break;
                case TableKind.StitchLength_GRA:        tref = new TableDataPresenter.GradingTable_Stichlaenge_GRA(this.Presenter); break;
                case TableKind.YarnStorageActivity:     tref = new TableDataPresenter.YarnStorageActivity(this.Presenter); break;

                // grading tables - start
                case TableKind.GradingDefinition_Art:           tref = new TableDataPresenter.GradingTable_Art(this.Presenter); break;
                case TableKind.GradingDefinition_Tension:       tref = new TableDataPresenter.GradingDefinition_Tension(this.Presenter); break;
                case TableKind.GradingDefinition_FabricCurl:    tref = new TableDataPresenter.GradingDefinition_FabricCurl(this.Presenter); break;
                case TableKind.NeedleMovement_new:              tref = new TableDataPresenter.GradingTable_Nadelbewegung(this.Presenter); break;
                case TableKind.GradingDefinition_Marker:        tref = new TableDataPresenter.GradingTable_Marker(this.Presenter); break;
                case TableKind.StichFrequenzGeschwindigkeit:    tref = new TableDataPresenter.GradingDefinition_StrickfrequenzGeschwindigkeit(this.Presenter); break;
                case TableKind.GradingDefinition_Stichlaenge_FIL: tref = new TableDataPresenter.GradingDefinition_Stichlaenge_FIL(this.Presenter); break;
                case TableKind.GradingDefinition_Stichlaenge_GRA: tref = new TableDataPresenter.GradingDefinition_Stichlaenge_GRA(this.Presenter); break;
                // grading tables - end

                // The ref tables, which the shape, grading and knitting element data ask
                // for through TableOfRef; nothing else creates them.
                case TableKind.GradingPoint:              tref = new global::FormulaBrowser.DataClasses.RefGradingPointTable(this.Presenter); break;
                case TableKind.CarriageSpeed:             tref = new global::FormulaBrowser.DataClasses.RefCarriageSpeedTable(this.Presenter); break;
                case TableKind.Dimensioning:              tref = new global::FormulaBrowser.DataClasses.RefDimensioningTable(this.Presenter); break;
                case TableKind.Measurement:               tref = new global::A.TableRefMeasurement(this.Presenter); break;
                case TableKind.ControlDimensioning:       tref = new global::FormulaBrowser.DataClasses.RefControlDimensioningTable(this.Presenter); break;
                case TableKind.BackgroundImages:          tref = new Lanvemex.Vision.Data.PatternData.Tables.TableRefBackgroundImage(this.Presenter); break;
                case TableKind.TakeDownAuxiliary:         tref = new Lanvemex.Vision.Data.PatternData.Tables.TableRefTakeDownAuxiliary(this.Presenter); break;
                case TableKind.TakeDownMain:              tref = new Lanvemex.Vision.Data.PatternData.Tables.TableRefTakeDownMain(this.Presenter); break;
                case TableKind.Cycle:                     tref = new Lanvemex.Vision.Data.PatternData.Tables.TableRefCycle(this.Presenter); break;
                case TableKind.StitchLength:              tref = new Lanvemex.Vision.Data.PatternData.Tables.TableRefStitchLength(this.Presenter); break;
                case TableKind.RangeAttribute:            tref = new TableRefRangeAttribute(this.Presenter); break;
                case TableKind.GradingPointGrouping:      tref = new TableRefGradingPointGrouping(this.Presenter); break;
                case TableKind.RowRangeMark:              tref = new TableRefRowRangeMark(this.Presenter); break;
                case TableKind.SintralPrint:              tref = new TableRefSintralPrint(this.Presenter); break;
                case TableKind.Reclaiming:                tref = new TableRefReclaiming(this.Presenter); break;
                case TableKind.GlobalSintralFunctionCall: tref = new TableRefGlobalSintralFunctionCall(this.Presenter); break;
                case TableKind.RowSintralFunctionCall:    tref = new TableRefRowSintralFunctionCall(this.Presenter); break;
                case TableKind.ShapeLine:                 tref = new global::Lanvemex.Data.PatternData.Tables.TableRefShapeLine(this.Presenter); break;
                case TableKind.ShapeMark:                 tref = new global::Lanvemex.Data.PatternData.Tables.TableRefShapeMark(this.Presenter); break;
                case TableKind.FabricPiece:               tref = new global::Lanvemex.Data.PatternData.Tables.TableRefFabricPiece(this.Presenter); break;
                case TableKind.YarnMeasureWheel:          tref = new global::Lanvemex.Data.PatternData.Tables.TableRefYarnMeasureWheel(this.Presenter); break;
                case TableKind.Yarn:                      tref = new global::Lanvemex.Data.PatternData.Tables.TableRefYarn(this.Presenter); break;
                case TableKind.StitchDensity:             tref = new global::Lanvemex.Data.PatternData.Tables.TableRefStitchDensity(this.Presenter); break;
                case TableKind.Ypi:                       tref = new global::Lanvemex.Data.PatternData.Tables.TableRefYpi(this.Presenter); break;
                case TableKind.Formula:                   tref = new global::FormulaBrowser.DataClasses.RefFormulaTable(this.Presenter); break;
                case TableKind.KnittingRangeType:         tref = new global::FormulaBrowser.DataClasses.RefKnittingRangeTable(this.Presenter); break;
                case TableKind.RackingCorrection:         tref = new TableRefRackingCorrection(this.Presenter); break;
                case TableKind.StitchLengthSecond:        tref = new global::A.StitchLengthSecondTable(this.Presenter); break;

                // Plain table kinds such as Color or Yc end here, give null and leave
                // gradingTables unchanged.
                default:
                    return null;
            }

            lock (gradingTables)
            {
                // Only a successfully built table reaches this store. It is made under the same
                // lock that guards the lookup above.
                gradingTables[kind] = tref;
            }

            return tref;
        }

        /// <summary>
        /// Gets or creates the table of the specified kind.
        /// </summary>
        /// <param name="kind">The table kind to return.</param>
        /// <returns>
        /// the table; null if it is not available.
        /// </returns>
        public ITable createTable(TableKind kind)
        {
            // A stored table is returned before any permission check, including one assigned
            // through the indexer setter.
            if (nonGradingTables.ContainsKey(kind))
            {
                return this.nonGradingTables[kind];
            }

            // As in createTableRef, a missing presenter means no permission check.
            if (Presenter != null)
            {
                // Hint: the Presenter must not exist, e.g. at Pattern Assistant
                if (!Presenter.CanCreateTable(kind))
                {
                    // A refused kind is not stored, so the indexer asks again on every access.
                    return null;
                }
            }

            ITable table;
            switch (kind)
            {
                case TableKind.ColorParameter:              table = new global::Vision.Tables.ColorParameterTable(Presenter); break;
                case TableKind.PlatingColor:                table = new global::Vision.Tables.PlatingColorTable(Presenter); break;
                case TableKind.Yci:                         table = new TableYci(Presenter); break;
                case TableKind.YcTrack:                     table = new TableYcTrack(Presenter); break;
                case TableKind.Yc:                          table = new TableYc(Presenter); break;
                case TableKind.Ydi:                         table = new TableYdi(Presenter); break;
                // The colour table gets its default filter reset right after construction.
                // LoadTable resets it again each time items are loaded into it.
                case TableKind.Color:                       var color = new global::Vision.Tables.ColorTable(Presenter); color.ResetDefaultFilter(); table = color; break;
                case TableKind.YarnCarrier:                 table = new TableYarnCarrier(Presenter); break;
                case TableKind.MultiSystemColor:            table = new global::Vision.Tables.MultiSystemColorTable(Presenter); break;
                // Measurement is also built by createTableRef. This plain table is reached only
                // through createTable directly, for example through the indexer. Load sends
                // Measurement elements to the ref table because IsGradingKind lists that kind.
                case TableKind.Measurement:                 table = new TableDataPresenter.Measurement(Presenter); break;
                case TableKind.YarnToColorAssignment:       table = new TableYarnToColorAssignment(Presenter); break;
                case TableKind.Jacquard:                    table = new global::Vision.Tables.JacquardTable(Presenter); break;
                case TableKind.Order:                       table = new global::Vision.Tables.OrderTable(Presenter); break;
                case TableKind.ColorAssignment:             table = new global::Vision.Tables.ColorAssignmentTable(Presenter); break;

                // Apart from None and Measurement2, every kind in this group is one that
                // createTableRef builds. They give null here without being stored, so the indexer
                // returns null for them on each access.
                case TableKind.None:                    return null;
                case TableKind.CarriageSpeed:           return null;
                case TableKind.Cycle:                   return null;
                case TableKind.RackingCorrection:       return null;
                case TableKind.Reclaiming:              return null;
                case TableKind.StitchLength:            return null;
                case TableKind.StitchLengthSecond:      return null;
                case TableKind.TakeDownAuxiliary:       return null;
                case TableKind.TakeDownMain:            return null;
                case TableKind.Ypi:                     return null;
                case TableKind.ShapeLine:               return null;
                case TableKind.ShapeMark:               return null;
                case TableKind.SintralPrint:            return null;
                case TableKind.RowRangeMark:            return null;
                case TableKind.RowSintralFunctionCall:  return null;
                case TableKind.GlobalSintralFunctionCall: return null;
                case TableKind.RangeAttribute:          return null;
                case TableKind.Measurement2:            return null;
                case TableKind.Formula:                 return null;
                case TableKind.Dimensioning:            return null; 
                case TableKind.FabricPiece:             return null;
                case TableKind.GradingPoint:            return null;
                case TableKind.StitchDensity:           return null;
                case TableKind.ControlDimensioning:     return null;
                case TableKind.KnittingRangeType:       return null;
                case TableKind.Yarn:                    return null;
                case TableKind.BackgroundImages:        return null;
                case TableKind.YarnMeasureWheel:        return null;
                case TableKind.GradingPointGrouping:    return null;
                default:
                    // Every kind missing from both groups above lands here unless the presenter
                    // refused it first. That includes the grading kinds from createTableRef's
                    // first group, such as Cam or FabricCurl.
                    throw new NotSupportedException(Resources.presenterKindNotImplemented);
            }

            // Null never reaches this store because every null case returns above.
            lock (nonGradingTables)
            {
                nonGradingTables[kind] = table;
            }

            return table;
        }

        /// <summary>
        /// Determines whether a table is existing.
        /// </summary>
        /// <param name="kind">The data table kind.</param>
        /// <returns>true if the table exists; else false</returns>
        public bool IsExisting(TableKind kind)
        {
            // Checks both dictionaries without creating anything. A kind the presenter refused or
            // that gave null is reported as not existing.
            if (this.nonGradingTables.ContainsKey(kind))
            {
                return true;
            }

            if (this.gradingTables.ContainsKey(kind))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Removes the specified table from memory, e.g. after serialization so that old tables are not carried along
        /// </summary>
        /// <param name="kind">The table to not maintain anymore</param>
        public void RemoveTable(TableKind kind)
        {
            // A kind can sit in both dictionaries, for example Measurement created through the
            // indexer and through createTableRef, and each entry found is removed.
            if (this.nonGradingTables.ContainsKey(kind))
            {
                bool b = this.nonGradingTables.Remove(kind);
            }

            if (this.gradingTables.ContainsKey(kind))
            {
                bool b = this.gradingTables.Remove(kind);
            }

            // The presenter is marked modified even when no table of that kind existed.
            if (this.Presenter != null)
            {
                this.Presenter.SetModified();
            }
        }

        /// <summary>
        /// Saves the data into an XML document
        /// </summary>
        /// <param name="schema">the storage schema</param>
        /// <param name="workingDirectory">the working directory</param>
        public void SaveTemporary(IStorageSchema schema, string workingDirectory)
        {
            // The declaration values come from the Strings resources; WriteHeader is applied
            // before the table data is added.
            XDocument xdoc = new XDocument(new XDeclaration(Strings.xmlVersion, Strings.xmlEncoding, Strings.xmlStandalone));
            xdoc.WriteHeader();

            // The root element is named by ResourcesXhtm.table_w, the same resource SP uses for
            // the file name. Save fills it with the schema attributes and the table elements.
            xdoc.Add(this.Save(schema, new XElement(ResourcesXhtm.table_w)));
            // The path is plain string concatenation, so workingDirectory must already end with a
            // directory separator.
            xdoc.Save(workingDirectory + this.SP);
        }

        /// <summary>
        /// Loads the data from a previous saved temporary file.
        /// </summary>
        /// <param name="workingDirectory">the working directory</param>
        /// <returns>true if data could be loaded; else false</returns>
        public bool LoadTemporary(string workingDirectory)
        {
            // A missing file is reported as false instead of letting XDocument.Load throw.
            if (!System.IO.File.Exists(workingDirectory + this.SP))
            {
                return false;
            }

            // The root element goes through the two-argument Load with overwriteExisting false, so
            // no gauge is passed.
            return this.Load(XDocument.Load(workingDirectory + this.SP).Root);
        }

        /// <summary>
        /// Save the data into an XmlNode node but doesn't save the whole SintralXmlDocument!
        /// </summary>
        /// <param name="schema">the storage schema</param>
        /// <param name="targetNode">the target xml node</param>
        public XElement Save(IStorageSchema schema, XElement targetNode)
        {
            // The schema, the minimal supported software version and the schema version are always
            // written first, so Load can read the schema even when no table follows.
            int saveType = schema.GetVersion(global::A.UOV.TableData);
            // Save writes into the caller's element and returns that same element, not a copy.
            var e_data = targetNode;
            e_data.SetAttributeValue(DataNode.schema, saveType);
            e_data.SetAttributeValue(DataNode.mssv, schema.MinimalSupportedSoftwareVersion);
            e_data.SetAttributeValue(DataNode.v, schema.SchemaVersion);

            // Null when the presenter is not knitting element data; in that case every table
            // passes the filters below.
            var tblData = this.Presenter as IKnittingElementData;
            // With no tables at all, only the three attributes are written and the save type is
            // not checked. Load later returns false for such a node because it has no children.
            if (this.nonGradingTables.Values.Count > 0 || this.gradingTables.Values.Count > 0)
            {
                // Only save type 2 is written here; Load still reads type 1 as well.
                if (saveType == 2)
                {
                    foreach (var tbl in this.nonGradingTables.Values)
                    {
                        // The condition does not depend on the table, so either every plain table
                        // is written or none is. They are skipped only when the knitting element
                        // data reports HasPatternFileSaveType.
                        if (tblData == null || !tblData.DataContractOrThrow.HasPatternFileSaveType())
                        {
                            // save no grading tables while grading is enabled (the KE has its own data contract about this,
                            // must be checked to allow interaction with older versions of the Pattern Assistant, i.e. Easycut Pro)
                            XElement tser = new XElement(DataNode.d0.ToString());
                            // The kind enum value is written as its name, which Load parses back
                            // with Enum.TryParse.
                            tser.SetAttributeValue(DataNode.d2, tbl.Kind);

                            // A table may return null from its Save, and then nothing is added for
                            // it.
                            var te = tbl.Save(schema, tser);
                            if (te != null)
                            {
                                e_data.Add(te);
                            }
                        }
                    }

                    // Null and empty ref tables are skipped. Load therefore never recreates a
                    // table that was empty when saved.
                    foreach (var tblRef in this.gradingTables.Values.Where(tableRef => tableRef != null && tableRef.Count > 0))
                    {
                        // The condition reduces to: no knitting element data, or TableSrc set, or
                        // HasPatternFileSaveType false. For example, with TableSrc null and
                        // HasPatternFileSaveType true the ref tables are skipped; with TableSrc
                        // set they are written whatever the save type says.
                        if (tblData == null || (tblData.TableSrc != null || !tblData.DataContractOrThrow.HasPatternFileSaveType() && tblData.TableSrc == null))
                        {
                            XElement tser = new XElement(DataNode.d1.ToString());
                            tser.SetAttributeValue(DataNode.d2, tblRef.Kind);

                            var te = tblRef.Save(schema, tser);
                            if (te != null)
                            {
                                e_data.Add(te);
                            }
                        }
                    }
                }
                else
                {
                    // Thrown only when at least one table exists and the schema reports a save
                    // type other than 2.
                    throw new NotSupportedException(string.Format(CultureInfo.CurrentCulture, Resources.saveTypeNotSupported, saveType));
                }
            }

            return e_data;
        }

        /// <summary>
        /// Loads the data from the specified xml node.
        /// </summary>
        /// <param name="node">The node.</param>
        /// <exception cref="LanvemexFileLoadException">if data can't be loaded</exception>
        /// <returns>true if data could be loaded; else false</returns>
        public bool Load(XElement node)
        {
            // Loads without overwriting and without a gauge.
            return this.Load(node, false);
        }

        /// <summary>
        /// Loads the data from the specified xml node.
        /// </summary>
        /// <param name="node">The node.</param>
        /// <param name="overwriteExisting">if set to <c>true</c> [overwrite existing].</param>
        /// <exception cref="LanvemexFileLoadException">if data can't be loaded</exception>
        /// <returns>true if data could be loaded; else false</returns>
        public bool Load(XElement node, bool overwriteExisting)
        {
            if (node != null)
            {
                // A null node returns false here, before the private overload reads its
                // attributes.
                return this.Load(node, overwriteExisting, null);
            }

            return false;
        }

        /// <summary>
        /// Passes a gauge to the private overload. Only the NeedleMovement_Multigauge loader
        /// receives it; all other tables load as in Load.
        /// </summary>
        public bool LoadTemplate(XElement node, bool overwriteExisting, byte gaugeId)
        {
            return this.Load(node, overwriteExisting, gaugeId);
        }

        /// <summary>
        /// Loads the data from the specified xml node.
        /// </summary>
        /// <param name="node">The node.</param>
        /// <param name="overwriteExisting">if set to <c>true</c> [overwrite existing].</param>
        /// <param name="gaugeId">the gauge of a template; null if no template is loaded</param>
        /// <exception cref="LanvemexFileLoadException">if data can't be loaded</exception>
        /// <returns>true if data could be loaded; else false</returns>
        bool Load(XElement node, bool overwriteExisting, byte? gaugeId)
        {
            // Without a schema value nothing is loaded and no error is reported.
            var x = node.GetEnumAttributeValue(DataNode.schema);
            if (!x.HasValue)
            {
                return false;
            }

            switch (x.Value)
            {
                // Schema 0 is treated as "no data" and returns false.
                case 0:
                    return false;

                case 1:
                    {
                        // A data node without children, as Save writes when no table exists,
                        // counts as not loaded.
                        if (node.Nodes().Any() == false)
                        {
                            return false;
                        }

                        // Loads one child element and returns false to make the parallel loop
                        // stop. The kind is chosen from its d2 attribute, and elements without
                        // that attribute count as success.
                        Func<XElement, bool> action = n =>
                        {
                            var att = n.Attribute(DataNode.d2.ToString());
                            if (att != null)
                            {
                                TableKind tableKind;
                                if (Enum.TryParse(att.Value, out tableKind))
                                {
                                    switch (tableKind)
                                    {
                                        case TableKind.NeedleMovement_Multigauge:
                                            // Indexes gradingTables directly, so the first pass
                                            // below must have created this table. Otherwise
                                            // KeyNotFoundException is thrown.
                                            var gaugeTable = (TableDataPresenter.GradingTable_Nadelbewegung_Multigauge)gradingTables[tableKind];
                                            if (gaugeId.HasValue)
                                            {
                                                // A template gauge is passed through only when
                                                // LoadTemplate was the caller.
                                                return gaugeTable.Load(n, overwriteExisting, gaugeId.Value);
                                            }

                                            return gaugeTable.Load(n, overwriteExisting);

                                        case TableKind.StitchLength:
                                            // Schema 1 stores stitch lengths under the legacy
                                            // StitchLength kind; they are loaded into the
                                            // StitchLength_FIL grading table, which TableOfRef
                                            // creates if it is missing. A refused table (null)
                                            // counts as success.
                                            var stitchLength = this.TableOfRef<TableDataPresenter.GradingTable_Stichlaenge_FIL>(TableKind.StitchLength_FIL);
                                            return stitchLength == null || stitchLength.LoadLegacy(n, overwriteExisting);

                                        default:
                                            if (IsGradingKind(tableKind))
                                            {
                                                // This assumes every grading kind was created in the
                                                // first pass; each loads through the grading table
                                                // base. A missing entry throws KeyNotFoundException.
                                                return ((global::A.TableRefCollectionBase)gradingTables[tableKind]).HC(n, overwriteExisting);
                                            }

                                            return this.LoadTable(n, node, tableKind, overwriteExisting);
                                    }
                                }

                                // Reached only when the name does not parse as a TableKind. Names
                                // containing StheTable are loaded into the KnittingInstructions
                                // grading table.
                                if (att.Value.Contains("StheTable") == true)
                                {
                                    tableKind = TableKind.KnittingInstructions;
                                    if (this.gradingTables.ContainsKey(tableKind))
                                    {
                                        return ((TableDataPresenter.Grading_Global_base)gradingTables[tableKind]).Load(n, overwriteExisting);
                                    }

                                    // The table is missing, so an error report is added to the
                                    // document root, but loading goes on.
                                    node.Document.Root.lanvemexAddErrorReport(tableKind, ErrorType.NotImplementedYet, false);
                                    return true;
                                }

                                // Other names starting with the table prefix are reported as
                                // unsupported; any other unknown name is ignored silently. Both
                                // cases return true.
                                if (att.Value.StartsWith(ResourcesXhtm.table_prefix))
                                {
                                    node.Document.Root.lanvemexAddErrorReport(att.Value, ErrorType.NotImplementedFeatureOrNotCodedBehavior, false);
                                }
                            }

                            return true;
                        };

                        // A first, sequential pass creates every table the children name, so the
                        // parallel pass mostly finds its tables already in the dictionaries.
                        foreach (var n in node.Elements())
                        {
                            var att = n.Attribute(DataNode.d2.ToString());
                            if (att == null)
                            {
                                continue;
                            }

                            TableKind tableKind;
                            if (Enum.TryParse(att.Value, out tableKind))
                            {
                                // Kinds already in nonGradingTables or refused by the presenter
                                // are skipped. The membership test uses nonGradingTables even for
                                // grading kinds, whose entries createTableRef then returns if they
                                // already exist.
                                if (this.nonGradingTables.ContainsKey(tableKind) || (Presenter != null && !Presenter.CanCreateTable(tableKind)))
                                {
                                    continue;
                                }

                                if (IsGradingKind(tableKind))
                                {
                                    this.createTableRef(tableKind);
                                }
                                else
                                {
                                    this.createTable(tableKind);
                                }
                            }
                            else if (att.Value.Contains("StheTable") == true)
                            {
                                tableKind = TableKind.KnittingInstructions;
                                // Elements with the StheTable name need the KnittingInstructions
                                // grading table; a failed creation is reported here.
                                if (this.nonGradingTables.ContainsKey(tableKind) == false && (Presenter == null || Presenter.CanCreateTable(tableKind)))
                                {
                                    if (this.createTableRef(tableKind) == null)
                                    {
                                        node.Document.Root.lanvemexAddErrorReport(tableKind, ErrorType.NotImplementedYet, false);
                                    }
                                }
                            }
                        }

                        // Elements load concurrently. state.Stop prevents new iterations from
                        // starting, while iterations already running still finish. An exception
                        // thrown inside an iteration surfaces as an AggregateException.
                        ParallelLoopResult l = Parallel.ForEach(node.Elements(), (n, state) =>
                        {
                            if (!action(n))
                            {
                                state.Stop();
                            }
                        });

                        // True only when no iteration called Stop, that is when every element
                        // loaded or was ignored.
                        return l.IsCompleted;
                    }

                case 2:
                    {
                        if (node.Nodes().Any() == false)
                        {
                            return false;
                        }

                        // Shared by all calls of the lambda below. The second pass runs
                        // sequentially in document order, so its effect depends on that order: a
                        // StitchLength_FIL element that comes before the legacy StitchLength
                        // element still loads normally, while one that comes after it is skipped.
                        bool isOldConverted = false;

                        Func<XElement, bool> action = n =>
                        {
                            var att = n.Attribute(DataNode.d2.ToString());
                            if (att != null)
                            {
                                TableKind tableKind;
                                if (Enum.TryParse(att.Value, out tableKind))
                                {
                                    switch (tableKind)
                                    {
                                        case TableKind.NeedleMovement_Multigauge:
                                            // As in schema 1, the table must already be in
                                            // gradingTables from the first pass.
                                            var gaugeTable = (TableDataPresenter.GradingTable_Nadelbewegung_Multigauge)gradingTables[tableKind];
                                            if (gaugeId.HasValue)
                                            {
                                                return gaugeTable.Load(n, overwriteExisting, gaugeId.Value);
                                            }

                                            return gaugeTable.Load(n, overwriteExisting);

                                        case TableKind.StitchLength_FIL:
                                        case TableKind.StitchLength_GRA:
                                        case TableKind.StitchFrequency:
                                            // After a legacy StitchLength element was converted,
                                            // these three kinds return true without reading their
                                            // own elements. Before that, they load through the
                                            // grading table base and must exist in gradingTables.
                                            return isOldConverted || ((TableDataPresenter.Grading_Global_base)gradingTables[tableKind]).Load(n, overwriteExisting);

                                        case TableKind.StitchLength when n.Name.LocalName != DataNode.d1.ToString():
                                            // A StitchLength element that is not written as a ref
                                            // table (d1) is a legacy one: it is converted into
                                            // the StitchLength_FIL grading table. Setting the flag
                                            // makes the StitchLength_FIL, StitchLength_GRA and
                                            // StitchFrequency elements that follow return true
                                            // without loading.
                                            isOldConverted = true;
                                            var stitchLength = this.TableOfRef<TableDataPresenter.GradingTable_Stichlaenge_FIL>(TableKind.StitchLength_FIL);
                                            return stitchLength == null || stitchLength.LoadLegacy(n, overwriteExisting);

                                        default:
                                            if (IsGradingKind(tableKind))
                                            {
                                                var tPsTreg = (global::A.TableRefCollectionBase)gradingTables[tableKind];
                                                // A null entry counts as success; otherwise the
                                                // element is handed to the table's HC.
                                                return tPsTreg == null || tPsTreg.HC(n, overwriteExisting);
                                            }

                                            // Any kind IsGradingKind rejects is a plain table and
                                            // loads through LoadTable.
                                            return this.LoadTable(n, node, tableKind, overwriteExisting);
                                    }
                                }

                                // Unlike schema 1, schema 2 has no StheTable mapping: every name
                                // that does not parse is reported and then ignored.
                                node.Document.Root.lanvemexAddErrorReport(att.Value, ErrorType.NotImplementedFeatureOrNotCodedBehavior, false);
                            }

                            return true;
                        };

                        // First, sequential pass: it creates the tables so that the loaders in the
                        // second pass can index the dictionaries directly.
                        foreach (var n in node.Elements())
                        {
                            var att = n.Attribute(DataNode.d2.ToString());
                            if (att == null)
                            {
                                continue;
                            }

                            TableKind tableKind;
                            if (Enum.TryParse(att.Value, out tableKind))
                            {
                                // Same skip rule as in schema 1: already present as a plain table,
                                // or refused by the presenter.
                                if (this.nonGradingTables.ContainsKey(tableKind) || (Presenter != null && !Presenter.CanCreateTable(tableKind)))
                                {
                                    continue;
                                }

                                // A legacy StitchLength element needs the three grading tables it
                                // can feed, so they exist before the loaders index gradingTables
                                // directly; one written as a ref table (d1) is a grading kind.
                                if (tableKind == TableKind.StitchLength && n.Name.LocalName != DataNode.d1.ToString())
                                {
                                    this.createTable(tableKind);
                                    this.createTableRef(TableKind.StitchLength_FIL);
                                    this.createTableRef(TableKind.StitchLength_GRA);
                                    this.createTableRef(TableKind.StitchFrequency);
                                }
                                else if (IsGradingKind(tableKind))
                                {
                                    this.createTableRef(tableKind);
                                }
                                else
                                {
                                    this.createTable(tableKind);
                                }
                            }
                            else
                            {
                                // Unparsable kind names are reported already during creation.
                                node.Document.Root.lanvemexAddErrorReport(att.Value, ErrorType.NotImplementedFeatureOrNotCodedBehavior, false);
                            }
                        }

                        // Sequential, unlike schema 1. The first element that fails ends loading
                        // with false, while tables loaded before it keep their data.
                        foreach (var n in node.Elements())
                        {
                            if (!action(n))
                            {
                                return false;
                            }
                        }

                        return true;
                    }

                default:
                    {
                        // Schema values other than 0, 1 and 2 are reported as wrong format, and
                        // the method returns false below.
                        node.Document.Root.lanvemexAddErrorReport(Enum.GetName(typeof(DataNode), DataNode.schema), ErrorType.WrongFormat, false);
                        break;
                    }
            }

            return false;
        }

        /// <summary>
        /// Loads a non grading table from the specified xml element.
        /// </summary>
        /// <param name="element">the table element</param>
        /// <param name="node">the data node that holds the element</param>
        /// <param name="kind">the table kind</param>
        /// <param name="overwriteExisting">if set to <c>true</c> [overwrite existing].</param>
        /// <returns>false if the table could not be loaded; else true</returns>
        bool LoadTable(XElement element, XElement node, TableKind kind, bool overwriteExisting)
        {
            // Only a table created in Load's first pass (or earlier) is loaded. A refused kind has
            // no entry here.
            if (this.nonGradingTables.ContainsKey(kind))
            {
                ITable table = this[kind];
                // Each plain table must derive from TableBaseKto, or this cast throws
                // InvalidCastException. A false from LoadItems makes the whole load fail.
                if (!((TableBaseKto)table).LoadItems(element, overwriteExisting))
                {
                    return false;
                }

                // The colour table's default filter is reset after its items change, matching what
                // createTable does after construction.
                if (kind == TableKind.Color)
                {
                    ((global::Vision.Tables.ColorTable)table).ResetDefaultFilter();
                }

                return true;
            }

            // A missing table is reported as unsupported but does not fail the load, so the
            // remaining elements are still read.
            node.Document.Root.lanvemexAddErrorReport(kind, ErrorType.NotImplementedFeatureOrNotCodedBehavior, false);
            return true;
        }

        /// <summary>
        /// Determines whether the specified kind is kept as grading table.
        /// </summary>
        /// <param name="kind">the table kind</param>
        /// <returns>true for grading tables; else false</returns>
        static bool IsGradingKind(TableKind kind)
        {
            // Must list exactly the kinds createTableRef builds. Load uses this to send both
            // creation and loading to gradingTables, and a kind listed here but not built there
            // would be missing from the dictionary when its loader indexes it.
            switch (kind)
            {
                case TableKind.KnittingInstructions:
                case TableKind.Cam:
                case TableKind.CutAndSew:
                case TableKind.FabricCurl:
                case TableKind.FabricTension:
                case TableKind.FinishEnd:
                case TableKind.NeedleMovement_MK:
                case TableKind.NeedleMovement_FF:
                case TableKind.NeedleMovement_BedShift:
                case TableKind.NeedleMovement_EasyLace:
                case TableKind.NeedleMovement_ARSa:
                case TableKind.NeedleMovement_Multigauge:
                case TableKind.NeedleMovement_Memory:
                case TableKind.NeedleMovement_Memotech:
                case TableKind.NeedleMovement_Wales:
                case TableKind.NeedleMovement_Jacquard:
                case TableKind.StitchFrequency:
                case TableKind.StitchLength_FIL:
                case TableKind.StitchLength_GRA:
                case TableKind.YarnStorageActivity:
                case TableKind.GradingDefinition_Art:
                case TableKind.GradingDefinition_Tension:
                case TableKind.GradingDefinition_FabricCurl:
                case TableKind.NeedleMovement_new:
                case TableKind.GradingDefinition_Marker:
                case TableKind.StichFrequenzGeschwindigkeit:
                case TableKind.GradingDefinition_Stichlaenge_FIL:
                case TableKind.GradingDefinition_Stichlaenge_GRA:
                // the ref tables
                case TableKind.GradingPoint:
                case TableKind.CarriageSpeed:
                case TableKind.BackgroundImages:
                case TableKind.TakeDownAuxiliary:
                case TableKind.TakeDownMain:
                case TableKind.Cycle:
                case TableKind.RangeAttribute:
                case TableKind.GradingPointGrouping:
                case TableKind.RowRangeMark:
                case TableKind.SintralPrint:
                case TableKind.Reclaiming:
                case TableKind.GlobalSintralFunctionCall:
                case TableKind.Dimensioning:
                case TableKind.Measurement:
                case TableKind.ControlDimensioning:
                case TableKind.StitchLength:
                case TableKind.RowSintralFunctionCall:
                case TableKind.ShapeLine:
                case TableKind.ShapeMark:
                case TableKind.FabricPiece:
                case TableKind.YarnMeasureWheel:
                case TableKind.Yarn:
                case TableKind.StitchDensity:
                case TableKind.Ypi:
                case TableKind.Formula:
                case TableKind.KnittingRangeType:
                case TableKind.RackingCorrection:
                case TableKind.StitchLengthSecond:
                    return true;

                default:
                    return false;
            }
        }

        /// <summary>
        /// Temporary file name
        /// </summary>
        string SP
        {
            // The same file name serves SaveTemporary and LoadTemporary; it is built from the root
            // element name resource and an extension resource.
            get { return ResourcesXhtm.table_w + Strings.xhtm; }
        }

        #endregion
    }
}
