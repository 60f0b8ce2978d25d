namespace Lanvemex.Components.Data.IO.KnittingElements
{
   using System;
   using System.Collections.ObjectModel;
   using System.Runtime.InteropServices;
   using System.Windows.Media;
   using System.Xml.Linq;
   using Lanvemex.Components.Data.PatternData;
   using Lanvemex.Components.Data.PatternData.KnittingElement;
   using Lanvemex.Components.Data.PatternData.State;

   /// <summary>
   /// Flags enum, so one import can report several problems at once; each value must stay a
   /// distinct single bit within the byte.
   /// </summary>
   [Flags]
   public enum DbImportError : byte
   {
      /// <summary>
      /// Values are powers of two so they can be combined with | and tested with HasFlag; a new
      /// member would take 0x20, and only three bits remain in a byte.
      /// </summary>
      KeAlreadyExists       = 0x01,
      CantOverwriteExistingKe = 0x02,
      WrongKeFileExtension  = 0x04,
      WriteAccessError      = 0x08,
      KeImportFailed        = 0x10,
   }

   /// <summary>
   /// Undefined is the default (0) value, so a substitute that has not been typed yet reads as
   /// Undefined.
   /// </summary>
   public enum FatSubstituteType : byte { Undefined, KnittingElement, Folder }

   /// <summary>
   /// The kind of shape asset a substitute stands for, as the shape's gradient file collects them
   /// (ShapeData.SaveGradientFile). Undefined, the default, is the kind of the substitutes this
   /// table holds: knitting elements and folders stand for no shape asset.
   /// </summary>
   public enum FatElementType : byte
   {
      Undefined, ShapeLine, ShapeMark, StartOffsetShapeMark, EndOffsetShapeMark, ToleranceShapeLine, ShapeLineReference,
      ShapeElementShapeLine, ShapeElementStartOffsetShapeMark, ShapeElementEndOffsetShapeMark, KnittingRange, Image,
      FabricPieceShapeLine, FabricPieceStartOffsetShapeMark, FabricPieceEndOffsetShapeMark, Outline
   }

   /// <summary>
   /// Kind of change an undo entry records for one element of the allocation table.
   /// </summary>
   public enum FatTransactionModification { Renamed, Added, Removed }

   /// <summary>
   /// Base class for all elements contained in the Dalranix Fabric Allocation Table
   /// </summary>
   public interface IFatElementBase : ILanvemexCloneable<IFatElementBase>
   {

      #region default interface members

      /// <summary>
      /// the Guid that identifies this element. This Guid is unique.
      /// </summary>
      Guid Id { get; }

      /// <summary>
      /// the id of the parent element. 
      /// </summary>
      Guid ParentId { get; }

      /// <summary>
      /// the display name. This name can be changed
      /// </summary>
      string Name { get; set; }

      /// <summary>
      /// the thumbnail image for this element. But note: 
      /// At the moment, only the items in the 'DalranixFabricAllocationTable' uses this member.
      /// Substitution does not use it, which means is always null.
      /// </summary>
      ImageSource Thumbnail { get; }

      /// <summary>
      /// The full path of this element, containing all folder names, and separated by the backslash.
      /// </summary>
      string Path { get; }

      /// <summary>
      /// The full path of this element, again containing all folder names, but (!) separated by the forward slash.
      /// </summary>
      string GuidPath { get; }

      /// <summary>
      /// denotes whether the element is read only or changebale.
      /// </summary>
      bool IsReadOnly { get; }

      /// <summary>
      /// denotes whether the element is in firmware or coming from the standard dalranix database.
      /// </summary>
      bool IsFirmware { get; }

      /// <summary>
      /// flag whether the element should be editable in the GUI. Will be automatically set to <c>false</c> when IsReadOnly is <c>true</c>
      /// </summary>
      bool IsEditable { get; set; }

      /// <summary>
      /// A flag to be used by the GUI, to denote selection of the element.<br/>
      /// The MEF component KE Allocation table does not use this flag.
      /// </summary>
      bool IsSelected { get; set; }

      /// <summary>
      /// A flag to be used by the GUI, to denote expansion of the tree node associated with this element.<br/>
      /// The MEF component KE Allocation table does not use this flag.
      /// </summary>
      bool IsExpanded { get; set; }

      /// <summary>
      /// A flag to be used by the GUI, to denote whether the element was cut (but not yet moved).<br/>
      /// Currently this has no influence in the underlying physical structure, it concerns only the presentation.<br/>
      /// The MEF component KE Allocation table does not use this flag.
      /// </summary>
      bool IsCut { get; set; }

      /// <summary>
      /// Obtain the element type ( Folder, item, link, substitute)
      /// </summary>
      DragAndDropFormat ElementType { get; }

      #endregion

      /// <summary>
      /// Store this element as XML
      /// </summary>
      /// <param name="schema"></param>
      /// <returns></returns>
      XElement Save(IFatStorageSchema schema);
   }

   /// <summary>
   /// Folder element, used by the Dalranix Fabric Allocation Table.<br/>
   /// <br/>
   /// Call the factory methods to create folders.<br/>
   /// Caution: A Folder instance only can be created temporarily, as long as the Dalranix Fabric Allocation Table exists.
   /// When your are ready, insert your Folder somewhere in the Dalranix Fabric Allocation Table.
   /// Otherwise you will have resources allccated, which never can be destroyed.
   /// </summary>
   public interface IFatFolder : IFatElementBase
   {

      #region default properties

      /// <summary>
      /// denotes whether the folder is empty or not
      /// </summary>
      bool IsEmpty { get; }

      /// <summary>
      /// obtain or change the fabric type of this folder. This setting is irrelevant and not used for the normal firmware routines, but is intendet for search and auto allocation.
      /// </summary>
      FabricType? FabricType { get; set; }

      #endregion

      #region factory methods

      /// <summary>
      /// create a new folder, with the given guid.
      /// </summary>
      /// <param name="guid"></param>
      /// <returns></returns>
      IFatFolder CreateFolder(Guid guid);

      /// <summary>
      /// create a new link
      /// </summary>
      /// <param name="sourceGuid">ID of the source element to be linked</param>
      /// <returns></returns>
      IFatLink CreateLink(Guid sourceGuid);
      /// <summary>
      /// Overload that also fixes the id of the new link itself, not only the id of the element it
      /// points to.
      /// </summary>
      IFatLink CreateLink(Guid guid, Guid sourceGuid);

      /// <summary>
      /// Create a new Item
      /// </summary>
      /// <param name="guid"></param>
      /// <returns></returns>
      IFatKnittingElement CreateItem(Guid guid);

      /// <summary>
      /// create a new needle action.
      /// </summary>
      /// <param name="itemGuid"></param>
      /// <returns></returns>
      IFatNeedleAction CreateNeedleAction(Guid itemGuid);

      /// <summary>
      /// Adds a Substitute Type (important method to construct the DalranixFabricAllocationTable)
      /// </summary>
      /// <param name="substituteItem"></param>
      /// <returns></returns>
      bool AddSubstitute(IFatSubstitute substituteItem);

      #endregion

      #region contained items

      /// <summary>
      /// all contained folders
      /// </summary>
      ObservableCollection<IFatFolder> Folders { get; }

      /// <summary>
      /// all contained Items
      /// </summary>
      ReadOnlyCollection<IFatKnittingElement> Items { get; }

      /// <summary>
      /// Each collection holds one kind of child; Childrens combines folders, items, needle actions
      /// and substitutes, but not links.
      /// </summary>
      ReadOnlyCollection<IFatNeedleAction> NeedleActions { get; }
      ReadOnlyCollection<IFatSubstitute> Substitutes { get; }

      /// <summary>
      /// Links are split by the kind of source they point to, and Links holds all of them together.
      /// </summary>
      ReadOnlyCollection<IFatLink> FolderLinks { get; }
      ReadOnlyCollection<IFatLink> ItemLinks { get; }
      ReadOnlyCollection<IFatLink> NeedleActionLinks { get; }
      ReadOnlyCollection<IFatLink> SubstitutesLinks { get; }
      ReadOnlyCollection<IFatLink> Links { get; }

      /// <summary>
      /// The knitting elements and links stored under the magic tags.
      /// </summary>
      ReadOnlyCollection<IFatKnittingElement> MagicItems { get; }
      ReadOnlyCollection<IFatLink> MagicLinks { get; }

      /// <summary>
      /// all contained children (Folders, Items, Needle Actions, Substitutions), but not links.
      /// </summary>
      ReadOnlyCollection<IFatElementBase> Childrens { get; }

      #endregion

      #region factory methods

      /// <summary>
      /// Reports failure through importError, which may combine several DbImportError flags;
      /// forceOverwrite lets an existing knitting element be replaced instead of failing with
      /// KeAlreadyExists.
      /// </summary>
      bool ImportKnittingElementFromFile(string fileName, out DbImportError? importError, bool forceOverwrite = false);
      /// <summary>
      /// Has the same contract as the import method: the out error holds DbImportError flags when
      /// the call fails.
      /// </summary>
      bool LoadKnittingElementFromFile(string fileName, out DbImportError? importError, bool forceOverwrite = false);

      /// <summary>
      /// asEmptyImage selects whether the image is loaded for the empty-folder state.
      /// </summary>
      void LoadFolderImageFromFile(string imageName, bool asEmptyImage);

      #endregion

      /// <summary>
      /// Sets up the default images for the standard Dalranix elements.
      /// </summary>
      void InitializeDalranixDefaultImages();

      /// <summary>
      /// Finds elements whose searchFor fields match any of values; SearchElementTypes and
      /// SearchOptions are flag sets, so several types and options can be given at once.
      /// </summary>
      ReadOnlyCollection<IFatElementBase> GetFatElements(SearchDataTypes searchFor, SearchElementTypes searchOn, System.Collections.Generic.IEnumerable<string> values,
         SearchOptions options);
   }

   /// <summary>
   /// <para>One specialization of the <see cref="IFatSubstitute"/>, which passes only the key property to the representing KE (the <see cref="IFatItem"/>)</para>
   /// <para>Shortly: FatItemSubstitute has only one single property: <see cref="ReferenceId"/></para>
   /// </summary>
   /// <remarks>
   /// <para>It is indended for the Gui as poor mans KE record</para>
   /// <para>Hint for the GUI elements:<br/>
   /// Since this is an <see cref="IFatElementBase"/> it contains also the Name property, but this has always the same value as the referenced file item.</para>
   /// </remarks>
   public interface IFatFolderSubstitute : IFatElementBase
   {
      /// <summary>
      /// The primary key of the represented folder (aka file name)
      /// </summary>
      Guid ReferenceId { get; set; }
      /// <summary>
      /// Raw image bytes for the thumbnail; the interface does not say which image format they
      /// hold.
      /// </summary>
      byte[] ThumbnailStream { get; set; }
   }

   /// <summary>
   /// Specialisation of the <see cref="IFatElementBase"/> with a lot of properties of the AllocationTable path: KnittingElement item, which represents exactly one KnittingElement.
   /// </summary>
   /// <remarks>
   /// <para>each item can belong only to one single folder. So best is to handle and manage items always by the <see cref="IFatFolder"/>.</para>
   /// <para>It is denoted whether the item is read only, or not.</para>
   /// </remarks>
   public interface IFatKnittingElement : IFatElementBase
   {
      #region default interface members

      /// <summary>
      /// the modification date time, when working with the allocation table
      /// </summary>
      DateTime? LastModify { get; }

      /// <summary>
      /// the creation date time
      /// </summary>
      DateTime? Created { get; }

      /// <summary>
      /// the author name used for storing the knitting element.
      /// </summary>
      string Author { get; }

      /// <summary>
      /// Nullable because a knitting element record may not carry these values.
      /// </summary>
      int? Width { get; }
      int? VisualRowHeight { get; }
      int? TechnicRowHeight { get; }
      KnittingElementTypes KnittingElementType { get; }
      KnittingElementSubTypes KnittingElementSubType { get; }
      FabricType? FabricType { get; }
      string Description { get; }

      /// <summary>
      /// only used by the GUI for preview rendering
      /// </summary>
      System.Collections.Generic.IEnumerable<KnittingElementRegionInfo> Regions { get; }

      /// <summary>
      /// the XML tag containing all KnittingElementData
      /// </summary>
      XElement XTag { get; set; }

      /// <summary>
      /// Full data of the element, as opposed to the summary values above.
      /// </summary>
      IKnittingElementData KnittingElementData { get; set; }

      /// <summary>
      /// the id, with its version, of the element in the database
      /// </summary>
      UnionKeyOrId? ElementId { get; }

      #endregion
   }

   /// <summary>
   /// one of the <see cref="IFatSubstitute"/>, which contains all properties except the <see cref="IFatKnittingElement.KnittingElementData"/> and of course the <see cref="IFatKnittingElement.XTag"/>.
   /// </summary>
   public interface IFatKnittingElementSubstitute : IFatElementBase
   {
      /// <summary>
      /// the unique id within the app
      /// </summary>
      Guid ReferenceId { get; set; }

      /// <summary>
      /// Plain ints here, unlike the nullable sizes on IFatKnittingElement, so a substitute always
      /// has a value (0 when not set).
      /// </summary>
      int Width { get; set; }
      int TechnicRowHeight { get; set; }

      /// <summary>
      /// Thumbnail stored as bytes so the substitute can be serialized without an ImageSource.
      /// </summary>
      byte[] ThumbnailStream { get; set; }
   }

   /// <summary>
   /// Link to another <see cref="IFatElementBase"/>
   /// </summary>
   public interface IFatLink : IFatElementBase
   {
      /// <summary>
      /// returns the Id of the referenced source element.
      /// </summary>
      Guid SourceId { get; set; }

      /// <summary>
      /// obtain the corresponding instance of the referenced source element.
      /// </summary>
      IFatElementBase SourceFatElement { get; }
   }

   /// <summary>
   /// contains the needle bed setup for front and rear bed, the user can define
   /// </summary>
   public interface IFatNeedleAction : IFatElementBase
   {
      /// <summary>
      /// a free description what the needle action is all about
      /// </summary>
      string Description { get; set; }
      /// <summary>
      /// The front and rear needle bed are each set separately.
      /// </summary>
      NeedleActionId FrontNeedleAction { get; set; }
      NeedleActionId RearNeedleAction { get; set; }
   }

   /// <summary>
   /// Interface to get information about the currently used storage format (also denoted as "database columns"), used to store these fat item collections.
   /// </summary>
   public interface IFatStorageSchema
   {
      /// <summary>
      /// the currently used schema version.
      /// </summary>
      string SchemaVersion { get; }

      /// <summary>
      /// obtain the current used storage definitio columns for a specific property
      /// </summary>
      int GetVersion(Enum id);

      /// <summary>
      /// load a specific storage version.
      /// </summary>
      /// <param name="version"></param>
      /// <returns></returns>
      bool LoadSchema(string version);

      /// <summary>
      /// Loads the newest schema version the table knows about.
      /// </summary>
      bool LoadLatestSchema();
      /// <summary>
      /// Storage flags that affect how elements are written by Save.
      /// </summary>
      bool IsShortName { get; set; }
      bool IsTargetNative { get; set; }
   }

   /// <summary>
   /// contains one of the different substitution types
   /// </summary>
   [Guid("EDBBD391-0E63-4AA5-BBE6-FFB9A04360AD")]
   public interface IFatSubstitute : IFatElementBase
   {
      /// <summary>
      /// Sets the substituion type. 
      /// </summary>
      /// <remarks>May only called once for a certain instance.</remarks>
      /// <param name="type"></param>
      /// <returns></returns>
      bool InitializeType(FatSubstituteType type);

      /// <summary>
      /// Only the info that matches FatSubstituteType is meaningful; InitializeType decides which
      /// one it is.
      /// </summary>
      IFatKnittingElementSubstitute KnittingElementInfo { get; }
      IFatFolderSubstitute FolderInfo { get; }

      /// <summary>
      /// Set once through InitializeType and Undefined before that call.
      /// </summary>
      FatSubstituteType FatSubstituteType { get; }

      /// <summary>
      /// The kind of shape asset the substitute stands for (see <see cref="FatElementType"/>).
      /// </summary>
      new FatElementType ElementType { get; }

      /// <summary>
      /// Copy this instance to another one.
      /// </summary>
      /// <remarks>It is intended that this should be a special case of <see cref="ILanvemexCloneable{FatSubstituteProperties}.Clone"/></remarks>
      /// <param name="targetSubstitute"></param>
      void CopyTo(IFatSubstitute targetSubstitute);

      /// <summary>
      /// Counterpart of LoadExternalItem; its output must stay readable by that method.
      /// </summary>
      XElement SaveForExternalUsage();

      /// <summary>
      /// Load a substitute item from an element created by <see cref="SaveForExternalUsage"/>.
      /// </summary>
      /// <param name="node"></param>
      /// <param name="serializedParentId"></param>
      /// <returns></returns>
      bool LoadExternalItem(XElement node, out Guid serializedParentId);
   }

   /// <summary>
   /// Undo and redo stack for allocation table edits. Every change belongs to a task opened by
   /// StartTransaction and ended by CloseTransaction.
   /// </summary>
   public interface IFatTransaction
   {
      /// <summary>
      /// Binds the transaction to the client that handles undo and redo callbacks; call it before
      /// starting any transaction.
      /// </summary>
      void Init(IFatTransactionClient newClient);
      /// <summary>
      /// The result tells whether a new task could be opened under the given name.
      /// </summary>
      bool StartTransaction(string name);
      /// <summary>
      /// The task currently receiving elements, which is open until CloseTransaction.
      /// </summary>
      IFatTransactionTask Current { get; }

      /// <summary>
      /// Closes Current so that it becomes a single undo step.
      /// </summary>
      void CloseTransaction();

      /// <summary>
      /// Check CanUndo and CanRedo before calling these.
      /// </summary>
      void Undo();
      bool CanUndo { get; }
      void Redo();
      bool CanRedo { get; }
   }

   /// <summary>
   /// Side that performs the work when undo and redo run, as driven by IFatTransaction.
   /// </summary>
   public interface IFatTransactionClient
   {
      /// <summary>
      /// The transaction this client is bound to through Init.
      /// </summary>
      IFatTransaction Transaction { get; }

      /// <summary>
      /// Called at the start and end of a task so the client can batch its change handling.
      /// </summary>
      void OnTransactionStarted();
      void OnTransactionClosed();
      /// <summary>
      /// Refreshes the client's view of the transaction state.
      /// </summary>
      void UpdateTransactionClient();
      /// <summary>
      /// Drops any changes the client has recorded.
      /// </summary>
      void ResetChanges();

      /// <summary>
      /// check whether an aactivity could be undone or redone
      /// </summary>
      bool CanUndo { get; }
      /// <summary>
      /// Counterpart of CanUndo for the redo direction.
      /// </summary>
      bool CanRedo { get; }

      /// <summary>
      /// proccess tasks to redo the operation
      /// </summary>
      /// <param name="task"></param>
      void HandleUndoOperation(IFatTransactionTask task);
      /// <summary>
      /// Performs the redo of the given task, the mirror of HandleUndoOperation.
      /// </summary>
      void HandleRedoOperation(IFatTransactionTask task);
   }

   /// <summary>
   /// One recorded change inside a task: what happened (Type), to which object (Reference), and any
   /// extra values needed to reverse it.
   /// </summary>
   public interface IFatTransactionElement
   {
      /// <summary>
      /// Tells whether the referenced element was renamed, added or removed.
      /// </summary>
      FatTransactionModification Type { get; set; }
      /// <summary>
      /// Typed as object, so the handler must know what type to cast it to.
      /// </summary>
      object Reference { get; set; }

      /// <summary>
      /// Parameters are kept in the order they are added, so undo code reads them back in that same
      /// order.
      /// </summary>
      System.Collections.Generic.IEnumerable<object> Parameters { get; }
      /// <summary>
      /// Appends a value needed to reverse this change, such as an old name.
      /// </summary>
      void AddParameter(object newParameter);
   }

   /// <summary>
   /// A named group of elements that is undone or redone as one step; enumerating it yields the
   /// elements in the order they were added.
   /// </summary>
   public interface IFatTransactionTask : System.Collections.Generic.IEnumerable<IFatTransactionElement>
   {
      /// <summary>
      /// Name of the step as given to StartTransaction.
      /// </summary>
      String Name { get; set; }
      /// <summary>
      /// Adds an element to the task; only an open task should receive elements.
      /// </summary>
      void Add(IFatTransactionElement element);
      /// <summary>
      /// Creates an empty element of the matching type, to be filled and then passed to Add.
      /// </summary>
      IFatTransactionElement CreateElement();
      /// <summary>
      /// Becomes true after CloseTransaction; a closed task is a finished undo step.
      /// </summary>
      bool IsClosed { get; }
   }

   /// <summary>
   /// MEF Interface for importing the dalranix standard knitting elements at runtime
   /// </summary>
   [Lanvemex.Singleton]
   public partial interface IKnittingElementAllocationTable : IFatTransactionClient
   {
      event EventHandler<KeDbDataMultiChangedMessage> KedbDataChanged;

      /// <summary>
      /// the topmost hierachical element
      /// </summary>
      IFatFolder Root { get; }

      /// <summary>
      /// Ready (0) means the databases could be used; the other values tell which database failed
      /// and how.
      /// </summary>
      KnittingElementAllocationState State { get; }

      /// <summary>
      /// the element of the given id (a link or substitute resolved), null when unknown
      /// </summary>
      IFatElementBase this[UnionKeyOrId id] { get; }

      /// <summary>
      /// get information why the state occcured.
      /// </summary>
      string StateInfoMessage { get; }

      /// <summary>
      /// create a new substitute element
      /// </summary>
      /// <param name="type"></param>
      /// <returns></returns>
      IFatSubstitute CreateSubstituteItem(FatSubstituteType type);

      /// <summary>
      /// obtain the item for a example as obtained from a pattern file
      /// </summary>
      /// <param name="id"></param>
      /// <returns>could return <c>null</c></returns>
      IFatElementBase GetFatElement(Guid id);

      /// <summary>
      /// Returns the chain of elements leading to id, which matches the path from the root.
      /// </summary>
      ReadOnlyCollection<IFatElementBase> GetUrl(Guid id);

      /// <summary>
      /// Elements whose parent cannot be found; the flag chooses between the Dalranix database and
      /// the custom database.
      /// </summary>
      ReadOnlyCollection<IFatElementBase> GetLostAndFound(bool inDalranixDB); 

      /// <summary>
      /// tries to resolve a pattern data item id or its key.<br/>
      /// Resotion of possible candiates is achieved in the following order:<br/>
      /// 1. following the <see cref="IFatLink"/>s<br/>
      /// 2. descending into sub folders<br/>
      /// 3. Backup: search the source, by the identification (Name, Description, Author)
      /// </summary>
      /// <param name="unionKeyOrId"></param>
      /// <returns></returns>
      UnionKeyOrId? ResolveUnionKeyOrId(UnionKeyOrId unionKeyOrId);

      /// <summary>
      /// Obtain a list of all contained knitting elements
      /// </summary>
      /// <param name="parentFolder">the parent immediate folder</param>
      /// <param name="onlyNeedleActions">flag to indicate whether we should limit the result list to needle action</param>
      /// <param name="includeSubFolders">flag to indicate whether the result list should hold items from the parent folder only, or also from its subfolders.</param>
      /// <returns>a list of all fat elements, which are <see cref="FatKnittingElement"/> or <see cref="FatNeedleAction"/>.</returns>
      System.Collections.Generic.IEnumerable<IFatElementBase> GetKnittingElements(IFatFolder parentFolder, bool onlyNeedleActions = false, bool includeSubFolders = false);
      /// <summary>
      /// True if firstElement holds at least one element that GetKnittingElements would return for
      /// the same flags.
      /// </summary>
      bool HasValidItems(IFatElementBase firstElement, bool onlyNeedleActions = false, bool includeSubFolders = false);
      /// <summary>
      /// Same check, and it also returns the items that were found.
      /// </summary>
      bool HasValidItems(IFatElementBase firstElement, out System.Collections.Generic.IEnumerable<IFatElementBase> items, bool onlyNeedleActions = false, bool includeSubFolders = false);

      /// <summary>
      /// Create a copy of a found item by its ID.<br/>
      /// If the ID references a link, the target is used for copy resolver
      /// </summary>
      /// <param name="newParentId"></param>
      /// <param name="targetId"></param>
      /// <returns>a newly created item. Could be <c>null</c> if the searched ID could not be resolved.</returns>
      Guid? Copy(Guid newParentId, Guid targetId);

      /// <summary>
      /// Move a found item by its ID, including all its references.<br/>
      /// If the ID references a link, the target is used for copy resolver
      /// </summary>
      /// <param name="newParentId"></param>
      /// <param name="targetId"></param>
      /// <returns><c>true</c> if item could be removed for move.</returns>
      /// <remarks>When called with a link, the instance of this link will not be moved, but a new link is added with a different ID, linking the same target.<para/>Reason: Move normally only happens on user interaction, and that should not alter Ids.</remarks>
      bool Move(Guid newParentId, Guid targetId);

      /// <summary>
      /// Create a new link to a source fat element
      /// </summary>
      /// <param name="newParentId"></param>
      /// <param name="sourceId"></param>
      /// <returns>a newly created item. Could be <c>null</c> if the searched ID could not be resolved.</returns>
      Guid? Link(Guid newParentId, Guid sourceId);

      /// <summary>
      /// Delete a found item by its ID, including all its references.
      /// </summary>
      /// <param name="targetId"></param>
      /// <returns><c>true</c> if item could be removed for delete.</returns>
      bool Delete(Guid targetId);

      /// <summary>
      /// Rename the item given by its ID
      /// </summary>
      /// <param name="targetId"></param>
      /// <param name="value"></param>
      /// <returns>a result flag that the element was found and the value was set without conflict, <c>false</c> otherwise.</returns>
      bool Rename(Guid targetId, string value);
   }

   /// <remarks>
   /// <para>This is intended for tools like reconstruct DB, to create internal caches.</para>
   /// <para>For production there should be no more necessity to achieve the import anymore</para>
   /// </remarks>
   public interface IKnittingElementAllocationTableImport : IDisposable
   {
      /// <summary>
      /// Top of the tree being built for the import.
      /// </summary>
      IFatFolder Root { get; }
      /// <summary>
      /// Write-only: sets the source database used for the import.
      /// </summary>
      string DalranixImportDb { set; }
      /// <summary>
      /// Writes the tree that was built to the database.
      /// </summary>
      void SaveDataBase();
   }

   /// <summary>
   /// Explicit values because callers may store or compare the state as a number.
   /// </summary>
   public enum KnittingElementAllocationState
   {
      Ready = 0,
      CustomDBCreationError = 1,
      DalranixDBConnectionError = 2,
      CustomDBConnectionError = 3,
   }

   /// <summary>
   /// Flags values; each single field is a separate bit within the short.
   /// </summary>
   [Flags]
   public enum SearchDataTypes : short
   {
      /// <summary>
      /// Values may be OR-combined to search several fields at once.
      /// </summary>
      Name = 0x01,
      KnittingElementTypes = 0x02,
      FabricType = 0x04,
      Author = 0x08,
      DateTime = 0x10,
      Description = 0x20,
      /// <summary>
      /// SourceId is outside Text, so text searches never match link source ids.
      /// </summary>
      SourceId = 0x40,
      KnittingElementSubTypes = 0x80,
      /// <summary>
      /// Text is every field except SourceId: 0x01|0x02|0x04|0x08|0x10|0x20|0x80 = 0xBF.
      /// </summary>
      Text = 0x01 | 0x02 | 0x04 | 0x08 | 0x10 | 0x20 | 0x80,
   }

   /// <summary>
   /// Flags type, so one search can cover several element kinds.
   /// </summary>
   [Flags]
   public enum SearchElementTypes : byte
   {
      /// <summary>
      /// Element combines all four kinds: 0x01|0x02|0x04|0x08 = 0x0F.
      /// </summary>
      Folder = 0x01,
      Item = 0x02,
      Link = 0x04,
      NeedleAction = 0x08,
      /// <summary>
      /// Add any new element kind here as well, or Element will no longer cover every kind.
      /// </summary>
      Element = Item | Link | Folder | NeedleAction,
   }

   /// <summary>
   /// With no flag set, the search is non-recursive and case-insensitive.
   /// </summary>
   [Flags]
   public enum SearchOptions : byte
   {
      Recursive = 0x01,
      CaseSensitive = 0x02,
   }

   /// <summary>
   /// The Reserved members put each Fat type at an odd value: FatKnittingElement = 3 and
   /// FatElementBase = 13. Inserting or reordering members shifts these values.
   /// </summary>
   enum XTagFatTypes
   {
      Reserved0,
      VisualTree,
      Reserved1,
      FatKnittingElement,
      Reserved2,
      FatLink,
      Reserved3,
      FatNeedleAction,
      Reserved4,
      FatFolder,
      Reserved5,
      FatSubstitute,
      Reserved6,
      FatElementBase,

      // The tag names the store's elements are written and read under.
      FAT,
      RootFolder,
      Folder,
      FolderFormat,
      Item,
      MagicItem,
      ItemLink,
      MagicItemLink,
      Link,
      KnittingElement,
      MagicKnittingElement,
      Substitute,
      NtSubstitute,
      TermSubstitute,
      XYSubstitute,
      FrontLoopL,
      FrontLoopM,
      FrontLoopR,
      RearLoopL,
      RearLoopM,
      RearLoopR,
   }
}
