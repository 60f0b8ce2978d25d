/*
 * Keeps an in-memory tree of knitting element folders, links, substitutes and items in step with
 * its XML form, which is stored in two SQL Server Compact databases: the Dalranix database and the
 * customer database. InitDatabase, run by the constructor, sets both connection paths and calls
 * FillTreeView. FillTreeView reads the root XML of each database and, when both hold a tree with
 * the same root tag, merges the customer tree into the Dalranix tree by element id;
 * m_DbRootXmlString then serves the guid lookups. A lookup turns a guid into its chain of parent
 * folder ids, cached in the static m_UrlCache, and walks FatFolder objects down from m_RootItem.
 * Copy, Move, Rename and Delete run inside FatTransaction tasks that HandleUndoOperation and
 * HandleRedoOperation replay backwards or forwards. Saves wait on a static mutex, write the whole
 * tree under the root id and then send the queued change messages to other processes, whose own
 * messages mark items to reload at their next lookup.
 */
namespace Lanvemex.Components.Data.IO.KnittingElements
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Data;
    using System.Data.Common;
    using System.Data.SqlServerCe;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Security.AccessControl;
    using System.Security.Principal;
    using System.Text;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Xml.Linq;
    using Lanvemex.Components.Data.PatternData;
    using static Lanvemex.Components.Data.PatternData.FileReport;
    using Lanvemex.Components.Data.PatternData.KnittingElement;
    using Lanvemex.Components.Infrastructure;

    /// <summary>
    /// Provides default <see cref="IKnittingElementAllocationTable"/> APIs.
    /// </summary>
    internal sealed partial class KnittingElementAllocationTable : IKnittingElementAllocationTable
		, IFatTransactionClient
		, IKnittingElementAllocationTableImport
		, IDisposable
		, IEventAggregatorConsumer<KeDbDataMultiChangedMessage>
	{
        /// <summary>
        /// Created in InitDatabase only while IsDalranixImport is false. Transaction, CanUndo and
        /// CanRedo read it, and Copy, Move, Rename and Delete open and close their tasks through
        /// it.
        /// </summary>
        private FatTransaction m_Transaction;
        /// <summary>
        /// Holds the customer connection (DbConnection) and the Dalranix connection
        /// (DbConnectionDalranixDb). It is built with m_LockObject, and the DalranixImportDb setter
        /// disposes it and replaces it with a new one.
        /// </summary>
        private KedbConnection m_KeDbConnection;
        /// <summary>
        /// Changed only in InitDatabase. When either connection is not open and the state still
        /// equals Ready, it becomes DalranixDBConnectionError if the Dalranix connection is the
        /// closed one, else CustomDBConnectionError.
        /// </summary>
        private KnittingElementAllocationState m_State;
        /// <summary>
        /// Once set, SaveTreeViewStructure returns at once, UpdateIfModified no longer reloads an
        /// item for a match on its own id, and OnSavedIntoDatabase sends no messages.
        /// </summary>
        private bool m_IsDalranixImport;
        private IFatStorageSchema m_FatStorageSchema;
        /// <summary>
        /// True while a save requested by SaveTreeViewStructure waits out its 500 ms delay. A
        /// further request in that time returns early, since the pending save writes the whole tree
        /// anyway.
        /// </summary>
        private bool m_DoSave;
        /// <summary>
        /// True while FillTreeView builds the tree; while it is set, SaveTreeViewStructure returns
        /// and ProcessMessageInKat queues nothing.
        /// </summary>
        private bool m_IsLoading;
        /// <summary>
        /// Set for the run of UpdateModifiedItems, whose folder lookups go through
        /// TreeViewItemFindAndPrepareElement and so back into UpdateIfModified. The flag makes that
        /// inner call return false instead of starting a second reload.
        /// </summary>
        private bool m_IsUpdateRunning;
        /// <summary>
        /// The root folder object, from which path walks start. FillTreeView replaces it with a new
        /// FatFolder under IoConstants.DbRootId on every call.
        /// </summary>
        private FatFolder m_RootItem;
        /// <summary>
        /// An XElement, not a string: the root of the merged tree XML that TreeViewItemFind,
        /// IsOrphan and GetParentIds search. FillTreeView assigns it from the Dalranix database, or
        /// from the customer database when the Dalranix one gave none.
        /// </summary>
        private XElement m_DbRootXmlString;
        /// <summary>
        /// Fetched in InitDatabase only when not importing. OnSavedIntoDatabase sends messages to
        /// other processes only when it is set.
        /// </summary>
        private IInterProcessData m_InterProcessData;
        private bool m_Disposed;
        /// <summary>
        /// A new guid per instance, used as the source id of every message this table sends, so
        /// Handle can skip its own broadcasts when they come back.
        /// </summary>
        private Guid m_Id;

        /// <summary>
        /// Keyed by element id and guarded by locking the dictionary itself. Entries are dropped
        /// one by one, for whole branches through UpdateKnittingElementCacheByBranch, and all at
        /// once on Dispose.
        /// </summary>
        private readonly Dictionary<Guid, IKnittingElementData> m_KnittingElementCache = new Dictionary<Guid, IKnittingElementData>();
        /// <summary>
        /// Holds the XML of removed elements, each with its element id and parent id attributes.
        /// RestoreRemovedElement takes entries from it for undo and redo, and IsDeleted checks it.
        /// DeleteRemovedElements deletes the database rows of entries still absent from the tree,
        /// then empties it.
        /// </summary>
        private readonly XElement m_RemovedElements = new XElement(FileResources.Std_RemovedElementsTag);
        /// <summary>
        /// Shared with KedbConnection and exposed as LockObject, so database commands and tree
        /// lookups of this table are serialised on one monitor. Monitor locks are reentrant, so
        /// nested lookups on the same thread do not block.
        /// </summary>
        private readonly object m_LockObject = new object();
        /// <summary>
        /// Change messages queued by ProcessMessageInKat. OnSavedIntoDatabase keeps one per target
        /// id, sends them and clears the list; FillTreeView also clears it.
        /// </summary>
        private readonly List<KeDbDataChangedMessage> m_ModifiedMessages = new List<KeDbDataChangedMessage>();
        /// <summary>
        /// Ids that other processes reported as changed, filled by Handle. UpdateIfModified reloads
        /// them all when a looked-up element or one of its parents is among them, and
        /// UpdateModifiedItems then clears the set.
        /// </summary>
        private readonly HashSet<Guid> m_ModifiedItems = new HashSet<Guid>();
        /// <summary>
        /// Ids declared through AddModifiedItem and taken back by DecreaseReferenceCounter. A save
        /// requested for one of them is skipped, and ProcessMessageInKat queues no message for
        /// them.
        /// </summary>
        private readonly HashSet<Guid> m_EditedItems = new HashSet<Guid>();

        /// <summary>
        /// Provides a weak event on <see cref="KeDbDataMultiChangedMessage"/>.
        /// </summary>
        readonly WeakEvent m_KedbDataChangedWeakEvent = new WeakEvent("OnKedbDataChanged");

        /// <summary>
        /// Provides process wide mutual exclusion while the database is written.
        /// </summary>
        private static readonly Mutex m_SaveWorkingData = new Mutex();

        /// <summary>
        /// Contains all cached paths to the elements.
        /// </summary>
        private static readonly Dictionary<Guid, List<Guid>> m_UrlCache = new Dictionary<Guid, List<Guid>>();

        #region Constructor
        /// <summary>
        /// Id is set before InitDatabase, which subscribes this instance to change messages; Handle
        /// tells those apart by that id.
        /// </summary>
        public KnittingElementAllocationTable()
        {
            this.Id = Guid.NewGuid();

            this.InitDatabase();
        }
        #endregion

        #region Knitting element cache
        /// <summary>
        /// Called from Dispose before the connection is closed.
        /// </summary>
        internal void ClearKnittingElementCache()
        {
            lock (m_KnittingElementCache)
            {
                m_KnittingElementCache.Clear();
            }
        }

        internal void CacheKnittingElementData(IKnittingElementData data)
        {
        }

        /// <summary>
        /// Returns null for an id that is not cached; the check and the read happen under the same
        /// lock.
        /// </summary>
        internal IKnittingElementData GetKnittingElementData(Guid id)
        {
            lock (m_KnittingElementCache)
            {
                if (m_KnittingElementCache.ContainsKey(id))
                {
                    return m_KnittingElementCache[id];
                }
            }
            return null;
        }

        /// <summary>
        /// An id that is not cached is ignored.
        /// </summary>
        internal void RemoveKnittingElementData(Guid id)
        {
            lock (m_KnittingElementCache)
            {
                if (m_KnittingElementCache.ContainsKey(id))
                {
                    bool removed = m_KnittingElementCache.Remove(id);
                }
            }
        }
        #endregion

        #region Paths of the elements
        /// <summary>
        /// The user's level: 0 is the user mode, in which the root entries are locked. Nothing raises it.
        /// </summary>
        internal int UserLevel { get; set; }

        /// <summary>
        /// Set when an element of the tree changed, so the next update reports it.
        /// </summary>
        internal bool UnsafeAcceptKnittingElementChangedEvent { get; set; }

        /// <summary>
        /// Drops the cached paths of the branch's elements after its path changed.
        /// </summary>
        internal void UpdatePathDictionary(XElement branch)
        {
            // The lock guards the static cache against other instances and threads. BranchIds is
            // lazy, so the XML walk itself also runs under the lock. Ids outside the branch keep
            // their cached paths.
            lock (m_UrlCache)
            {
                foreach (Guid id in BranchIds(branch))
                {
                    m_UrlCache.Remove(id);
                }
            }
        }

        /// <summary>
        /// Drops the cached knitting element data of the branch's elements.
        /// </summary>
        internal void UpdateKnittingElementCacheByBranch(XElement branch)
        {
            // Each id goes through RemoveKnittingElementData, which takes the cache lock once per
            // id.
            foreach (Guid id in BranchIds(branch))
            {
                this.RemoveKnittingElementData(id);
            }
        }

        /// <summary>
        /// Yields the ids of the branch element and all its descendants in document order. A null
        /// branch yields nothing. Elements without an id attribute, or whose id text does not parse
        /// as a guid, are skipped.
        /// </summary>
        private static IEnumerable<Guid> BranchIds(XElement branch)
        {
            if (branch == null)
            {
                yield break;
            }
            foreach (XElement element in branch.DescendantsAndSelf())
            {
                XAttribute attribute = element.Attribute(IoConstants.XDocElementId);
                Guid id;
                if (attribute != null && Guid.TryParse(attribute.Value, out id))
                {
                    yield return id;
                }
            }
        }
        #endregion

        #region Removed elements
        /// <summary>
        /// Puts a removed element back into its former parent folder.
        /// </summary>
        internal bool RestoreRemovedElement(Guid id)
        {
            // Searches only the direct children of m_RemovedElements, comparing the id attribute
            // text with id.ToString(), the lowercase hyphenated form.
            XElement removedElement = m_RemovedElements.Elements().FirstOrDefault(x =>
            {
                XAttribute attribute = x.Attribute(IoConstants.XDocElementId);
                return attribute != null && attribute.Value == id.ToString();
            });
            Guid parentId;
            if (removedElement != null)
            {
                // An empty parent id, or one that does not resolve to a folder, returns false and
                // leaves the entry in place.
                if (Guid.TryParse(removedElement.Attribute(IoConstants.XDocParentId).Value, out parentId))
                {
                    FatFolder folder = parentId != Guid.Empty ? this.TreeViewItemFindAndPrepareElement(parentId) as FatFolder : null;
                    if (folder != null)
                    {
                        // A new Fat object is built from the stored XML by its tag and added to
                        // the folder. The entry stays in m_RemovedElements, so IsDeleted keeps
                        // reporting the id until DeleteRemovedElements empties the list. If the
                        // add has put the id back into the tree, IsOrphan then finds it and its
                        // row is kept.
                        folder.Add((FatElementBase)this.TreeViewItemFindAndPrepareElement(removedElement));
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Takes back the declaration of an element's id (AddModifiedItem) that a copy made and doesn't keep.
        /// </summary>
        internal void DecreaseReferenceCounter(Guid id)
        {
            // A HashSet removal, not a count. One call undoes any number of AddModifiedItem calls
            // for the id, and an unknown id is ignored.
            this.m_EditedItems.Remove(id);
        }

        /// <summary>
        /// Whether the element was removed from the tree.
        /// </summary>
        internal bool IsDeleted(Guid id)
        {
            // Stays true after RestoreRemovedElement puts the element back, until
            // DeleteRemovedElements empties the list.
            return m_RemovedElements.Elements().Any(x =>
            {
                XAttribute attribute = x.Attribute(IoConstants.XDocElementId);
                return attribute != null && attribute.Value == id.ToString();
            });
        }

        /// <summary>
        /// When xElement still has a parent, XContainer.Add stores a copy of it, so later changes
        /// to the tree node do not reach the stored entry.
        /// </summary>
        internal void AddRemovedElement(XElement xElement)
        {
            m_RemovedElements.Add(xElement);
        }

        /// <summary>
        /// Deletes the removed elements that are no more part of the tree from the database.
        /// </summary>
        internal void DeleteRemovedElements()
        {
            // Only entries whose id is no longer found under m_DbRootXmlString have their database
            // row deleted. The lock is taken per entry, so other users of m_LockObject can run
            // between entries.
            foreach (XElement element in m_RemovedElements.Elements().Where(this.IsOrphan))
            {
                lock (m_LockObject)
                {
                    DbConnection connection = this.DbConnection;
                    Dictionary<string, List<object>> dicResult;
                    using (var selectCommand = connection.CreateCommand())
                    {
                        // The select text is the resource prefix, the entry's id attribute text
                        // and the resource suffix; the delete below is built the same way.
                        selectCommand.CommandText = FileResources.Std_Select_FatElement + element.Attribute(IoConstants.XDocElementId).Value + FileResources.Std_NameField;
                        using (var dbReader = selectCommand.ExecuteReader())
                        {
                            dicResult = dbReader.CreateVariableDictionary();
                        }
                    }
                    // The delete runs only when the select returned at least one value under the
                    // Std_Nr_Data key.
                    if (dicResult[FileResources.Std_Nr_Data].Count != 0)
                    {
                        using (var deleteCommand = connection.CreateCommand())
                        {
                            string commandText = FileResources.Std_Delete_FatElement;
                            commandText = commandText + element.Attribute(IoConstants.XDocElementId).Value;
                            commandText = commandText + FileResources.Std_NameField;
                            deleteCommand.CommandText = commandText;
                            int numberChanged = deleteCommand.ExecuteNonQuery();
                        }
                    }
                }
            }
            // Empties the list of every entry, orphan or not, and also drops any attributes of
            // m_RemovedElements. Entries skipped above can no longer be restored after this.
            m_RemovedElements.RemoveAll();
        }
        #endregion

        #region IFatTransactionClient Members
        public IFatTransaction Transaction
        {
            get { return this.m_Transaction; }
        }

        public void OnTransactionStarted()
        {
        }

        public void OnTransactionClosed()
        {
        }

        public void UpdateTransactionClient()
        {
        }

        public void ResetChanges()
        {
        }

        public bool CanRedo
        {
            get { return this.m_Transaction.CanRedo; }
        }

        public bool CanUndo
        {
            get { return this.m_Transaction.CanUndo; }
        }

        /// <summary>
        /// Gathers the task's elements first so they can be replayed last to first, undoing the
        /// latest change first. Elements that reference another table, or have another type, are
        /// skipped. Renamed holds target id, old name and new name; Added and Removed hold the
        /// parent folder id and the element id. Example: a task with Added then Renamed is undone
        /// by renaming back first, then removing the added element.
        /// </summary>
        public void HandleUndoOperation(IFatTransactionTask task)
        {
            var ieTask = task.GetEnumerator();
            List<IFatTransactionElement> transActionElements = new List<IFatTransactionElement>();
            while (ieTask.MoveNext())
            {
                var element = ieTask.Current;
                transActionElements.Add(element);
            }
            // For an empty task, a starts at -1 and the loop does nothing.
            var a = transActionElements.Count - 1;
            while (a >= 0 )
            {
                var elem = transActionElements[a];
                var anyElements = elem.Parameters.ToArray();

                switch (elem.Type)
                {
                    case FatTransactionModification.Renamed:
                        // Undoing a rename applies the old name at index 1 through Rename, which
                        // also queues a change message.
                        if (elem.Reference as IKnittingElementAllocationTable == this && anyElements[0] is Guid && anyElements[1] is String && anyElements[2] is String)
                        {
                            bool result2 = this.Rename((Guid)anyElements[0], anyElements[1] as String);
                        }
                        break;
                    case FatTransactionModification.Added:
                        // Undoing an add removes the element from the folder named at index 0.
                        if (elem.Reference as IKnittingElementAllocationTable == this && anyElements[0] is Guid && anyElements[1] is Guid)
                        {
                            var folderNew = this.GetFatElement((Guid)anyElements[0]) as FatFolder;

                            if (folderNew != null)
                            {
                                var newFat = folderNew.GetFatElementById((Guid)anyElements[1]);
                                var resultAdd = folderNew.Remove((FatElementBase)newFat);
                            }
                        }
                        break;
                    case FatTransactionModification.Removed:
                        // Undoing a removal needs only the element id. RestoreRemovedElement takes
                        // the parent from the parent id attribute of the stored XML, not from
                        // index 0.
                        if (elem.Reference as IKnittingElementAllocationTable == this && anyElements[0] is Guid && anyElements[1] is Guid)
                        {
                            var resultRemove = this.RestoreRemovedElement((Guid)anyElements[1]);
                        }
                        break;
                }
                a--;
            }
        }

        /// <summary>
        /// Replays the task's elements in their recorded order, with the same parameter layout as
        /// HandleUndoOperation.
        /// </summary>
        public void HandleRedoOperation(IFatTransactionTask task)
        {
            var ieTask = task.GetEnumerator();
            while (ieTask.MoveNext())
            {
                var element = ieTask.Current;
                var anyElements = element.Parameters.ToArray();

                switch (element.Type)
                {
                    case FatTransactionModification.Renamed:
                        if (element.Reference as IKnittingElementAllocationTable == this && anyElements[0] is Guid && anyElements[1] is String && anyElements[2] is String)
                        {
                            // Redoing a rename applies the new name at index 2.
                            bool result2 = this.Rename((Guid)anyElements[0], anyElements[2] as String);
                        }
                        break;
                    case FatTransactionModification.Added:
                        if (element.Reference as IKnittingElementAllocationTable == this && anyElements[0] is Guid && anyElements[1] is Guid)
                        {
                            // Redoing an add restores the element from m_RemovedElements, so it
                            // only succeeds if the element's XML was placed there when the add was
                            // undone.
                            var resultAdd = this.RestoreRemovedElement((Guid)anyElements[1]);
                        }
                        break;
                    case FatTransactionModification.Removed:
                        if (element.Reference as IKnittingElementAllocationTable == this && anyElements[0] is Guid && anyElements[1] is Guid)
                        {
                            // Redoing a removal removes the element from the folder at index 0
                            // again.
                            var folderDelete = this.GetFatElement((Guid)anyElements[0]) as FatFolder;

                            if (folderDelete != null)
                            {
                                var deleteFat = folderDelete.GetFatElementById((Guid)anyElements[1]);
                                var resultRemove = folderDelete.Remove((FatElementBase)deleteFat);
                            }
                        }
                        break;
                }
            }
        }
        #endregion IFatTransactionClient Members

        #region IKnittingElementAllocationTableImport Members

        public object LockObject
        {
            get { return m_LockObject; }
        }

        public DbConnection DbConnectionDalranixDb
        {
            get { return m_KeDbConnection.KeDbDalranixConn; }
        }

        public DbConnection DbConnection
        {
            get { return m_KeDbConnection.KeDbConn; }
        }

        /// <summary>
        /// Disposes the current connection and opens a new one that shares m_LockObject. The value
        /// is given only to KeDbPath, the property InitDatabase fills with the customer path. The
        /// tree is rebuilt before IsDalranixImport is set, so the flag only affects saves and
        /// messages after loading.
        /// </summary>
        public string DalranixImportDb
        {
            set
            {
              this.m_KeDbConnection.Dispose();
              this.m_KeDbConnection = new KedbConnection(m_LockObject);

              this.m_KeDbConnection.KeDbPath = value;
              this.FillTreeView();
              this.IsDalranixImport = true;
            }
        }

        public KnittingElementAllocationState State
        {
            get { return m_State; }
        }

        /// <summary>
        /// Ready and the two connection error states each map to a resource text; any other state
        /// gives an empty string.
        /// </summary>
        public string StateInfoMessage
        {
            get
            {
                var currentState = this.State;
                switch (currentState)
                {
                    case KnittingElementAllocationState.Ready:
                        return FileResources.ErrorInfoMessageState_Created.ToString();
                    case KnittingElementAllocationState.DalranixDBConnectionError:
                        return FileResources.ErrorInfoMessageState_Loaded.ToString();
                    case KnittingElementAllocationState.CustomDBConnectionError:
                        return FileResources.ErrorInfoMessageState_LoadedAsReadOnly.ToString();
                    default:
                        return string.Empty;
                }
            }
        }

        internal bool IsDalranixImport
        {
            get
            {
                return this.m_IsDalranixImport;
            }
            set
            {
                this.m_IsDalranixImport = value;
            }
        }

        internal KedbConnection KeDbConnection1
        {
            get { return m_KeDbConnection; }
        }

        /// <summary>
        /// Turns a database name into a path. Empty text, or text ending in "&lt;None&gt;", becomes
        /// the default name. A name ending in one of the empty markers is first prefixed with the
        /// part of the file type filter after its first '*', so the filter text needs at least one
        /// '*'. If the text does not contain the database path marker, it gets the directory in
        /// front when it starts with an empty marker, or the identifier at its end otherwise.
        /// bUseCache picks the cache directory and cache filter instead of the database ones.
        /// </summary>
        private string TestDbConnection(string strTestDbConnection, bool bUseCache = false)
        {
            string strDirectory = bUseCache ? IoConstants.CacheDirectory : IoConstants.DatabaseDirectory;

            string strLook;
            if (!bUseCache)
            {
                strLook = FileResources.DbFileType.Split(new char[] { '*' })[1];
            }
            else
            {
                strLook = FileResources.FileTypeCache.Split(new char[] { '*' })[1];
            }

            if (string.IsNullOrEmpty(strTestDbConnection) || strTestDbConnection.Trim().EndsWith("<None>"))
            {
                strTestDbConnection = FileResources.Std_DefaultDbName;
            }
            if (strTestDbConnection.EndsWith(FileResources.Cache_Empty) || strTestDbConnection.EndsWith(FileResources.Db_Empty))
            {
                strTestDbConnection = strLook + strTestDbConnection;
            }
            if (!strTestDbConnection.Contains(FileResources.Std_DataBasePath))
            {
                if (strTestDbConnection.StartsWith(FileResources.Db_Empty) || strTestDbConnection.StartsWith(FileResources.Cache_Empty))
                {
                    strTestDbConnection = strDirectory + strTestDbConnection;
                }
                else
                {
                    strTestDbConnection = strTestDbConnection + FileResources.Std_DatabaseIdentifer;
                }
            }

            return strTestDbConnection;
        }

        /// <summary>
        /// Returns false when the cache directory does not exist, whatever directory
        /// strDbConnection names. Returns true at once when the file already exists, without
        /// checking its tables. Otherwise it creates the database file, gives built-in users modify
        /// rights on it, and creates the Fat and FatElements tables with their keys.
        /// </summary>
        private bool KedbCreateTestConnection(string strDbConnection)
        {
            if (!Directory.Exists(IoConstants.CacheDirectory))
            {
                return false;
            }

            if (File.Exists(strDbConnection))
            {
                return true;
            }

            SqlCeEngine GetEngine = new SqlCeEngine(FileResources.ConnectionFileStart + strDbConnection);
            GetEngine.CreateDatabase();
            GetEngine.Dispose();
            if (File.Exists(strDbConnection))
            {
                SetDbAccess_Files(strDbConnection);
            }

            DbConnection TestDbConn = new SqlCeConnection(FileResources.ConnectionFileStart + strDbConnection + FileResources.Version_Data);
            try
            {
                // A failed open returns false; the file created above stays on disk.
                TestDbConn.Open();
            }
            catch (Exception)
            {
                return false;
            }
            // The three commands below share this transaction, so either all tables and keys are
            // created or, on a DbException, none are.
            DbTransaction dbTr = TestDbConn.BeginTransaction();

            try
            {
                using (var PerformredTableCreate = TestDbConn.CreateCommand())
                {
                    PerformredTableCreate.CommandText = FileResources.TableExists_CreateTable_Fat;
                    PerformredTableCreate.CommandText += FileResources.TableExists_Column_Id;
                    PerformredTableCreate.CommandText += FileResources.TableExists_Fat_Columns;
                    PerformredTableCreate.CommandText += FileResources.TableExists_Fat_Xml;
                    PerformredTableCreate.CommandText += FileResources.TableExists_Fat_Constraint;
                    PerformredTableCreate.CommandText += FileResources.TableExists_Fat_End;
                    // The type and size placeholders are replaced in the assembled text before it
                    // runs; the two other commands do the same.
                    PerformredTableCreate.CommandText = PerformredTableCreate.CommandText.Replace(FileResources.Sql_TypePlaceholder, FileResources.Sql_TypeValue);
                    PerformredTableCreate.CommandText = PerformredTableCreate.CommandText.Replace(FileResources.Sql_SizePlaceholder, FileResources.Sql_SizeValue);
                    int numberChanged = PerformredTableCreate.ExecuteNonQuery();
                }

                using (var PerformredTableCreate1 = TestDbConn.CreateCommand())
                {
                    PerformredTableCreate1.CommandText = FileResources.TableExists_CreateTable_FatElements;
                    PerformredTableCreate1.CommandText += FileResources.TableExists_Column_Id;
                    PerformredTableCreate1.CommandText += FileResources.TableExists_FatElements_Columns;
                    PerformredTableCreate1.CommandText += FileResources.TableExists_FatElements_Xml;
                    PerformredTableCreate1.CommandText += FileResources.TableExists_FatElements_End;
                    PerformredTableCreate1.CommandText = PerformredTableCreate1.CommandText.Replace(FileResources.Sql_TypePlaceholder, FileResources.Sql_TypeValue);
                    PerformredTableCreate1.CommandText = PerformredTableCreate1.CommandText.Replace(FileResources.Sql_SizePlaceholder, FileResources.Sql_SizeValue);
                    int numberChanged1 = PerformredTableCreate1.ExecuteNonQuery();
                }

                // Runs after both tables exist, since these keys link Fat and FatElements.
                using (var PerformredTableCreate2 = TestDbConn.CreateCommand())
                {
                    PerformredTableCreate2.CommandText = FileResources.TableExists_AlterTable_Fat;
                    PerformredTableCreate2.CommandText += FileResources.TableExists_AlterTable_PrimFat;
                    PerformredTableCreate2.CommandText += FileResources.TableExists_AlterTable_PrimFatElements;
                    PerformredTableCreate2.CommandText += FileResources.TableExists_AlterTable_ForeignFat_FatElements;
                    PerformredTableCreate2.CommandText += FileResources.TableExists_AlterTable_ForeignFatElements_Parent;
                    PerformredTableCreate2.CommandText = PerformredTableCreate2.CommandText.Replace(FileResources.Sql_TypePlaceholder, FileResources.Sql_TypeValue);
                    PerformredTableCreate2.CommandText = PerformredTableCreate2.CommandText.Replace(FileResources.Sql_SizePlaceholder, FileResources.Sql_SizeValue);
                    int numberChanged2 = PerformredTableCreate2.ExecuteNonQuery();
                }

                dbTr.Commit();
            }
            catch (DbException)
            {
                // After a rollback the method still returns true.
                dbTr.Rollback();
            }
            dbTr.Dispose();
            TestDbConn.Close();
            TestDbConn.Dispose();

            return true;
        }

        /// <summary>
        /// Reads the tree structure of the knitting element databases and builds the root folder.
        /// </summary>
        public void FillTreeView()
        {
            // The flag is set before the lock is taken, so saves requested while this call waits
            // for the lock are already skipped.
            this.IsLoading = true;
            lock (m_LockObject)
            {
                Encoding enc = new UTF8Encoding();

                // A new root folder replaces m_RootItem on each call. m_DbRootXmlString keeps its
                // previous value until one of the steps below assigns it.
                FatFolder rootItem = new FatFolder(this, IoConstants.DbRootId);
                rootItem.Name = IoConstantTranslationTable.RootElementFatName[IoConstants.DbRootId];
                this.m_RootItem = rootItem;

                Dictionary<string, List<object>> dicResult;
                // The Dalranix database is read first, so its root becomes the base into which the
                // customer tree is merged.
                if (this.DbConnectionDalranixDb != null)
                {
                    using (var TestDbConn = this.DbConnectionDalranixDb.CreateCommand())
                    {
                        TestDbConn.CommandText = FileResources.TableExists_Select;

                        using (var ttDbReader = TestDbConn.ExecuteReader())
                        {
                            dicResult = ttDbReader.CreateVariableDictionary();
                        }
                    }

                    // The first value under Std_Nr_Stolldb is cast to int; zero means the Dalranix
                    // database has no tree, and this step is skipped.
                    if ((int)dicResult[FileResources.Std_Nr_Stolldb][0] != 0)
                    {
                        using (var TestDbConn1 = this.DbConnectionDalranixDb.CreateCommand())
                        {
                            // Selects the row of IoConstants.DbRootId, the same id under which
                            // SaveIntoDatabase writes the tree.
                            TestDbConn1.CommandText = FileResources.TableExists_Count_Stolldb + IoConstants.DbRootId
                                + FileResources.Std_NameField;

                            using (var ttDbReader1 = TestDbConn1.ExecuteReader())
                            {
                                dicResult = ttDbReader1.CreateVariableDictionary();
                            }
                        }
                        // Only the first row's XML text is used; it is encoded to UTF-8 bytes and
                        // parsed from a stream.
                        XDocument xmlDoc = XDocument.Load(new MemoryStream(enc.GetBytes((string)dicResult[FileResources.Std_XmlStructure][0])));
                        // Both the root folder's XmlNode and m_DbRootXmlString are given
                        // xmlDoc.Root.
                        this.m_RootItem.XmlNode = this.m_DbRootXmlString = xmlDoc.Root;
                        // With checkOnly true, LoadRootElement only checks the root tag and filter
                        // level and loads no children. When the check passes, the Dalranix tree's
                        // elements get focus 0 through AdjustTreeViewInformation.
                        if (this.LoadRootElement(this.m_DbRootXmlString, true))
                        {
                            this.AdjustTreeViewInformation(this.m_DbRootXmlString, 0);
                        }
                    }
                }

                if (this.DbConnection != null)
                {
                    using (var TestDbConn2 = this.DbConnection.CreateCommand())
                    {
                        TestDbConn2.CommandText = FileResources.TableExists_Select;

                        using (var ttDbReader2 = TestDbConn2.ExecuteReader())
                        {
                            var dicTables = ttDbReader2.CreateVariableDictionary();
                        }
                    }

                    using (var TestDbConn3 = this.DbConnection.CreateCommand())
                    {
                        // When the check result has the count column but no values,
                        // Std_Insert_KedDb runs on the same command before the count below is
                        // read.
                        TestDbConn3.CommandText = FileResources.Std_Check_KedDb;

                        using (var ttDbReader3 = TestDbConn3.ExecuteReader())
                        {
                            dicResult = ttDbReader3.CreateVariableDictionary();
                            if (dicResult.ContainsKey(FileResources.Std_Count_KedDb))
                            {
                                if (!dicResult[FileResources.Std_Count_KedDb].Any())
                                {
                                    TestDbConn3.CommandText = FileResources.Std_Insert_KedDb;

                                    int numberChanged = TestDbConn3.ExecuteNonQuery();
                                }
                            }
                        }
                    }

                    using (var TestDbConn4 = this.DbConnection.CreateCommand())
                    {
                        TestDbConn4.CommandText = FileResources.Std_Select_KedDb;

                        using (var ttDbReader4 = TestDbConn4.ExecuteReader())
                        {
                            dicResult = ttDbReader4.CreateVariableDictionary();
                        }
                    }

                    // Without a positive count, the customer database adds nothing to the tree.
                    if ((int)dicResult[FileResources.Std_Nr_Stolldb][0] > 0)
                    {
                        using (var TestDbConn5 = this.DbConnection.CreateCommand())
                        {
                            TestDbConn5.CommandText = FileResources.TableExists_Count_Stolldb + IoConstants.DbRootId
                                + FileResources.Std_NameField;

                            using (var ttDbReader5 = TestDbConn5.ExecuteReader())
                            {
                                dicResult = ttDbReader5.CreateVariableDictionary();
                            }
                        }
                        XDocument xmlDoc = XDocument.Load(new MemoryStream(enc.GetBytes((string)dicResult[FileResources.Std_XmlStructure][0])));
                        XElement rootElementWrite = xmlDoc.Root;

                        // With a Dalranix root of the same tag name, SortFromOriginReference
                        // appends the customer elements that the Dalranix tree lacks. With a
                        // different tag name, the customer tree is left out. With no Dalranix
                        // root, the customer root becomes the tree root.
                        if (this.m_DbRootXmlString != null)
                        {
                            if (this.m_DbRootXmlString.Name.LocalName == rootElementWrite.Name.LocalName)
                            {
                                this.SortFromOriginReference(this.m_DbRootXmlString, xmlDoc.Root);
                            }
                        }
                        else
                        {
                            this.m_RootItem.XmlNode = this.m_DbRootXmlString = rootElementWrite;
                        }
                    }
                }
                // Drops any messages queued while the tree was built, so nothing queued during
                // loading is sent.
                this.m_ModifiedMessages.Clear();
            }
            this.IsLoading = false;
        }

        /// <summary>
        /// The tree structure will be written into the database.
        /// </summary>
        public async void SaveTreeViewStructure(Guid id)
        {
            if (this.IsLoading || this.m_EditedItems.Contains(id) || this.IsDalranixImport)
            {
                return;
            }

            this.m_EditedItems.Clear();
            // A save is already waiting; it writes the whole tree, so this request is covered.
            if (this.DoSave)
            {
                return;
            }

            this.DoSave = true;
            // Blocks the calling thread until no other save or Dispose holds the mutex. The 500 ms
            // delay lets further requests arrive and return at the DoSave check. DoSave is cleared
            // before writing, so a request made during the write starts a new save.
            bool signaled = m_SaveWorkingData.WaitOne();
            await Task.Delay(500);
            this.DoSave = false;
            await this.FDS_SaveIntoDatabase();
            m_SaveWorkingData.ReleaseMutex();
        }

        /// <summary>
        /// Copies the element into the given folder.
        /// </summary>
        public Guid? Copy(Guid newParentId, Guid targetId)
        {
            FatFolder folder = this.GetFatElement(newParentId) as FatFolder;
            IFatElementBase element = this.GetFatElement(targetId);
            if (folder == null || element == null)
            {
                throw new ArgumentException(FileResources.ErrorMessage_CopyInvalidId);
            }
            if (folder.Id == this.m_RootItem.Id && element is IFatKnittingElement)
            {
                return null;
            }

            FatElementBase copy = (FatElementBase)((FatElementBase)element).CreateCopy();
            // Declaring the copy's id before folder.Add means that a save request or change
            // message for that id made while it is added is skipped.
            this.AddModifiedItem(copy.Id);
            // The name is built from Copy_NameFormat with the original name and the localized
            // suffix looked up by Copy_NameSuffixKey.
            copy.Name = string.Format(FileResources.Copy_NameFormat, element.Name, FileResources.ResourceManager.GetString(FileResources.Copy_NameSuffixKey).ToString());
            // The add runs between StartTransaction and CloseTransaction under the Copy text, so
            // it belongs to one transaction task.
            bool taskStarted = this.Transaction.StartTransaction(FileResources.Transaction_Copy);
            folder.Add(copy);
            this.Transaction.CloseTransaction();
            return copy.Id;
        }

        public IFatSubstitute CreateSubstituteItem(FatSubstituteType type)
        {
            return new FatSubstitute(this, Guid.NewGuid(), type);
        }

        public bool Delete(Guid targetId)
        {
            bool result = false;
            // An unknown id throws ArgumentException. An element whose parent id does not resolve
            // to a folder returns false without opening a transaction.
            IFatElementBase element = this.GetFatElement(targetId);
            if (element != null)
            {
                FatFolder folder = this.GetFatElement(element.ParentId) as FatFolder;
                if (folder != null)
                {
                    bool taskStarted = this.Transaction.StartTransaction(FileResources.Transaction_Delete);
                    result = folder.Remove((FatElementBase)element);
                    this.Transaction.CloseTransaction();
                }
            }
            else
            {
                throw new ArgumentException(FileResources.ErrorMessage_DeleteInvalidId);
            }
            return result;
        }

        /// <summary>
        /// Builds a flat list: needle actions first, then items, magic items, links, magic links
        /// and substitutes, unless onlyNeedleActions limits it to needle actions. Folders
        /// themselves are never listed. With includeSubFolders, each subfolder's elements follow
        /// depth first, with the same filter. Example: a folder with needle actions N1 and N2 and a
        /// subfolder holding N3 gives N1, N2, N3.
        /// </summary>
        public IEnumerable<IFatElementBase> GetKnittingElements(IFatFolder parentFolder, bool onlyNeedleActions = false, bool includeSubFolders = false)
        {
            List<IFatElementBase> result = new List<IFatElementBase>();
            if (onlyNeedleActions)
            {
                result.AddRange(parentFolder.NeedleActions);
            }
            else
            {
                result.AddRange(parentFolder.NeedleActions);
                result.AddRange(parentFolder.Items);
                result.AddRange(parentFolder.MagicItems);
                result.AddRange(parentFolder.Links);
                result.AddRange(parentFolder.MagicLinks);
                result.AddRange(parentFolder.Substitutes);
            }
            if (includeSubFolders)
            {
                foreach (IFatFolder subFolder in parentFolder.Folders)
                {
                    IEnumerable<IFatElementBase> subElements = this.GetKnittingElements(subFolder, onlyNeedleActions, true);
                    if (subElements != null)
                    {
                        result.AddRange(subElements);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Returns the ids of all parent folders of the element, starting below the root node.
        /// </summary>
        public List<Guid> TreeViewItemGetParentIds(Guid id)
        {
            // A cached list is returned as the same instance stored in m_UrlCache, so callers
            // share it. An id not found under m_DbRootXmlString returns null and is not cached.
            // Example: for root, folder A, folder B, element x, the list for x is A then B; for a
            // direct child of the root it is empty.
            lock (m_UrlCache)
            {
                if (m_UrlCache.ContainsKey(id))
                {
                    return m_UrlCache[id];
                }
                XElement element = this.TreeViewItemFind(id, this.m_DbRootXmlString);
                if (element != null)
                {
                    List<Guid> parentIds = this.GetParentIds(element);
                    m_UrlCache.Add(id, parentIds);
                    return m_UrlCache[id];
                }
            }
            return null;
        }

        /// <summary>
        /// This function will return a path for the given Guid value.
        /// </summary>
        public ReadOnlyCollection<IFatElementBase> GetUrl(Guid id)
        {
            // Pushes the root, each folder on the path and the element. The stack enumerates
            // newest first and Reverse turns that back, so the result reads root, A, B, x. An
            // unknown id gives an empty collection.
            Stack<IFatElementBase> result = new Stack<IFatElementBase>();
            List<Guid> dbRootString = TreeViewItemGetParentIds(id);

            if (dbRootString != null)
            {
              FatFolder folder = m_RootItem;
              result.Push(m_RootItem);
              foreach (Guid currentGuid in dbRootString)
              {
                folder = (FatFolder)folder.GetFatElementById(currentGuid);
                result.Push(folder);
              }
              result.Push(folder.GetFatElementById(id));
            }
            return new ReadOnlyCollection<IFatElementBase>(result.Reverse().ToArray());
        }

        /// <summary>
        /// Joins names, or ids when GuidDisplay is true, with " -&gt; " from the root down to the
        /// element, e.g. "Root -&gt; A -&gt; B -&gt; x" with names. An unknown id gives an empty
        /// string.
        /// </summary>
        public string FullTreeViewName(Guid id, bool GuidDisplay)
        {
            string result = string.Empty;
            List<Guid> treeViewItemGetParentIds = TreeViewItemGetParentIds(id);
            if (treeViewItemGetParentIds != null)
            {
              FatFolder folder = m_RootItem;
              result = GuidDisplay == false ? m_RootItem.Name : m_RootItem.Id.ToString();
              foreach (Guid currentGuid in treeViewItemGetParentIds)
              {
                folder = (FatFolder)folder.GetFatElementById(currentGuid);
                result += " -> " + (GuidDisplay == false ? folder.Name : folder.Id.ToString());
              }
              result += " -> " + (GuidDisplay == false ? folder.GetFatElementById(id).Name : id.ToString());
            }
            return result;
        }

        public bool HasValidItems(IFatElementBase firstElement, bool onlyNeedleActions = false, bool includeSubFolders = false)
        {
            IEnumerable<IFatElementBase> items;
            return this.HasValidItems(firstElement, out items, onlyNeedleActions, includeSubFolders);
        }

        /// <summary>
        /// A folder is searched itself. Any other element is searched through its parent folder,
        /// which is looked up through the IKnittingElementAllocationTable registered with
        /// DependencyInjectionFactory rather than through this instance. Returns whether
        /// GetKnittingElements found anything, with the list in items.
        /// </summary>
        public bool HasValidItems(IFatElementBase firstElement, out IEnumerable<IFatElementBase> items, bool onlyNeedleActions = false, bool includeSubFolders = false)
        {
            IFatFolder folder;
            if (firstElement is IFatFolder)
            {
                folder = firstElement as IFatFolder;
            }
            else
            {
                folder = Lanvemex.DependencyInjectionFactory.GetInstance<IKnittingElementAllocationTable>().GetFatElement(firstElement.ParentId) as IFatFolder;
            }
            items = this.GetKnittingElements(folder, onlyNeedleActions, includeSubFolders);
            return items.Any();
        }

        /// <summary>
        /// Throws ArgumentException for ids that do not resolve. When the source is itself a link,
        /// the new link points at that link's source, so a link to a link targets the original
        /// source. Returns null when CreateLink gives no link; no transaction is opened here.
        /// </summary>
        public Guid? Link(Guid newParentId, Guid sourceId)
        {
            FatFolder folder = this.GetFatElement(newParentId) as FatFolder;
            IFatElementBase source = this.GetFatElement(sourceId);
            IFatLink sourceLink = this.GetFatElement(sourceId) as IFatLink;
            if (folder == null || source == null)
            {
                throw new ArgumentException(FileResources.ErrorMessage_LinkInvalidId);
            }

            Guid linkedId = sourceLink == null ? sourceId : sourceLink.SourceId;
            IFatLink link = folder.CreateLink(linkedId);
            if (link == null)
            {
                return null;
            }
            return link.Id;
        }

        public bool Move(Guid newParentId, Guid targetId)
        {
            // Throws ArgumentException for ids that do not resolve. Returns false without moving
            // when a knitting element would go straight into the root folder.
            FatFolder folder = this.GetFatElement(newParentId) as FatFolder;
            IFatElementBase element = this.GetFatElement(targetId);
            if (folder == null || element == null)
            {
                throw new ArgumentException(FileResources.ErrorMessage_MoveInvalidId);
            }
            if (folder.Id == this.m_RootItem.Id && element is IFatKnittingElement)
            {
                return false;
            }

            // The removal from the old folder (when the element's parent resolves to one) and the
            // add to the new folder both fall in one Move transaction. Moving into the same folder
            // removes the element and adds it again.
            bool taskStarted = this.Transaction.StartTransaction(FileResources.Transaction_Move);
            FatFolder oldFolder = this.GetFatElement(element.ParentId) as FatFolder;
            if (oldFolder != null)
            {
                bool removed = oldFolder.Remove((FatElementBase)element);
            }
            folder.Add((FatElementBase)element);
            this.Transaction.CloseTransaction();
            return true;
        }

        /// <summary>
        /// Returns false for an unknown id, otherwise true, even when the name does not change.
        /// </summary>
        public bool Rename(Guid targetId, string value)
        {
            IFatElementBase element = this.GetFatElement(targetId);
            if (element != null)
            {
                bool taskStarted = this.Transaction.StartTransaction(FileResources.Transaction_Rename);
                IFatTransactionTask task = this.Transaction.Current;
                // The change is recorded only when the transaction has an open task. The
                // parameters are target id, old name and new name; HandleUndoOperation and
                // HandleRedoOperation read them back by index, so their order matters. The old
                // name is read before the assignment.
                bool recordTask = task != null && !task.IsClosed;
                IFatTransactionElement transactionElement = null;
                if (recordTask)
                {
                    transactionElement = task.CreateElement();
                    transactionElement.Type = FatTransactionModification.Renamed;
                    transactionElement.Reference = this;
                    transactionElement.AddParameter(targetId);
                    transactionElement.AddParameter(element.Name);
                    transactionElement.AddParameter(value);
                }
                element.Name = value;
                if (recordTask)
                {
                    lock (task)
                    {
                        task.Add(transactionElement);
                    }
                }
                // The change message is queued before the transaction closes. ProcessMessageInKat
                // ignores it when targetId is among the edited items or the tree is loading.
                this.ProcessMessageInKat(new KeDbDataChangedMessage(this.Id, targetId));
                this.Transaction.CloseTransaction();
                return true;
            }
            return false;
        }

        public IFatElementBase this[UnionKeyOrId id]
        {
            get
            {
                // Links and substitutes are resolved to their targets before the lookup; an
                // unresolved key gives null.
                UnionKeyOrId? resolved = this.ResolveUnionKeyOrId(id);
                return resolved.HasValue ? this.GetFatElement(resolved.Value.Id) : null;
            }
        }

        /// <summary>
        /// Only the id form is resolved; a key or an unknown id gives null. A knitting element
        /// substitute yields its knitting element reference, a folder substitute its folder
        /// reference, a link its source id, and anything else its own id. Knitting technology and
        /// mirror kind are carried over. Resolution takes one step only: a substitute that
        /// references a link is not followed further.
        /// </summary>
        public UnionKeyOrId? ResolveUnionKeyOrId(UnionKeyOrId unionKeyOrId)
        {
            if (unionKeyOrId.IsId)
            {
                IFatElementBase element = this.GetFatElement(unionKeyOrId.Id);
                if (element != null)
                {
                    IFatSubstitute substitute = element as IFatSubstitute;
                    if (substitute != null)
                    {
                        if (substitute.FatSubstituteType == FatSubstituteType.KnittingElement)
                        {
                            return new UnionKeyOrId(substitute.KnittingElementInfo.ReferenceId, unionKeyOrId.KnittingTechnology, unionKeyOrId.MirrorKind);
                        }
                        if (substitute.FatSubstituteType == FatSubstituteType.Folder)
                        {
                            return new UnionKeyOrId(substitute.FolderInfo.ReferenceId, unionKeyOrId.KnittingTechnology, unionKeyOrId.MirrorKind);
                        }
                    }
                    IFatLink link = element as IFatLink;
                    if (link != null)
                    {
                        return new UnionKeyOrId(link.SourceId, unionKeyOrId.KnittingTechnology, unionKeyOrId.MirrorKind);
                    }
                    return new UnionKeyOrId(element.Id, unionKeyOrId.KnittingTechnology, unionKeyOrId.MirrorKind);
                }
            }
            return null;
        }

        /// <summary>
        /// This function will return a prepared knitting element without rendring.
        /// </summary>
        internal IFatElementBase TreeViewItemFindAndPrepareElement(XElement xElement)
        {
            if (xElement != null)
            {
                XTagFatTypes fatType;
                if (Enum.TryParse(xElement.Name.LocalName, out fatType))
                {
                    switch (fatType)
                    {
                        case XTagFatTypes.ItemLink:
                        case XTagFatTypes.MagicItemLink:
                        case XTagFatTypes.Link:
                            return this.PrepareLinkElement(xElement);
                        case XTagFatTypes.RootFolder:
                        case XTagFatTypes.Folder:
                        case XTagFatTypes.FolderFormat:
                            return this.PrepareFolderElement(xElement);
                        case XTagFatTypes.Item:
                        case XTagFatTypes.MagicItem:
                        case XTagFatTypes.FatNeedleAction:
                            return this.PrepareItemElement(xElement);
                        case XTagFatTypes.TermSubstitute:
                        case XTagFatTypes.XYSubstitute:
                        case XTagFatTypes.NtSubstitute:
                            return this.PrepareSubstituteElement(xElement);
                        case XTagFatTypes.KnittingElement:
                        case XTagFatTypes.MagicKnittingElement:
                            return this.PrepareKnittingElement(xElement);
                	}
                }
            }
            return null;
        }

        /// <summary>
        /// The entry of a new folder in the tree's XML.
        /// </summary>
        internal XElement GetFolderEntry(KnittingElementAllocationTable table)
        {
            return new XElement(XTagFatTypes.Folder.ToString());
        }

        /// <summary>
        /// Gives a new element its entry in the tree's XML, under its id.
        /// </summary>
        internal void RegisterFatElement(FatElementBase element, XElement entry)
        {
            // The id attribute written here is what TreeViewItemFind, IsOrphan and BranchIds match
            // on.
            entry.SetAttributeValue(IoConstants.XDocElementId, element.Id);
            element.XmlNode = entry;
        }

        /// <summary>
        /// The id of the tree's root, the parent an imported knitting element is declared under first.
        /// </summary>
        internal Guid Mother
        {
            get { return this.m_RootItem.Id; }
        }

        /// <summary>
        /// Declares an imported knitting element's header under its parent.
        /// </summary>
        internal static void DeclareHeader(IKnittingElementMetaData header, Guid parent)
        {
            header.Parent = parent;
        }

        // New elements of the tree, with their ids.
        internal FatFolder CreateFolder(Guid id)
        {
            return new FatFolder(this, id);
        }

        internal FatLink CreateLink(Guid id)
        {
            return new FatLink(this, id);
        }

        internal FatKnittingElement CreateKnittingElement(Guid id)
        {
            return new FatKnittingElement(this, id);
        }

        internal FatNeedleAction CreateNeedleAction(Guid id)
        {
            return new FatNeedleAction(this, id);
        }

        internal FatSubstitute CreateSubstitute(Guid id, FatSubstituteType type)
        {
            return new FatSubstitute(this, id, type);
        }

        // The elements of the tree, made from their XML by their tag.
        private IFatElementBase PrepareLinkElement(XElement xElement)
        {
            return new FatLink(this, xElement);
        }

        private IFatElementBase PrepareFolderElement(XElement xElement)
        {
            return new FatFolder(this, xElement);
        }

        private IFatElementBase PrepareItemElement(XElement xElement)
        {
            return new FatNeedleAction(this, xElement);
        }

        private IFatElementBase PrepareSubstituteElement(XElement xElement)
        {
            return new FatSubstitute(this, xElement);
        }

        private IFatElementBase PrepareKnittingElement(XElement xElement)
        {
            return new FatKnittingElement(this, xElement);
        }

        /// <summary>
        /// An element of the database that the tree doesn't hold, shown in the lost and found.
        /// </summary>
        private IFatElementBase CreateLostAndFoundElement(Guid id)
        {
            return new FatKnittingElement(this, id);
        }

        /// <summary>
        /// Writes the tree into the database, under the root's id, and deletes the removed elements.
        /// </summary>
        private void SaveIntoDatabase()
        {
            // Does nothing when there is no customer connection or root folder. The tree is
            // serialised without formatting; the row under the root's id is deleted and a new one
            // inserted. The @id parameter added for the delete stays on the command for the
            // insert. DeleteRemovedElements runs after the lock is released and takes it again for
            // each entry.
            lock (m_LockObject)
            {
                DbConnection connection = this.DbConnection;
                if (connection == null || this.m_RootItem == null)
                {
                    return;
                }

                // ConvertToElement needs FatStorageSchema, which InitDatabase loads.
                string xml = this.ConvertToElement(this.FatStorageSchema).ToString(SaveOptions.DisableFormatting);
                using (var command = connection.CreateCommand())
                {
                    DbParameter id = command.CreateParameter();
                    id.ParameterName = "@id";
                    id.Value = this.m_RootItem.Id.ToString();
                    command.Parameters.Add(id);
                    command.CommandText = "DELETE FROM [Fat] WHERE [ID] = @id";
                    command.ExecuteNonQuery();

                    DbParameter data = command.CreateParameter();
                    data.ParameterName = "@xml";
                    data.Value = xml;
                    command.Parameters.Add(data);
                    command.CommandText = "INSERT INTO [Fat] ([ID], [Xml]) VALUES (@id, @xml)";
                    command.ExecuteNonQuery();
                }
            }
            this.DeleteRemovedElements();
        }

        /// <summary>
        /// This function will return a prepared knitting element with rendring.
        /// </summary>
        internal IFatElementBase TreeViewItemFindAndPrepareElement(Guid id)
        {
          // Under m_LockObject, pending changes from other processes are applied first through
          // UpdateIfModified. The parent ids then lead from m_RootItem down to the folder holding
          // the element. Without a loaded XML root, the root folder is searched directly instead.
          // Returns null when the id is not in the tree or a step on the path gives no folder.
          lock (m_LockObject)
          {
            if (m_DbRootXmlString != null)
            {
              bool updated = this.UpdateIfModified(id);
              List<Guid> parentIds = this.TreeViewItemGetParentIds(id);
              FatFolder folder = m_RootItem;
              if (parentIds != null)
              {
                foreach (Guid currentGuid in parentIds)
                {
                  if (folder != null)
                  {
                    folder = (FatFolder)folder.GetFatElementById(currentGuid);
                  }
                }
                if (folder != null)
                {
                  return folder.GetFatElementById(id);
                }
              }
            }
            else
            {
              return m_RootItem.GetNestedObjectById(id);
            }
          }
          return null;
        }

        /// <summary>
        /// This method tries to find the item with the searchedGuid in the nodeList. 
        /// If it will not be found, the method tries to search in the nodelist of the parent nodes. Parent nodes are nodes with child nodes.
        /// </summary>
        internal XElement TreeViewItemFind(Guid searchedGuid, XElement rootModel)
        {
            // Checks the direct children of rootModel first, then recurses into each child that
            // has children, in document order, and returns the first match. rootModel itself is
            // never compared, and children without an id attribute are skipped.
            var tagId = IoConstants.XDocElementId;
            XElement queryElement = rootModel.Elements().FirstOrDefault(x => x.Attribute(tagId) != null && x.Attribute(tagId).Value == searchedGuid.ToString());
            if (queryElement == null)
            {
                foreach (XElement element in rootModel.Elements().Where(x => x.Elements().Any()))
                {
                    queryElement = TreeViewItemFind(searchedGuid, element);
                    if (queryElement != null)
                    {
                        return queryElement;
                    }
                }
            }
            return queryElement;
        }

        /// <summary>
        /// Returns the ids of the parent nodes of the element up to the root node.
        /// </summary>
        private List<Guid> GetParentIds(XElement xElement)
        {
            // Climbs parents until the parent is m_DbRootXmlString itself, compared by reference,
            // pushing each parent id. The stack then lists them starting nearest the root.
            // Example: x under B under A under the root gives A, B.
            Stack<Guid> parentIds = new Stack<Guid>();
            while (xElement.Parent != this.m_DbRootXmlString)
            {
                if (xElement.Parent != null)
                {
                    parentIds.Push((Guid)xElement.Parent.Attribute(IoConstants.XDocElementId));
                    xElement = xElement.Parent;
                }
            }
            return new List<Guid>(parentIds);
        }

        internal IFatStorageSchema FatStorageSchema
        {
            get { return this.m_FatStorageSchema; }
            private set { this.m_FatStorageSchema = value; }
        }

        private bool DoSave
        {
            get { return this.m_DoSave; }
            set { this.m_DoSave = value; }
        }

        private bool IsLoading
        {
            get { return this.m_IsLoading; }
            set { this.m_IsLoading = value; }
        }

        private bool IsUpdateRunning
        {
            get { return this.m_IsUpdateRunning; }
            set { this.m_IsUpdateRunning = value; }
        }

        /// <summary>
        /// Reloads the modified items if the element or one of its parents was changed by another process.
        /// </summary>
        public bool UpdateIfModified(Guid id)
        {
            // Returns false during UpdateModifiedItems, whose own lookups come back here.
            if (this.IsUpdateRunning)
            {
                return false;
            }
            if (m_ModifiedItems.Count > 0)
            {
                // During an import, an element's own id does not trigger a reload, but a modified
                // parent still does. Any match reloads every modified item, not only this one, and
                // returns true. Example: with A modified and x at path A, B, a lookup of x reloads
                // A.
                bool update = m_ModifiedItems.Contains(id) && !this.IsDalranixImport;
                if (!update)
                {
                    List<Guid> parentIds = this.TreeViewItemGetParentIds(id);
                    if (parentIds != null)
                    {
                        update = m_ModifiedItems.Any(parentIds.Contains);
                    }
                }
                if (update)
                {
                    this.UpdateModifiedItems();
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Builds a copy of the tree that holds only folders and focused elements.
        /// </summary>
        private XElement SortTreeViewInformation(XElement xElement)
        {
            // Copies the node by reparsing its text, which keeps its attributes, then removes the
            // copy's children. Fat-tagged children that have children are copied recursively; a
            // subfolder that comes back null adds nothing, since XContainer.Add ignores null.
            // Children that have children or a focus attribute are then added too; when this node
            // has no focus attribute, only those that are not Fat-tagged. Added elements that
            // still have a parent are copied. A node left without children gives null.
            XElement result = XElement.Parse(xElement.ToString());
            result.RemoveNodes();

            IEnumerable<XElement> folders = xElement.Elements().Where(x => FatUtils.IsFatTagName(x) && x.HasElements).Select(this.SortTreeViewInformation);
            if (folders != null)
            {
                if (folders.Any())
                {
                    result.Add(folders);
                }
            }

            bool isRootNodeFw = xElement.Attribute(IoConstants.XDocFocus) == null;
            IEnumerable<XElement> elements = xElement.Elements().Where(x => (x.HasElements || x.Attribute(IoConstants.XDocFocus) != null) && (!isRootNodeFw || !FatUtils.IsFatTagName(x)));
            if (elements.Any())
            {
                result.Add(elements);
            }

            if (!result.HasElements)
            {
                return null;
            }
            return result;
        }

        /// <summary>
        /// Checks the root node and loads its elements into the root folder.
        /// </summary>
        private bool LoadRootElement(XElement xElement, bool checkOnly = false)
        {
            XTagFatTypes fatType;
            // Returns false only when the tag is neither Folder nor RootFolder, or the filter
            // level attribute is absent or not an integer; each case is reported to FileReport. A
            // level other than OnRequest is reported too, but still returns true. For OnRequest, a
            // root folder is created if none exists and, unless checkOnly is set, each child
            // element is loaded into it.
            if (!Enum.TryParse(xElement.Name.LocalName, out fatType) || fatType != XTagFatTypes.Folder && fatType != XTagFatTypes.RootFolder)
            {
                FileReport.AddError(XTagFatTypes.RootFolder.ToString(), xElement.Name.ToString(), ErrorType.Error, true);
                return false;
            }

            XAttribute filterLevel = xElement.Attribute(IoConstants.XDocFilterLevel);
            if (filterLevel == null)
            {
                FileReport.AddError(XTagFatTypes.RootFolder.ToString(), FileResources.ErrorMessage_FilterLevel, ErrorType.Error, true);
                return false;
            }

            int level;
            if (!int.TryParse(filterLevel.Value, out level))
            {
                FileReport.AddError(XTagFatTypes.RootFolder.ToString(), FileResources.ErrorMessage_FilterLevel, ErrorType.Error, true);
                return false;
            }

            if (level == (int)FilterLevel.OnRequest)
            {
                if (fatType == XTagFatTypes.Folder || fatType == XTagFatTypes.RootFolder)
                {
                    if (this.m_RootItem == null)
                    {
                        FatFolder rootItem = new FatFolder(this, IoConstants.DbRootId);
                        rootItem.Name = FileResources.ErrorMessageData_RootNode;
                        this.m_RootItem = rootItem;
                    }
                    if (!checkOnly)
                    {
                        foreach (XElement child in xElement.Elements())
                        {
                            bool loaded = this.m_RootItem.LoadElement(child);
                        }
                    }
                }
                else
                {
                    FileReport.AddError(XTagFatTypes.RootFolder.ToString(), FileResources.ErrorMessage_RootType, ErrorType.Error, true);
                }
            }
            else
            {
                FileReport.AddError(XTagFatTypes.RootFolder.ToString(), FileResources.ErrorMessage_FilterLevel, ErrorType.Error, true);
            }
            return true;
        }

        /// <summary>
        /// This method adds the elements of the xml-file to the rootnode recursive if they are not there yet.
        /// </summary>
        private void SortFromOriginReference(XElement root_node, XElement element)
        {
            // Pairs the Fat-tagged children of both nodes by id attribute text and recurses into
            // each pair. It then appends every child of element that has no partner in root_node.
            // Non-Fat children never get a partner, so they are always appended. Appended elements
            // still belong to element, so XContainer.Add stores copies. Fat-tagged children need
            // an id attribute. Example: Dalranix folder F with E1 and customer folder F with E1
            // and E2: F and E1 are paired, and E2 is appended to the Dalranix F.
            XName tagId = IoConstants.XDocElementId;

            foreach (XElement ele in element.Elements().Where(x1 => root_node.Elements().Any(a => FatUtils.IsFatTagName(x1) && FatUtils.IsFatTagName(a) && x1.Attribute(tagId).Value == a.Attribute(tagId).Value)))
            {
                SortFromOriginReference(root_node.Elements().First(a => FatUtils.IsFatTagName(a) && a.Attribute(tagId).Value == ele.Attribute(tagId).Value), ele);
            }

            foreach (XElement ele in element.Elements().Where(x1 => root_node.Elements().Any(a => FatUtils.IsFatTagName(x1) && FatUtils.IsFatTagName(a) && x1.Attribute(tagId).Value == a.Attribute(tagId).Value) == false))
            {
                root_node.Add(ele);
            }
        }

        private XElement ConvertToElement(IFatStorageSchema storageSchema)
        {
            // The filter level comes from the schema and is written with the invariant culture.
            // The root's children are saved only for OnRequest; otherwise the root is written
            // empty. LoadRootElement requires this attribute when the tree is read back.
            int level = storageSchema.GetVersion(FatParamCode.FilterLevel);
            // The xml root node has to have the name "RootTag".
            var xmlElement = new XElement(XTagFatTypes.RootFolder.ToString());
            xmlElement.SetAttributeValue(IoConstants.XDocFilterLevel, level.ToString(CultureInfo.InvariantCulture));

            if (level == (int)FilterLevel.OnRequest)
            {
                foreach (IFatElementBase element in this.m_RootItem.Childrens)
                {
                    xmlElement.Add(element.Save(storageSchema));
                }
            }

            return xmlElement;
        }

        /// <summary>
        /// Writes the data into the database and informs the other processes afterwards.
        /// </summary>
        private async Task FDS_SaveIntoDatabase()
        {
            // SaveIntoDatabase runs on a task-pool thread, and OnSavedIntoDatabase runs as its
            // continuation whether the save completed or failed, so queued messages are sent
            // either way.
            await Task.Factory.StartNew(new Action(this.SaveIntoDatabase)).ContinueWith(new Action<Task>(this.OnSavedIntoDatabase));
        }

        /// <summary>
        /// Sets the focus on all elements of the tree.
        /// </summary>
        private void AdjustTreeViewInformation(XElement rootFolder, object focus)
        {
            // Writes focus on every child, recursing only into Fat-tagged elements that have
            // children. Tags whose names contain TermSubstitute also get the term focus attribute.
            // focus is stored through SetAttributeValue, so 0 becomes "0" and null would remove
            // the attributes.
            foreach (XElement element in rootFolder.Elements())
            {
                element.SetAttributeValue(IoConstants.XDocFocus, focus);

                if (element.Name.LocalName.Contains(XTagFatTypes.Substitute.ToString()))
                {
                    if (element.Name.LocalName.Contains(XTagFatTypes.TermSubstitute.ToString()))
                    {
                        element.SetAttributeValue(IoConstants.XDocFocusTerm, focus);
                    }
                }
                if (element.HasElements)
                {
                    if (FatUtils.IsFatTagName(element))
                    {
                        AdjustTreeViewInformation(element, focus);
                    }
                }
            }
        }

        /// <summary>
        /// Replaces the items that were modified by another process with the stored ones.
        /// </summary>
        private void UpdateModifiedItems()
        {
            // The flag is raised first so the lookups below do not re-enter UpdateIfModified. A
            // fresh tree is built from both databases as FillTreeView does, without touching
            // m_DbRootXmlString. The customer tree adds to it only when a Dalranix tree exists
            // with the same root tag name.
            this.IsUpdateRunning = true;
            Encoding enc = new UTF8Encoding();
            XElement rootElement = null;
            Dictionary<string, List<object>> dicResult;

            if (this.DbConnectionDalranixDb != null)
            {
                using (var TestDbConn = this.DbConnectionDalranixDb.CreateCommand())
                {
                    TestDbConn.CommandText = FileResources.Std_Select_KedDb;

                    using (var ttDbReader = TestDbConn.ExecuteReader())
                    {
                        dicResult = ttDbReader.CreateVariableDictionary();
                    }
                }
                if ((int)dicResult[FileResources.Std_Nr_Stolldb][0] > 0)
                {
                    using (var TestDbConn1 = this.DbConnectionDalranixDb.CreateCommand())
                    {
                        TestDbConn1.CommandText = FileResources.TableExists_Count_Stolldb + IoConstants.DbRootId + FileResources.Std_NameField;

                        using (var ttDbReader1 = TestDbConn1.ExecuteReader())
                        {
                            dicResult = ttDbReader1.CreateVariableDictionary();
                        }
                    }
                    rootElement = XDocument.Load(new MemoryStream(enc.GetBytes((string)dicResult[FileResources.Std_XmlStructure][0]))).Root;
                    this.AdjustTreeViewInformation(rootElement, 0);
                }
            }

            if (this.DbConnection != null)
            {
                using (var TestDbConn2 = this.DbConnection.CreateCommand())
                {
                    TestDbConn2.CommandText = FileResources.Std_Select_KedDb;

                    using (var ttDbReader2 = TestDbConn2.ExecuteReader())
                    {
                        dicResult = ttDbReader2.CreateVariableDictionary();
                    }
                }
                if ((int)dicResult[FileResources.Std_Nr_Stolldb][0] > 0)
                {
                    using (var TestDbConn3 = this.DbConnection.CreateCommand())
                    {
                        TestDbConn3.CommandText = FileResources.TableExists_Count_Stolldb + IoConstants.DbRootId + FileResources.Std_NameField;

                        using (var ttDbReader3 = TestDbConn3.ExecuteReader())
                        {
                            dicResult = ttDbReader3.CreateVariableDictionary();
                        }
                    }
                    XElement rootElementWrite = XDocument.Load(new MemoryStream(enc.GetBytes((string)dicResult[FileResources.Std_XmlStructure][0]))).Root;
                    if (rootElement != null)
                    {
                        if (rootElementWrite.Name.LocalName == rootElement.Name.LocalName)
                        {
                            this.SortFromOriginReference(rootElement, rootElementWrite);
                        }
                    }
                }
            }

            // For each modified id, the folder named by the old node's parent id attribute reloads
            // the item. The old XML node is then replaced by the fresh one, which is appended at
            // the end of the old node's parent. When the fresh tree lacks the id, newElement is
            // null, XContainer.Add ignores it, and the old node is only removed.
            foreach (Guid id in m_ModifiedItems)
            {
                XElement oldElement = this.TreeViewItemFind(id, this.m_DbRootXmlString);
                XElement newElement = rootElement == null ? null : this.TreeViewItemFind(id, rootElement);
                Guid parentId = oldElement == null ? Guid.Empty : Guid.Parse(oldElement.Attribute(IoConstants.XDocParentId).Value);
                if (parentId != Guid.Empty)
                {
                    // The root folder is taken directly, because a lookup of the root id through
                    // the tree gives null: TreeViewItemFind never compares the root node itself.
                    FatFolder folder = this.m_RootItem.Id == parentId ? this.m_RootItem : this.TreeViewItemFindAndPrepareElement(parentId) as FatFolder;
                    if (folder != null)
                    {
                        folder.Reload(id);
                    }
                }
                if (oldElement != null)
                {
                    if (oldElement.Parent != null)
                    {
                        oldElement.Parent.Add(newElement);
                        oldElement.Remove();
                    }
                }
            }
            m_ModifiedItems.Clear();
            this.IsUpdateRunning = false;
        }

        public static Guid[] ConvertParentGuidIdsString(string guidString)
        {
          var jsonGuids = new List<Guid>();

          // guidString must be at least six characters long for Substring. Text whose first six
          // characters contain "KUNDEN" returns null.
          if (guidString.Substring(0, 6).Contains("KUNDEN"))
          {
            return null;
          }

          // Split with ToCharArray cuts at each single space, '-' or '>' character, not at the
          // whole " -> " text, so each arrow yields empty pieces. The loop checks every second
          // piece and returns null when a non-empty one does not start with a single quote.
          string[] numGuids = guidString.Substring(6).Split(" -> ".ToCharArray());
          for (int i = 0; i < numGuids.Length; i += 2)
          {
            string guid = numGuids[i];
            if (!string.IsNullOrEmpty(guid))
            {
              if (guid[0] != '\'')
              {
                return null;
              }
            }
          }

          return jsonGuids.ToArray();
        }

        /// <summary>
        /// This function is being called to save data within the crossmaster file.
        /// </summary>
        public async void SaveDataBase()
        {
            // Unlike SaveTreeViewStructure, this makes no loading, import or pending-save check.
            // The caller waits for the mutex, then 500 ms, then the full save.
            bool signaled = m_SaveWorkingData.WaitOne();
            await this.SaveDataBaseAsync();
            m_SaveWorkingData.ReleaseMutex();
        }

        protected async Task SaveDataBaseAsync()
        {
            // Delays 500 ms, then writes the tree and sends the messages through
            // FDS_SaveIntoDatabase; it takes no mutex itself.
            await Task.Delay(500);
            await this.FDS_SaveIntoDatabase();
        }

        private void SetDbAccess_Directory(string strPathname)
        {
            // get a DirectoryInfo object
            DirectoryInfo di = new DirectoryInfo(strPathname);

            // get its security (as DirectorySecurity)
            DirectorySecurity ds = di.GetAccessControl();

            // The first rule grants Everyone modify rights that only files inside the directory
            // inherit. The second grants them to the directory itself and to its direct files and
            // subfolders, without passing further down.
            ds.AddAccessRule(new FileSystemAccessRule((new SecurityIdentifier((WellKnownSidType.WorldSid), null)),
                FileSystemRights.Modify, InheritanceFlags.ObjectInherit,
                PropagationFlags.InheritOnly, AccessControlType.Allow));
            ds.AddAccessRule(new FileSystemAccessRule((new SecurityIdentifier((WellKnownSidType.WorldSid), null)),
                FileSystemRights.Modify, InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit,
                PropagationFlags.NoPropagateInherit, AccessControlType.Allow));

            // set the modified DirectorySecurity on the DirectoryInfo
            di.SetAccessControl(ds);
        }

        private void SetDbAccess_Files(string strFilename)
        {
            FileInfo fi = new FileInfo(strFilename);

            FileSecurity fs = fi.GetAccessControl();

            // Grants the built-in Users group modify rights on the file; KedbCreateTestConnection
            // applies this to a newly created database file.
            fs.AddAccessRule(new FileSystemAccessRule((new SecurityIdentifier((WellKnownSidType.BuiltinUsersSid), null)),
                FileSystemRights.Modify, AccessControlType.Allow));

            fi.SetAccessControl(fs);
        }
        #endregion IKnittingElementAllocationTableImport Members

        /// <summary>
        /// Registers or removes an event listener. Event hook should only be applied on weak events.
        /// </summary>
        public event EventHandler<KeDbDataMultiChangedMessage> KedbDataChanged
        {
            add { m_KedbDataChangedWeakEvent.Add(value); }
            remove { m_KedbDataChangedWeakEvent.Remove(value); }
        }

        /// <summary>
        /// Initializes the Database.
        /// </summary>
        public void InitDatabase()
        {
            // The customer path comes from IInterProcessData. The Dalranix path is derived from
            // the file type filter text, with the cache flag set.
            string keDbPath = Lanvemex.DependencyInjectionFactory.GetInstance<IInterProcessData>().GetCustomerKnittingElementDatabase();
           
            this.m_KeDbConnection = new KedbConnection(m_LockObject);

            this.m_KeDbConnection.KeDbPath = this.TestDbConnection(keDbPath, false);
            this.m_KeDbConnection.KeDbDalranixPath = this.TestDbConnection(FileResources.DbFileType, true);

            this.FatStorageSchema = new FatStorageSchema();
            bool schemaLoaded = this.FatStorageSchema.LoadLatestSchema();
            // Both connection states are read after their paths are set. If either connection is
            // not open, FillTreeView is skipped and State records which one failed.
            if (this.m_KeDbConnection.KeDbConn.State != ConnectionState.Open || this.m_KeDbConnection.KeDbDalranixConn.State != ConnectionState.Open)
            {
                if (this.m_State == KnittingElementAllocationState.Ready)
                {
                    this.m_State = this.m_KeDbConnection.KeDbDalranixConn.State != ConnectionState.Open ? KnittingElementAllocationState.DalranixDBConnectionError : KnittingElementAllocationState.CustomDBConnectionError;
                }
            }
            else
            {
                this.FillTreeView();
            }

            // IsDalranixImport is still false when the constructor runs this, so a table built by
            // the constructor gets a transaction with itself as client, a subscription to change
            // messages and its InterProcessData.
            if (!this.IsDalranixImport)
            {
                this.m_Transaction = new FatTransaction();
                this.m_Transaction.Init(this);
                EventAggregator.Subscribe(this);
                this.m_InterProcessData = Lanvemex.DependencyInjectionFactory.GetInstance<IInterProcessData>();
            }
        }

        /// <summary>
        /// Closes the database and releases the resources.
        /// </summary>
        public void Dispose()
        {
            // The cache is cleared before Dispose(true) closes the connection.
            this.ClearKnittingElementCache();
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Handles the changes of the knitting element database that were made by another process.
        /// </summary>
        public void Handle(KeDbDataMultiChangedMessage multiMessage)
        {
            // Messages this instance sent itself carry its Id and are ignored. Each target id of a
            // foreign message is marked for reload at its next lookup through UpdateIfModified,
            // and the event is fired for local listeners.
            if (multiMessage.IdSource != this.Id)
            {
                foreach (var message in multiMessage.Messages)
                {
                    bool added = m_ModifiedItems.Add(message.IdTarget);
                }
                this.OnKedbDataChanged(multiMessage);
            }
        }

        /// <summary>
        /// Additional debug member for less confusion while memory leak debugging.
        /// </summary>
        public IFatFolder Root
        {
            get { return m_RootItem; }
        }

        /// <summary>
        /// This function gets the interprocess data manager.
        /// </summary>
        public IInterProcessData InterProcessData
        {
            get
            {
                return m_InterProcessData;
            }
        }

        /// <summary>
        /// Adds a Guid to the items that were changed in this process.
        /// </summary>
        /// <param name="id">The element id.</param>
        public void AddModifiedItem(Guid id)
        {
            // Adds to the edited set, not to m_ModifiedItems; adding an id twice has no further
            // effect.
            bool ItemAddet = this.m_EditedItems.Add(id);
        }

        /// <summary>Adds the message to a pending list that will be sent after the next save.</summary>
        public void ProcessMessageInKat(KeDbDataChangedMessage message)
        {
            // Messages are skipped while loading, when null, or when their target is an edited
            // item. Duplicates are kept here and reduced to one per target when sent.
            if (!this.IsLoading)
            {
                if (message != null)
                {
                    if (!this.m_EditedItems.Contains(message.IdTarget))
                    {
                        this.m_ModifiedMessages.Add(message);
                    }
                }
            }
        }

        /// <summary>
        /// This function delivers the treeview item which is specified to the guid.
        /// </summary>
        /// <param name="id">the guid of the element.</param>
        /// <returns>the treeview item.</returns>
        public IFatElementBase GetFatElement(Guid id)
        {
            // The empty guid gives null, and the root id gives m_RootItem without a lookup.
            // Anything else goes through TreeViewItemFindAndPrepareElement, which may first apply
            // pending changes from other processes.
            if (id == Guid.Empty)
            {
                return null;
            }
            if (this.m_RootItem.Id == id)
            {
                return this.m_RootItem;
            }
            return TreeViewItemFindAndPrepareElement(id);
        }

        public IFatLink[] getFatRefs(Guid OrgID)
        {
          // Delegates to the root folder's GetLinksToId.
          return this.m_RootItem.GetLinksToId(OrgID);
        }

        public ReadOnlyCollection<IFatElementBase> GetLostAndFound(bool inDalranixDB)
        {
            List<IFatElementBase> alf = new List<IFatElementBase>();
            Dictionary<string, List<object>> dbDict;

            // Reads every id from the Fat table of the chosen database; each id that does not
            // resolve in the tree becomes a bare knitting element in the result. The values under
            // Std_Nr_Data are cast to Guid, so the query must return them as guids.
            using (var rootDbReader = inDalranixDB ? this.DbConnectionDalranixDb.CreateCommand() : this.DbConnection.CreateCommand())
            {
                rootDbReader.CommandText = FileResources.Std_Select_Fat;

                using (var dbDataReader = rootDbReader.ExecuteReader())
                {
                    dbDict = dbDataReader.CreateVariableDictionary();
                }
            }

            for (int i = 0; i < dbDict[FileResources.Std_Nr_Data].Count; i++)
            {
                if (this.GetFatElement((Guid)dbDict[FileResources.Std_Nr_Data][i]) == null)
                {
                    alf.Add(this.CreateLostAndFoundElement((Guid)dbDict[FileResources.Std_Nr_Data][i]));
                }
            }
            return new ReadOnlyCollection<IFatElementBase>(alf);
        }

        /// <summary>
        /// Releases the database connection.
        /// </summary>
        protected void Dispose(bool disposing)
        {
            if (!m_Disposed)
            {
                // Waits at most one second for a running save and carries on after that either
                // way. It then stops receiving messages, deletes the rows of orphaned removed
                // elements, closes the connection and clears the FatFolder cache. m_Disposed makes
                // later calls do nothing.
                bool signaled = m_SaveWorkingData.WaitOne(1000);
                EventAggregator.Unsubscribe(this);
                this.DeleteRemovedElements();
                if (m_KeDbConnection != null)
                {
                    m_KeDbConnection.Dispose();
                }
                FatFolder.ClearCache();
            }
            // Ensure that the dispose-method doesn´t get called more than one time
            m_Disposed = true;
        }

        /// <summary>
        /// Gets the guid of this allocation table.
        /// </summary>
        internal Guid Id
        {
            get { return this.m_Id; }
            private set
            {
                this.m_Id = value;
            }
        }

        private void OnKedbDataChanged(KeDbDataMultiChangedMessage multiMessage)
        {
            // Listeners get this table as sender and the multi message as argument.
            m_KedbDataChangedWeakEvent.FireEvent(new object[] { this, multiMessage });
        }

        private bool IsOrphan(XElement xElement)
        {
            // True when the id is not found anywhere below m_DbRootXmlString; the entry needs an
            // id attribute holding a guid.
            return this.TreeViewItemFind(Guid.Parse(xElement.Attribute(IoConstants.XDocElementId).Value), this.m_DbRootXmlString) == null;
        }

        /// <summary>
        /// Informs the other processes about the saved changes.
        /// </summary>
        private void OnSavedIntoDatabase(Task task)
        {
            // Skipped without interprocess data or during an import. Keeps the first queued
            // message for each target id: messages for A, B and A again give the first one for A
            // and the one for B. The result is fired locally and handed as text to the other
            // processes, and the queue is cleared. An empty queue still sends a message with no
            // entries.
            if (this.InterProcessData != null)
            {
                if (!this.IsDalranixImport)
                {
                    HashSet<Guid> ids = new HashSet<Guid>(this.m_ModifiedMessages.Select(x => x.IdTarget));
                    List<KeDbDataChangedMessage> messages = new List<KeDbDataChangedMessage>();
                    KeDbDataMultiChangedMessage multiMessage;
                    foreach (Guid id in ids)
                    {
                        if (this.m_ModifiedMessages.Any(x => x.IdTarget == id))
                        {
                            messages.Add(this.m_ModifiedMessages.First(x => x.IdTarget == id));
                        }
                    }
                    multiMessage = new KeDbDataMultiChangedMessage(this.Id, messages.ToArray());
                    this.OnKedbDataChanged(multiMessage);
                    this.InterProcessData.SetKeDbDataChangedMessages(multiMessage.ToString());
                    this.m_ModifiedMessages.Clear();
                }
            }
        }
    }
}
