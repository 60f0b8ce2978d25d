/*
 * Keeps one folder of a knitting-element tree whose data lives in an XML node, with a guid-keyed
 * cache of child elements. The Childrens getter refreshes that cache under FAT.LockObject: it
 * drops ids that FAT reports deleted and adds fat-tagged XML children it has not yet seen. The
 * typed views (Folders, Items, Links, Substitutes and the others) filter that refreshed list. The
 * create and import methods open a FAT transaction, build the child through FAT and attach it with
 * Add. Add places the child's XML under this folder's node, logs an undo entry while the
 * transaction is open, and refreshes FAT's path and cache data. Save and Load convert to and from
 * XML according to the recipe schema version, and Thumbnail reads a gallery image by index from a
 * database into static caches shared by every folder.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Xml.Linq;
using Lanvemex.Components.Data.PatternData;
using static Lanvemex.Components.Data.PatternData.FileReport;
using Lanvemex.Components.Data.PatternData.KnittingElement;
using Lanvemex.Components.Business.Importers.M1Import;

namespace Lanvemex.Components.Data.IO.KnittingElements
{
    internal sealed partial class FatFolder : FatElementBase, IFatFolder
    {
        #region Fields

        private enum XTagNames
        {
            fabricType
        }

        /// <summary>
        /// Both caches are static, so every folder shares them, keyed by gallery image id.
        /// Thumbnail uses _imagesCache when its useDalranix choice is true and _imagesEmptyCache
        /// otherwise. ClearCache empties both, so the next read queries the database again.
        /// </summary>
        private static readonly Dictionary<int, ImageSource> _imagesCache = new Dictionary<int, ImageSource>();
        private static readonly Dictionary<int, ImageSource> _imagesEmptyCache = new Dictionary<int, ImageSource>();

        /// <summary>
        /// Null until set or loaded; Save writes it only under the Complete recipe schema.
        /// </summary>
        private FabricType? _fabricType;
        /// <summary>
        /// Starts from the FolderEmptyOnCreation default and is overwritten on every IsEmpty read,
        /// so it only holds the last computed answer.
        /// </summary>
        private bool _isEmpty;

        private const int _defaultIndex = 0;
        /// <summary>
        /// Gallery image ids that Thumbnail uses for the non-empty and empty states; the ImageIndex
        /// and EmptyImageIndex setters change them and raise a Thumbnail change.
        /// </summary>
        private int _imageIndex;
        private int _emptyImageIndex;

        private const int _wasHidden = 1;
        /// <summary>
        /// Record which database each of the two images was taken from; Thumbnail reads them to
        /// choose a static cache.
        /// </summary>
        private bool _isImageFromDalranix;
        private bool _isEmptyImageFromDalranix;

        private const int _hierarchyHidden = 2;

        /// <summary>
        /// The folder's only in-memory child list. Add, Remove, LoadElement, Reload, UnRegisterGuid
        /// and the Childrens getter keep it in step with the folder's XML children.
        /// </summary>
        private readonly Dictionary<Guid, IFatElementBase> _cachedFatElements;

        #endregion

        #region Constructors

        /// <summary>
        /// Unlike the XML constructor, this one registers the new folder with FAT straight away,
        /// under the folder entry of the allocation table.
        /// </summary>
        public FatFolder(KnittingElementAllocationTable letterAllocationTable, Guid guid)
            : base(letterAllocationTable, guid)
        {
            // bool.Parse and int.Parse throw FormatException when the configured default strings
            // are not valid, so a bad default aborts construction.
            _isEmpty = bool.Parse(IoConstants.GetDefaultValue(DefaultValueType.FolderEmptyOnCreation));
            _cachedFatElements = new Dictionary<Guid, IFatElementBase>();
            FAT.RegisterFatElement(this, FAT.GetFolderEntry(letterAllocationTable));
            _imageIndex = int.Parse(IoConstants.GetDefaultValue(DefaultValueType.FolderDefaultImage));
            _emptyImageIndex = int.Parse(IoConstants.GetDefaultValue(DefaultValueType.FolderDefaultEmptyImage));
            // Both image flags follow whether FAT.DbConnectionDalranixDb is open at construction;
            // opening or closing that connection later does not change them.
            _isEmptyImageFromDalranix = _isImageFromDalranix = UseDalranixLibrary;
        }

        /// <summary>
        /// Builds a folder from stored XML; this path does not call FAT.RegisterFatElement.
        /// </summary>
        public FatFolder(KnittingElementAllocationTable letterAllocationTable, XElement root)
            : base(letterAllocationTable)
        {
            _isEmpty = bool.Parse(IoConstants.GetDefaultValue(DefaultValueType.FolderEmptyOnCreation));
            _cachedFatElements = new Dictionary<Guid, IFatElementBase>();

            // Load runs after the child cache exists and before the image defaults are assigned.
            var tagFound = Load(root);

            _imageIndex = int.Parse(IoConstants.GetDefaultValue(DefaultValueType.FolderDefaultImage));
            _emptyImageIndex = int.Parse(IoConstants.GetDefaultValue(DefaultValueType.FolderDefaultEmptyImage));
            _isEmptyImageFromDalranix = _isImageFromDalranix = UseDalranixLibrary;
        }

        #endregion

        #region Properties

        /// <summary>
        /// The setter has no equality check: even an unchanged value goes through Set, which writes
        /// the XML, and raises a change notice.
        /// </summary>
        public FabricType? FabricType
        {
            get { return _fabricType; }
            set
            {
                _fabricType = value;
                Set(nameof(FabricType));
                NotifyPropertyChanged(nameof(FabricType));
            }
        }

        /// <summary>
        /// Each read runs two passes under FAT.LockObject and returns a fresh snapshot. For
        /// example, if the cache holds A and B, FAT reports B deleted, and the XML holds three fat
        /// children, B is dropped and then the two uncached children are prepared and added.
        /// </summary>
        public ReadOnlyCollection<IFatElementBase> Childrens
        {
            get
            {
                lock (FAT.LockObject)
                {
                    ///
                    /// Remove deleted childrens
                    /// Clear the cache if needed
                    /// UnRegister deleted childrens
                    ///
                    if (_cachedFatElements.Count > 0)
                    {
                        // ToArray snapshots the keys before filtering, so removing entries from
                        // the dictionary inside the loop does not break the enumeration.
                        foreach (var fatElementId in _cachedFatElements.Select(item => item.Key).ToArray().Where(IsDeletedElement))
                        {
                            _cachedFatElements.Remove(fatElementId);
                        }
                    }

                    ///
                    /// Monodic mode; Add opened childrens ignored by previous pass
                    ///
                    if (XmlNode != null)
                    {
                        // The count includes every XML child element, data tags among them. With
                        // two cached children and one data tag, 3 > 2 still triggers the scan,
                        // though it adds nothing.
                        if (XmlNode.Elements().Count() > _cachedFatElements.Count)
                        {
                            // Only tags accepted by FatUtils.IsFatTagName become children;
                            // the other tags are the folder's own data and are copied as raw XML
                            // by Save.
                            foreach (var oddKE in XmlNode.Elements().Where(FatUtils.IsFatTagName))
                            {
                                // Children without an id attribute, or whose id is not a parsable
                                // Guid, are skipped without any report.
                                var guidXAttribute = oddKE.Attribute(IoConstants.XDocElementId);
                                if (guidXAttribute != null)
                                {
                                    Guid fatElementId;
                                    if (Guid.TryParse(guidXAttribute.Value, out fatElementId))
                                    {
                                        // The ContainsKey check keeps an id that is already cached
                                        // from reaching Dictionary.Add, which would throw
                                        // ArgumentException on a duplicate key.
                                        if (!_cachedFatElements.ContainsKey(fatElementId))
                                        {
                                            _cachedFatElements.Add(fatElementId, FAT.TreeViewItemFindAndPrepareElement(oddKE));
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // The array copy detaches the result from the cache, so later additions or
                    // removals do not show up in a collection already handed out.
                    return new ReadOnlyCollection<IFatElementBase>(_cachedFatElements.Values.ToArray());
                }
            }
        }

        /// <summary>
        /// Every read calls Childrens again and builds a new collection, so edits to the returned
        /// collection do not reach the folder.
        /// </summary>
        public ObservableCollection<IFatFolder> Folders => new ObservableCollection<IFatFolder>(Childrens.Where(folder => folder is IFatFolder).Select(folder => folder as IFatFolder));

        public ReadOnlyCollection<IFatKnittingElement> Items => new ReadOnlyCollection<IFatKnittingElement>(Childrens.Where(item => item is IFatKnittingElement).Select(item => item as IFatKnittingElement).ToList());

        public ReadOnlyCollection<IFatNeedleAction> NeedleActions => new ReadOnlyCollection<IFatNeedleAction>(Childrens.Where(item => item is IFatNeedleAction).Select(item => item as IFatNeedleAction).ToList());

        /// <summary>
        /// Keeps only children that implement IFatSubstitute, in cache order.
        /// </summary>
        public ReadOnlyCollection<IFatSubstitute> Substitutes
        {
            get
            {
                var substitutes = new List<IFatSubstitute>();

                foreach (var cell in Childrens)
                {
                    if (cell is IFatSubstitute)
                    {
                        substitutes.Add(cell as IFatSubstitute);
                    }
                }
                return new ReadOnlyCollection<IFatSubstitute>(substitutes);
            }
        }

        /// <summary>
        /// The link views sort links by the type of their SourceFatElement; a link whose
        /// SourceFatElement is null appears in none of them, not even Links.
        /// </summary>
        public ReadOnlyCollection<IFatLink> FolderLinks => new ReadOnlyCollection<IFatLink>(Childrens.Where(item => item is IFatLink).Where(link => (link as IFatLink).SourceFatElement is IFatFolder).Select(e => e as IFatLink).ToList());

        public ReadOnlyCollection<IFatLink> ItemLinks => new ReadOnlyCollection<IFatLink>(Childrens.Where(item => item is IFatLink).Where(link => (link as IFatLink).SourceFatElement is IFatKnittingElement).Select(e => e as IFatLink).ToList());

        public ReadOnlyCollection<IFatLink> NeedleActionLinks => new ReadOnlyCollection<IFatLink>(Childrens.Where(item => item is IFatLink).Where(link => (link as IFatLink).SourceFatElement is IFatNeedleAction).Select(e => e as IFatLink).ToList());

        public ReadOnlyCollection<IFatLink> Links => new ReadOnlyCollection<IFatLink>(Childrens.Where(item => item is IFatLink).Where(link => (link as IFatLink).SourceFatElement != null).Select(e => e as IFatLink).ToList());

        /// <summary>
        /// Like the other link views, this keeps only links whose source element is not null and is
        /// a substitute.
        /// </summary>
        public ReadOnlyCollection<IFatLink> SubstitutesLinks
        {
            get
            {
                var substitutes = new List<IFatLink>();

                foreach (var cell in Childrens)
                {
                    if (cell is IFatLink)
                    {
                        if ((cell as IFatLink).SourceFatElement != null && (cell as IFatLink).SourceFatElement is IFatSubstitute)
                        {
                            substitutes.Add(cell as IFatLink);
                        }
                    }
                }
                return new ReadOnlyCollection<IFatLink>(substitutes);
            }
        }
        #endregion

        #region Public Methods


        /// <summary>
        /// Accepts only names ending in ".spf", compared ignoring case, so "Pattern.SPF" passes.
        /// Importing into the root folder is refused.
        /// </summary>
        public bool ImportKnittingElementFromFile(string fileName, out DbImportError? importError, bool forceOverwrite)
        {
            if (!fileName.EndsWith(".spf", StringComparison.OrdinalIgnoreCase))
            {
                importError = DbImportError.WrongKeFileExtension;
                return false;
            }

            // Knitting elements may not sit directly in the root, and the code reported for that
            // case is KeAlreadyExists.
            if (Id == FAT.Root.Id)
            {
                importError = DbImportError.KeAlreadyExists;
                return false;
            }

            IImportSPF importer = DependencyInjectionFactory.GetInstance<IImportSPF>();
            FileReport.Init();
            var result = importer.ImportKnittingElement(fileName);

            if (result.ResultKind == ImportResultKind.Success)
            {
                // Only the first imported element is used; First throws InvalidOperationException
                // if a successful result carries none.
                IKnittingElementData importedKE = result.KnittingElementData.First();
                FileReport.AddInformation(importedKE.MetaData.Name, InformationType.ImportInfo);

                // Manage runs inside one transaction, so the element creation and the Add that
                // follows are grouped; Add logs its undo entry only while this transaction is
                // open.
                bool initialEditionValueToKeep = FAT.Transaction.StartTransaction(nameof(ImportKnittingElementFromFile));
                var ret = Manage(importedKE, out importError, forceOverwrite);
                FAT.Transaction.CloseTransaction();

                return ret;
            }

            // Any result kind other than Success is reported as KeImportFailed.
            importError = DbImportError.KeImportFailed;
            return false;
        }

        /// <summary>
        /// Same flow as the import, but for ".kpf" files, which are read straight into a new
        /// element data object by LoadTemporaryFile, with no FileReport.
        /// </summary>
        public bool LoadKnittingElementFromFile(string fileName, out DbImportError? importError, bool forceOverwrite)
        {
            if (!fileName.EndsWith(".kpf", StringComparison.OrdinalIgnoreCase))
            {
                importError = DbImportError.WrongKeFileExtension;
                return false;
            }

            if (Id == FAT.Root.Id)
            {
                importError = DbImportError.KeAlreadyExists;
                return false;
            }

            IKnittingElementData importedKE = DependencyInjectionFactory.GetInstance<IKnittingElementData>();
            importedKE.LoadTemporaryFile(fileName);

            bool initialEditionValueToKeep = FAT.Transaction.StartTransaction(nameof(LoadKnittingElementFromFile));
            var ret = Manage(importedKE, out importError, forceOverwrite);
            FAT.Transaction.CloseTransaction();

            return ret;
        }

        /// <summary>
        /// Unlike items and needle actions, folders may be created in the root. IsCalibrationLink
        /// always returns false, so a folder is always created and added here.
        /// </summary>
        public IFatFolder CreateFolder(Guid guid)
        {
            FatFolder result = null;

            if (!this.IsCalibrationLink())
            {
                bool initialEditionValueToKeep = FAT.Transaction.StartTransaction(nameof(CreateFolder));
                result = FAT.CreateFolder(guid);
                this.Add(result);
                FAT.Transaction.CloseTransaction();
            }

            return result;
        }

        public IFatLink CreateLink(Guid sourceGuid)
        {
            return this.CreateLink(Guid.NewGuid(), sourceGuid);
        }

        /// <summary>
        /// A link is refused only when its source resolves to a knitting element and this folder is
        /// the root. For example, at the root a source guid of a folder or an unknown guid still
        /// yields a link, while an item's guid yields null.
        /// </summary>
        public IFatLink CreateLink(Guid guid, Guid sourceGuid)
        {
            FatLink result = null;

            bool sourceExist = FAT.GetFatElement(sourceGuid) is IFatKnittingElement;

            if (!this.IsCalibrationLink())
            {
                if (!sourceExist || Id != FAT.Root.Id)
                {
                    bool initialEditionValueToKeep = FAT.Transaction.StartTransaction(nameof(CreateLink));
                    // The guid is declared modified before FAT creates the link; Add declares it
                    // again.
                    FAT.AddModifiedItem(guid);
                    var link = FAT.CreateLink(guid);
                    // SourceId is set before Add, so the link already points at its source when
                    // Add refreshes FAT's path and cache data for this branch.
                    link.SourceId = sourceGuid;
                    result = link;
                    this.Add(result);
                    FAT.Transaction.CloseTransaction();
                }
            }

            return result;
        }

        /// <summary>
        /// Returns null in the root folder; elsewhere the new element is created by FAT and
        /// attached with Add inside a transaction.
        /// </summary>
        public IFatKnittingElement CreateItem(Guid itemGuid)
        {
            FatKnittingElement result = null;

            if (!this.IsCalibrationLink() && Id != FAT.Root.Id)
            {
                bool initialEditionValueToKeep = FAT.Transaction.StartTransaction(nameof(CreateItem));
                result = FAT.CreateKnittingElement(itemGuid);
                this.Add(result);
                FAT.Transaction.CloseTransaction();
            }

            if (result != null)
            {
                return result;
            }

            return null;
        }

        /// <summary>
        /// Follows CreateItem: null in the root, otherwise created by FAT and attached inside a
        /// transaction.
        /// </summary>
        public IFatNeedleAction CreateNeedleAction(Guid itemGuid)
        {
            FatNeedleAction result = null;

            if (!this.IsCalibrationLink() && Id != FAT.Root.Id)
            {
                bool initialEditionValueToKeep = FAT.Transaction.StartTransaction(nameof(CreateNeedleAction));
                result = FAT.CreateNeedleAction(itemGuid);
                this.Add(result);
                FAT.Transaction.CloseTransaction();
            }

            return result;
        }

        /// <summary>
        /// Only the concrete FatSubstitute type is accepted; any other IFatSubstitute
        /// implementation, a null argument, or the root folder returns false.
        /// </summary>
        public bool AddSubstitute(IFatSubstitute substituteItem)
        {
            FatSubstitute item = substituteItem as FatSubstitute;
            if (item != null)
            {
                if (!this.IsCalibrationLink())
                {
                    if (Id != FAT.Root.Id)
                    {
                        bool initialEditionValueToKeep = FAT.Transaction.StartTransaction(nameof(AddSubstitute));

                        // An item built outside the table is first attached to FAT, so Add can
                        // declare its id and refresh caches through the same table.
                        if (!item.HasFat)
                        {
                            item.AttachToTable(FAT);
                        }

                        Add(item);
                        FAT.Transaction.CloseTransaction();

                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Turns each search value into a regex: '?' becomes "[.]", which matches one literal dot,
        /// and '*' becomes ".*". Other regex characters pass through unescaped, and the whole
        /// pattern is wrapped in word boundaries. For example, "cab*" gives \bcab.*\b, which
        /// matches "cable knit".
        /// </summary>
        public ReadOnlyCollection<IFatElementBase> GetFatElements(SearchDataTypes searchFor, SearchElementTypes searchOn, IEnumerable<string> values, SearchOptions options)
        {
            var regexLst = new List<Regex>();

            foreach (string rawVal in values)
            {
                var val = rawVal.Replace(@"?", "[.]");
                val = val.Replace(@"*", @".*");
                // Matching ignores case unless the CaseSensitive option is set.
                regexLst.Add(new Regex(@"\b" + val + @"\b", !options.HasFlag(SearchOptions.CaseSensitive) ? RegexOptions.IgnoreCase : RegexOptions.None));
            }

            List<IFatElementBase> foundResult;
            // The returned collection is built from the found list, so it is empty rather than
            // null when nothing matches.
            var ret = InnerGetFatElements(searchFor, searchOn, regexLst, options.HasFlag(SearchOptions.Recursive), out foundResult);
            return new ReadOnlyCollection<IFatElementBase>(foundResult);
        }

        /// <summary>
        /// The clone keeps the same Guid and parent and copies only the name; it does not copy any
        /// children. CreateCopy makes a deep copy under a new guid.
        /// </summary>
        public override IFatElementBase LanvemexClone()
        {
            var clone = FAT.CreateFolder(Id);
            clone.Name = Name;
            // The clone carries the parent id, but it is neither added to that parent's cache nor
            // to its XML; only Add does that.
            clone.ParentId = ParentId;
            return clone;
        }

        /// <summary>
        /// A folder is non-empty if it directly holds an item, a link with a resolved source, or a
        /// needle action, or if any subfolder is non-empty; substitutes alone leave it empty. For
        /// example, a folder holding two empty subfolders is empty, while one whose subfolder holds
        /// an item is not. Every read recomputes this recursively through Childrens.
        /// </summary>
        public bool IsEmpty
        {
            get
            {
                if (Items.Count > 0 || Links.Count > 0 || NeedleActions.Count > 0)
                {
                    _isEmpty = false;
                }
                else if (Folders.Count == 0)
                {
                    _isEmpty = true;
                }
                else
                {
                    foreach (var folder in Folders)
                    {
                        if (!folder.IsEmpty)
                        {
                            _isEmpty = false;
                            break;
                        }
                        // Each empty subfolder sets the flag to true, and the first non-empty one
                        // sets it to false and stops the loop.
                        _isEmpty = true;
                    }
                }

                return _isEmpty;
            }
        }

        #endregion

        #region Overriden Properties

        public override ImageSource Thumbnail
        {
            get
            {
                // The choice of cache depends on whether children are loaded into the cache, while
                // the index depends on IsEmpty; the two checks can disagree when the cache
                // is still unloaded.
                bool useDalranix = _cachedFatElements.Count > 0 ? IsImageFromDalranixDB : _isEmptyImageFromDalranix;
                // The index depends on IsEmpty, which walks the whole subtree on every read.
                var index = IsEmpty ? _emptyImageIndex : _imageIndex;

                // The same image id can sit in both static caches, one entry per choice of
                // useDalranix.
                var cache = useDalranix ? _imagesCache : _imagesEmptyCache;
                ImageSource retValue;
                if (!cache.TryGetValue(index, out retValue))
                {
                    DbConnection connectionToUse = null;
                    // The database follows whether FAT.DbConnectionDalranixDb is open now, not the
                    // flag that picked the cache above.
                    if (UseDalranixLibrary)
                    {
                        connectionToUse = FAT.DbConnectionDalranixDb;
                    }
                    else
                    {
                        connectionToUse = FAT.DbConnection;
                    }

                    ///
                    /// Save the disk access when we load/create atoe. use cache
                    ///
                    Dictionary<string, List<object>> dbResults = null;
                    using (DbCommand command = connectionToUse.CreateCommand())
                    {
                        // The image id is formatted into the configured gallery query template
                        // through string.Format.
                        command.CommandText = string.Format(IoConstants.GetDefaultValue(DefaultValueType.GalleryImageQueryByID), index);
                        using (DbDataReader reader = command.ExecuteReader())
                        {
                            dbResults = reader.CreateVariableDictionary();
                        }
                    }

                    // When the query returns no row or an empty blob, nothing is cached, so the
                    // next read queries again and this one returns null.
                    if ((dbResults[IoConstants.GalleryImageColumn]).Count() > 0)
                    {
                        byte[] img = (byte[])dbResults[IoConstants.GalleryImageColumn][0];

                        if (img.Count() > 0)
                        {
                            // The blob is decoded and resized to FolderThumbnailSize before
                            // caching, so later hits skip both the database and the decoding.
                            retValue = ImageUtility.Resize(ImageUtility.ToFrozenImage(ImageUtility.BytesToBitmapImage(new MemoryStream(img), BitmapCreateOptions.None, BitmapCacheOption.Default)), IoConstants.FolderThumbnailSize);
                            cache.Add(index, retValue);
                        }
                    }
                }

                // This second lookup returns either the cached image or null when the database
                // gave none.
                cache.TryGetValue(index, out retValue);
                return retValue;
            }

        }

        public override DragAndDropFormat ElementType => DragAndDropFormat.KnittingElementDBFolder;

        #endregion

        #region Public specific

        /// <summary>
        /// The asEmptyFolder flag chooses which of the two images is replaced, and the source flag
        /// set with it records whether FAT.DbConnectionDalranixDb was open.
        /// </summary>
        public void LoadFolderImageFromFile(string imageFile, bool asEmptyFolder)
        {
            int imageId;
            if (LoadImage(imageFile, UseDalranixLibrary, out imageId))
            {
                if (asEmptyFolder)
                {
                    EmptyImageIndex = imageId;
                    IsEmptyImageFromDalranixDB = UseDalranixLibrary;
                }
                else
                {
                    ImageIndex = imageId;
                    IsImageFromDalranixDB = UseDalranixLibrary;
                }
            }
        }

        #endregion

        #region Internal specific

        /// <summary>
        /// These setters raise a Thumbnail change only on a real change; they neither call Set nor
        /// mark the folder modified, so the image choice is not written to the XML here.
        /// </summary>
        internal int ImageIndex
        {
            get { return _imageIndex; }
            set
            {
                if (_imageIndex != value)
                {
                    _imageIndex = value;
                    NotifyPropertyChanged(nameof(Thumbnail));
                }
            }
        }

        internal int EmptyImageIndex
        {
            get { return _emptyImageIndex; }
            set
            {
                if (_emptyImageIndex != value)
                {
                    _emptyImageIndex = value;
                    NotifyPropertyChanged(nameof(Thumbnail));
                }
            }
        }

        internal bool IsImageFromDalranixDB
        {
            get { return _isImageFromDalranix; }
            set
            {
                if (_isImageFromDalranix != value)
                {
                    _isImageFromDalranix = value;
                    NotifyPropertyChanged(nameof(Thumbnail));
                }
            }
        }

        internal bool IsEmptyImageFromDalranixDB
        {
            get { return _isEmptyImageFromDalranix; }
            set
            {
                if (_isEmptyImageFromDalranix != value)
                {
                    _isEmptyImageFromDalranix = value;
                    NotifyPropertyChanged(nameof(Thumbnail));
                }
            }
        }

        private bool LoadImage(string img, bool asEmptyFolder, out int idImage)
        {
            idImage = int.Parse(IoConstants.GetDefaultValue(DefaultValueType.GalleryImageNoId));
            return false;
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// Builds a new element rather than returning XmlNode. Attributes and non-fat data tags are
        /// copied, the base Write runs with the parent schema, and under the Complete schema the
        /// fabric type, the empty marker and each child's own Save output are added.
        /// </summary>
        public override XElement Save(IFatStorageSchema schema)
        {
            var rs = schema.GetVersion(FatParamCode.RecipeSchema);
            var pp = schema.GetVersion(FatParamCode.ParentRsSchema);

            // The tag name is always the folder format name, whatever XmlNode itself is called.
            var element = new XElement(XTagFatTypes.FolderFormat.ToString());

            // The schema attributes are set before XmlNode's attributes are copied, so an
            // attribute of the same name in XmlNode replaces them.
            element.SetAttributeValue(IoConstants.FatRsRecipeSchema, rs);
            element.SetAttributeValue(IoConstants.FatRsParentSchema, pp);

            if (this.XmlNode != null)
            {
                foreach (XAttribute atr in XmlNode.Attributes())
                {
                    element.SetAttributeValue(atr.Name, atr.Value);
                }

                if (this.XmlNode.HasElements)
                {
                    foreach (var xElt in XmlNode.Elements().Where(tag => !FatUtils.IsFatTagName(tag)).ToArray())
                    {
                        // Parsing the element's text gives the output its own copy, so later edits
                        // to the saved tree do not reach XmlNode.
                        element.Add(XElement.Parse(xElt.ToString()));
                    }
                }
            }

            Write(pp, element);

            if (rs == (int)RecipeFatSchemaType.Complete)  // complete language : i.e the same as the pp
            {
                // With a null _fabricType, SetAttributeValue removes any fabric type attribute
                // copied from XmlNode.
                element.SetAttributeValue(IoConstants.StorageXTagFabricType, _fabricType);

                if (this.XmlNode != null)
                {
                    // The empty marker is written with its fixed value whenever XmlNode carries
                    // the attribute at all, whatever value it holds.
                    if (this.XmlNode.Attribute(IoConstants.EmptyFolder) != null)
                    {
                        element.SetAttributeValue(IoConstants.EmptyFolder, IoConstants.StorageXTagFolderEmptyToTrue);
                    }
                }
                // Children come from Childrens, so the cache is refreshed first; fat-tagged
                // children are written only here, through their own Save.
                foreach (IFatElementBase child in Childrens)
                {
                    element.Add(child.Save(schema));
                }
            }
            return element;
        }

        /// <summary>
        /// Returns true on every path: bad data is reported through FileReport instead of failing
        /// the load.
        /// </summary>
        internal override bool Load(XElement rootFolder)
        {
            XAttribute att;
            bool result = true;

            // The schema is read from the fabricType attribute name and compared against
            // RecipeFatSchemaType.Complete.
            var recipeSchema = rootFolder.GetIntAttribute(XTagNames.fabricType);
            int parentSchema = FatUtils.ParentSchemaFromXML(rootFolder);  // Auto guess

            int valueToCheck;
            if (recipeSchema.HasValue)
            {
                valueToCheck = recipeSchema.Value;
                if (valueToCheck == (int)RecipeFatSchemaType.Complete)
                {
                    Read(parentSchema, rootFolder);

                    // The storage-named attribute wins; the recipe-named one is read only when the
                    // storage one is absent.
                    att = rootFolder.Attribute(IoConstants.StorageXTagFabricType) ?? rootFolder.Attribute(IoConstants.RecipeFabricType);
                    if (att != null)
                    {
                        FabricType fabType;
                        // Enum.TryParse is case-sensitive and also accepts numeric text, so "3"
                        // yields FabricType value 3 even if no member has that value.
                        if (Enum.TryParse<FabricType>(att.Value, out fabType))
                        {
                            _fabricType = fabType;
                        }
                        else
                        {
                            // An unparsable fabric type is recorded as an error under the
                            // attribute's local name, and _fabricType keeps its previous value.
                            FileReport.AddError(XTagFatTypes.FolderFormat.ToString(), att.Name.LocalName, ErrorType.ERROR, false);
                        }
                    }

                    return result;
                }
                // Any schema number other than Complete only records a warning; Read is not
                // called, so the folder keeps its constructor defaults.
                FileReport.AddError(XTagFatTypes.FolderFormat.ToString(), "FIXME soft msg : bad xml data for folder", ErrorType.WARNING, false);
                return result;
            }

            return result;
        }
        #endregion

        #region Protected and Internal Methods

        /// <summary>
        /// Writes a property change into XmlNode and tells FAT; before the folder has an XML node
        /// it does nothing.
        /// </summary>
        internal override void Set([CallerMemberName] string propName = "")
        {
            if (XmlNode == null)
            {
                return;
            }
            // Both schema versions come from the table's current FatStorageSchema, not from the
            // schema the folder was loaded with.
            var recipeSchema = FAT.FatStorageSchema.GetVersion(FatParamCode.RecipeSchema);
            base.Set(FAT.FatStorageSchema.GetVersion(FatParamCode.ParentRsSchema), propName);

            IsModified = true;

            if (recipeSchema == (int)RecipeFatSchemaType.Complete)  // complete language : i.e the same as the pp
            {
                if (propName == nameof(FabricType))
                {
                    // The fabric type is written under the storage attribute, and the recipe-named
                    // attribute is removed so Load does not fall back to a stale value.
                    XmlNode.SetAttributeValue(IoConstants.StorageXTagFabricType, _fabricType);
                    XmlNode.SetAttributeValue(IoConstants.RecipeFabricType, null);
                }
                else
                {
                    // Only a FabricType change leaves the folder dirty; any other property change
                    // clears IsModified again.
                    IsModified = false;   // happenes only while registering
                }
            }
            else
            {
                IsModified = false;                            // Happenes only while registering
            }
            // The branch refresh runs on every path past the null check, whatever IsModified ends
            // as.
            FAT.UpdateKnittingElementCacheByBranch(XmlNode);
        }

        /// <summary>
        /// Sets the folder's default images and takes them from the standard Dalranix elements.
        /// </summary>
        public void InitializeDalranixDefaultImages()
        {
            // The fields are written directly, bypassing the setters, so no Thumbnail change is
            // raised and a bound view keeps the old image until another notice.
            _imageIndex = int.Parse(IoConstants.GetDefaultValue(DefaultValueType.FolderDefaultImage));
            _emptyImageIndex = int.Parse(IoConstants.GetDefaultValue(DefaultValueType.FolderDefaultEmptyImage));
            _isEmptyImageFromDalranix = _isImageFromDalranix = true;
        }

        /// <summary>
        /// Static: this drops the cached thumbnails of every folder, and each folder's next
        /// Thumbnail read queries the database again.
        /// </summary>
        internal static void ClearCache()
        {
            _imagesCache.Clear();
            _imagesEmptyCache.Clear();
        }

        /// <summary>
        /// Both this folder and the child need an XmlNode. The child's id must not be cached yet:
        /// Dictionary.Add throws ArgumentException on a duplicate, and by then the child's XML is
        /// already attached.
        /// </summary>
        internal void Add(FatElementBase child)
        {
            var transaction = FAT.Transaction.Current;
            // Undo entries are logged only while the current transaction is open.
            var logUndo = (transaction == null) ? false : !transaction.IsClosed;
            IFatTransactionElement transactionElement = null;

            // The guid is declared and ParentId is set before the XML is attached, so the child
            // is already resolvable when the cache and search engine see it.
            FAT.AddModifiedItem(child.Id);
            child.ParentId = Id;

            if (logUndo)
            {
                // The undo entry records this folder's id and the child's id with FAT as
                // reference; Remove logs the same pair marked Removed.
                transactionElement = transaction.CreateElement();
                transactionElement.Type = FatTransactionModification.Added;
                transactionElement.Reference = FAT;
                transactionElement.AddParameter(Id);
                transactionElement.AddParameter(child.Id);
            }

            // If child.XmlNode already has a parent, LINQ to XML attaches a copy rather than
            // moving it, so a move needs a Remove from the old folder first.
            XmlNode.Add(child.XmlNode);
            _cachedFatElements.Add(child.Id, child);

            if (logUndo)
            {
                lock (transaction)
                {
                    // The entry is appended only after the XML and cache changes succeed, so a
                    // throw above leaves no undo record.
                    transaction.Add(transactionElement);
                }
            }

            // The refresh runs on this folder's node, which now contains the child.
            FAT.UpdatePathDictionary(XmlNode);
            FAT.UpdateKnittingElementCacheByBranch(XmlNode);

            // A new child can turn the folder from empty to non-empty, which also changes the
            // image index Thumbnail uses.
            NotifyPropertyChanged(nameof(Thumbnail));
            NotifyPropertyChanged(nameof(Name));
            NotifyPropertyChanged("Comment");
            NotifyPropertyChanged(nameof(IsEmpty));
            NotifyPropertyChanged(nameof(IsEmptyImageFromDalranixDB));
        }

        /// <summary>
        /// Looks only among direct XML children, comparing the id attribute with Guid.ToString(),
        /// which gives lowercase hyphenated text; an id written as uppercase or in braces does not
        /// match.
        /// </summary>
        internal bool Remove(FatElementBase child)
        {
            var element = XmlNode.Elements().FirstOrDefault(xElement =>
            {
                var guidXAttribute = xElement.Attribute(IoConstants.XDocElementId);
                return guidXAttribute != null && guidXAttribute.Value == child.Id.ToString();
            });

            if (element != null)
            {
                var transaction = FAT.Transaction.Current;
                var logUndo = (transaction == null) ? false : !transaction.IsClosed;
                IFatTransactionElement transactionElement = null;

                if (logUndo)
                {
                    transactionElement = transaction.CreateElement();
                    transactionElement.Type = FatTransactionModification.Removed;
                    transactionElement.Reference = FAT;
                    transactionElement.AddParameter(Id);
                    transactionElement.AddParameter(child.Id);
                }

                // The path update runs on the child's node while it is still in the tree, and
                // again on this folder after the detach.
                FAT.UpdatePathDictionary(child.XmlNode);

                // Only the XML is detached here; the child object itself is left as is, its
                // ParentId included.
                element.Remove();

                if (logUndo)
                {
                    lock (transaction)
                    {
                        transaction.Add(transactionElement);
                    }
                }

                FAT.UpdatePathDictionary(XmlNode);
                FAT.UpdateKnittingElementCacheByBranch(XmlNode);
            }

            // The result depends only on the cache: a child found in the XML but never cached is
            // detached and yet reports false.
            if (_cachedFatElements.ContainsKey(child.Id))
            {
                var result = _cachedFatElements.Remove(child.Id);
                NotifyPropertyChanged(nameof(Thumbnail));
                NotifyPropertyChanged(nameof(Name));
                NotifyPropertyChanged("Comment");
                NotifyPropertyChanged(nameof(IsEmpty));
                return result;
            }

            return false;
        }

        /// <summary>
        /// Produces a deep copy under a new guid; each child clone gets the new folder's guid as
        /// its parent inside Add, which overwrites the ParentId set just before.
        /// </summary>
        internal override IFatElementBase CreateCopy()
        {
            // The copy is not added to any parent; the caller attaches it with Add.
            var folder = FAT.CreateFolder(Guid.NewGuid());
            FAT.AddModifiedItem(folder.Id);
            folder.Name = Name;

            foreach (IFatElementBase child in Childrens)
            {
                var clone = (child as FatElementBase).CreateCopy() as FatElementBase;
                // Children whose copy is null, or not a FatElementBase, are left out of the copy.
                if (clone != null)
                {
                    clone.ParentId = Id;

                    folder.Add(clone);
                }
            }

            return folder;
        }

        /// <summary>
        /// Searches only direct children: the cache first, then the XML. A found element is
        /// prepared and cached; GetNestedObjectById handles deeper levels.
        /// </summary>
        internal IFatElementBase GetFatElementById(Guid guid)
        {
            if (_cachedFatElements.ContainsKey(guid))
            {
                return _cachedFatElements[guid];
            }

            var element = XmlNode.Elements().FirstOrDefault(xElement =>
            {
                var guidXAttribute = xElement.Attribute(IoConstants.XDocElementId);
                return guidXAttribute != null && guidXAttribute.Value == guid.ToString();
            });
            var fatobject = FAT.TreeViewItemFindAndPrepareElement(element);

            if (fatobject != null)
            {
                _cachedFatElements.Add(guid, fatobject);
            }

            return fatobject;
        }

        /// <summary>
        /// Searches depth-first through cached subfolders only, with no XML scan and no Childrens
        /// refresh. For example, a child of a subfolder whose cache was never filled is not found.
        /// </summary>
        internal FatElementBase GetNestedObjectById(Guid id)
        {
            if (_cachedFatElements.ContainsKey(id))
            {
                return _cachedFatElements[id] as FatElementBase;
            }

            foreach (var child in _cachedFatElements.Values)
            {
                var folder = child as FatFolder;
                if (folder != null)
                {
                    var retValue = folder.GetNestedObjectById(id);
                    if (retValue != null)
                    {
                        return retValue;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Collects, at any depth of cached subfolders, every link whose SourceId equals the id; a
        /// matching link skips the folder check through continue.
        /// </summary>
        internal IFatLink[] GetLinksToId(Guid id)
        {
            var retValue = new List<IFatLink>();

            foreach (var item in _cachedFatElements.Values)
            {
                var link = item as FatLink;
                if (link != null)
                {
                    if (link.SourceId == id)
                    {
                        retValue.Add(link);
                        continue;
                    }
                }

                var folder = item as FatFolder;
                if (folder != null)
                {
                    var folderLinks = folder.GetLinksToId(id);
                    if (folderLinks.Count() > 0)
                    {
                        retValue.AddRange(folderLinks);
                    }
                }
            }

            return retValue.ToArray();
        }

        internal bool InnerGetFatElements(SearchDataTypes searchFor, SearchElementTypes searchOn, IEnumerable<Regex> regexList, bool recursive, out List<IFatElementBase> foundResult)
        {
            var results = foundResult = new List<IFatElementBase>();

            // Try to match
            var valuesToMatchWith = regexList.ToList();

            // With the Folder flag, reading Childrens here refreshes _cachedFatElements, so the
            // loop below sees the refreshed children; without it, the loop uses the cache as it
            // stands.
            IEnumerable<IFatElementBase> eltArray = searchOn.HasFlag(SearchElementTypes.Folder) ? Childrens : _cachedFatElements.Values;

            foreach (IFatElementBase item in _cachedFatElements.Values)
            {
                // Only knitting elements with the Item flag and links with the Link flag are
                // tested; needle actions and substitutes never match, nor does an item whose flag
                // is absent.
                if ((item is FatKnittingElement && searchOn.HasFlag(SearchElementTypes.Item)) || (item is FatLink && searchOn.HasFlag(SearchElementTypes.Link)))
                {
                    if ((item as FatElementBase).Matches(searchFor, valuesToMatchWith))
                    {
                        results.Add(item);
                    }
                }
                else if (item is FatFolder)
                {
                    FatFolder folder = item as FatFolder;

                    if (searchOn.HasFlag(SearchElementTypes.Folder))
                    {
                        if (folder.Matches(searchFor, valuesToMatchWith))
                        {
                            results.Add(folder);
                        }
                    }

                    // Subfolders are searched whenever recursive is set, even without the Folder
                    // flag; a folder's own match is listed before its contents.
                    if (recursive)
                    {
                        List<IFatElementBase> subResults;
                        if (folder.InnerGetFatElements(searchFor, searchOn, valuesToMatchWith, true, out subResults))
                        {
                            results.AddRange(subResults);
                        }
                    }
                }
            }

            if (results.Count > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Succeeds on the first pattern that matches any requested field. Only Name and Author are
        /// checked, and other flags are ignored. For example, with patterns for "lace" and "cable"
        /// and the Name flag, a folder named "Cable rows" matches on the second pattern.
        /// </summary>
        internal override bool Matches(SearchDataTypes searchFor, List<Regex> regexList)
        {
            var retValue = false;
            foreach (Regex valueToMatch in regexList)
            {
                foreach (SearchDataTypes sType in Enum.GetValues(typeof(SearchDataTypes)))
                {
                    if (searchFor.HasFlag(sType))
                    {
                        switch (sType)
                        {
                            case SearchDataTypes.Name:
                                retValue = valueToMatch.IsMatch(Name);
                                break;

                            case SearchDataTypes.Author:
                                retValue = valueToMatch.IsMatch(Author.ToString());
                                break;

                            default:
                                break;
                        }

                        if (retValue)
                        {
                            return true;
                        }
                    }
                }
            }

            // Exit when all tests fail
            return false;
        }

        /// <summary>
        /// Clears only the in-memory list; the XML keeps the children, and the next Childrens read
        /// prepares them again.
        /// </summary>
        internal void EmptyCache()
        {
            _cachedFatElements.Clear();
        }

        /// <summary>
        /// Removes the id from the cache only; if the XML still holds that child, a later Childrens
        /// read can add it back.
        /// </summary>
        internal void UnRegisterGuid(Guid guid)
        {
            if (_cachedFatElements.ContainsKey(guid))
            {
                var wasDeleted = _cachedFatElements.Remove(guid);
            }
        }

        #endregion

        #region Internal Methods - MIGRATION zone !!!

        /// <summary>
        /// Returns false with KeAlreadyExists when the guid is already known and
        /// overwriting is not allowed, and with CantOverwriteExistingKe when the
        /// existing element lives in another folder. Otherwise the element is overwritten in place
        /// or created here.
        /// </summary>
        private bool Manage(IKnittingElementData importedKE, out DbImportError? importError, bool forceOverwrite)
        {
            importError = default(DbImportError?);
            // The imported header is declared to the allocation table before any lookup by guid.
            KnittingElementAllocationTable.DeclareHeader(importedKE.MetaData, FAT.Mother);
            bool matchingguid = false;

            IFatKnittingElement ke = FAT.GetFatElement(importedKE.MetaData.Id) as IFatKnittingElement;

            if (ke != null)
            {
                if (!forceOverwrite)
                {
                    importError = DbImportError.KeAlreadyExists;
                    return false;
                }
                ///
                /// Potential issue :
                /// In case of current name == imported name,
                /// the GUID value should be the ref !!!
                /// THEN, possible issue between current Folder and direct children KE
                ///
                foreach (var child in Childrens)
                {
                    if (child is IFatKnittingElement)
                    {
                        matchingguid = child.Id == importedKE.MetaData.Id;
                        if (matchingguid)
                        {
                            ke = child as IFatKnittingElement;
                            break;
                        }
                    }
                }

                if (!matchingguid)
                {
                    importError = DbImportError.CantOverwriteExistingKe;
                    return false;
                }
            }

            if (matchingguid)
            {
                // An overwrite replaces the data of the existing element in place; no Add runs, so
                // Add logs no undo entry.
                ke.KnittingElementData = importedKE;
            }
            else
            {
                // A new element keeps the imported guid, which is declared modified before FAT
                // creates it.
                FAT.AddModifiedItem(importedKE.MetaData.Id);
                var handKe = FAT.CreateKnittingElement(importedKE.MetaData.Id);
                handKe.KnittingElementData = importedKE;
                FatKnittingElement de = handKe;
                Add(de);
            }

            return true;
        }

        /// <summary>
        /// Whether the folder's images come from the Dalranix library: when its database is open.
        /// </summary>
        private bool UseDalranixLibrary
        {
            get { return FAT.DbConnectionDalranixDb != null; }
        }

        /// <summary>
        /// No folder is a calibration link: nothing marks one.
        /// </summary>
        private bool IsCalibrationLink()
        {
            return false;
        }

        /// <summary>
        /// The knitting elements and links of the folder stored under the magic tags.
        /// </summary>
        public ReadOnlyCollection<IFatKnittingElement> MagicItems => new ReadOnlyCollection<IFatKnittingElement>(Childrens.OfType<FatKnittingElement>().Where(item => IsTagged(item, XTagFatTypes.MagicItem, XTagFatTypes.MagicKnittingElement)).Cast<IFatKnittingElement>().ToList());

        /// <summary>
        /// Keeps links whose own XML tag name is MagicItemLink.
        /// </summary>
        public ReadOnlyCollection<IFatLink> MagicLinks => new ReadOnlyCollection<IFatLink>(Childrens.OfType<FatLink>().Where(link => IsTagged(link, XTagFatTypes.MagicItemLink)).Cast<IFatLink>().ToList());

        /// <summary>
        /// Compares the element's XML local name with each tag's enum text; a null XmlNode, or no
        /// tags given, yields false.
        /// </summary>
        private static bool IsTagged(FatElementBase element, params XTagFatTypes[] tags)
        {
            return element.XmlNode != null && tags.Any(tag => element.XmlNode.Name.LocalName == tag.ToString());
        }

        /// <summary>
        /// Takes a child of the folder's XML into the folder's elements.
        /// </summary>
        internal bool LoadElement(XElement child)
        {
            var element = FAT.TreeViewItemFindAndPrepareElement(child);
            // Nothing is added when FAT returns no element or its id is already cached. The
            // child's XML is not attached here, since it is expected to sit in the folder's XML
            // already.
            if (element == null || _cachedFatElements.ContainsKey(element.Id))
            {
                return false;
            }
            _cachedFatElements.Add(element.Id, element);
            return true;
        }

        /// <summary>
        /// Drops the child, so the next read makes it again from the folder's XML.
        /// </summary>
        internal void Reload(Guid id)
        {
            // Removing an absent id has no effect.
            _cachedFatElements.Remove(id);
        }

        /// <summary>
        /// Used as the filter in the first pass of Childrens to drop ids that FAT reports deleted.
        /// </summary>
        private bool IsDeletedElement(Guid id)
        {
            return FAT.IsDeleted(id);
        }

        #endregion
    }
}
