namespace Lanvemex.Components.Data.PatternData.KnittingElement {
    using System.Linq;
    using GenericMetaData = Lanvemex.Vision.Data.PatternData.MetaData;
    using ModificationHistoryItem = Lanvemex.Vision.Data.PatternData.KnittingElement.KnittingElementModificationHistoryItem;

    /// Defines the
    /// 
    ///     <see cref="KnittingElementMetaData" />
    /// 
    /// class.
    internal sealed class KnittingElementMetaData : GenericMetaData, IKnittingElementMetaData {
        /// Defines the _modificationHistory
        private System.Collections.Generic.List<ModificationHistoryItem> _modificationHistory;

        /// Initializes a new instance of the
        /// 
        ///     <see cref="KnittingElementMetaData" />
        /// 
        /// class.
        public KnittingElementMetaData() {
            // The history list is created here so that Load, AddModification and Clear can use it
            // on a fresh instance without a null check.
            _modificationHistory = new System.Collections.Generic.List<ModificationHistoryItem>();

            // ___________________________________ XmlElementId ___________________________________
            // V2.3.04 Handle XmlElementIds like all the other element Ids.
            // Earlier versions use different element Ids for each XML element because the
            // element is not loaded from a VpyFile.
            // XmlElementId is needed to check the type of an element before loading all data.

            SetHeader(XmlHeaders.XmlElementId, string.Empty);
        }

        #region IKnittingElementMetaData Members

        /// Clones this instance.
        /// <returns>The cloned instance.</returns>
        /// 1 where the element's single bed knitting is adjusted to double bed (an IKnittingElementMetaData
        /// member the template manager reads that no header holds): kept as set.
        public byte AdjustSingleToDouble { get; set; }

        /// <summary>The name the element shows: its name.</summary>
        public string DisplayName => Name;

        /// <summary>Whether the element got a new identity (ChangeIdentity): kept as set.</summary>
        public bool IDChanged { get; set; }

        /// <summary>Whether the element's parent changed: kept as set.</summary>
        public bool IsParentChanged { get; set; }

        public IKnittingElementMetaData LanvemexClone() {
            // CopyTo fills the headers on the clone. The modification history lives in a field
            // outside the headers, so it is copied separately below.
            var clone = new KnittingElementMetaData();
            CopyTo(clone);

            // The clone gets its own list, and each item is cloned through LanvemexClone. Adding to
            // or clearing the clone's history therefore leaves the original's history unchanged.
            clone._modificationHistory = new System.Collections.Generic.List<ModificationHistoryItem>();
            foreach (ModificationHistoryItem modification in _modificationHistory) {
                clone._modificationHistory.Add((ModificationHistoryItem) modification.LanvemexClone());
            }

            return clone;
        }

        /// 
        /// Gets the element name of the knitting element
        /// or sets the name and raises the event
        ///
        /// 
        /// If a VpyFile is loaded this method returns the name of the VpyFile.
        /// 
        public string Name {
            // Inside a Vpy package the name always comes from the package, translated, and any
            // stored Name header is ignored. Save also skips the Name header in that case, so a
            // name set on a packaged element is not written.
            get {
                // V2.3.05 If the element is loaded from a VVY file the name depends on the
                // defined file path. If the knitting element file path points to
                // for a library element the name is read from the lib.xml schema.

                if (this.IsInVpyPackage()) {
                    return Lanvemex.Translation.TranslationManager.GetTextByGID(KnittingElementHelper.GetVpyPackageName(this));
                }

                // A missing header reads as an empty string, never null.
                return HasHeader(XmlHeaders.Name) ? GetHeader<string>(XmlHeaders.Name) : string.Empty;
            }

            // The header is only written when the value actually differs from the stored one, so
            // setting the same name twice leaves the header untouched.
            set {
                // Only update the name and raise an event if name has changed.
                if (HasHeader(XmlHeaders.Name)) {
                    if (GetHeader<string>(XmlHeaders.Name) == value) {
                        return;
                    }
                }

                SetHeader(XmlHeaders.Name, value);
            }
        }

        /// Gets or sets the absolute or relative file path.
        /// <value>File path of the Vpy file or the port file.</value>
        /// <remarks>
        /// If this element is inside a port, the port file path is stored here and the VpyFilePath
        /// in the element is relative. Every element inside a port has this file path.
        /// </remarks>
        public string FilePath {
            get {
                return HasHeader(XmlHeaders.FilePath) ? GetHeader<string>(XmlHeaders.FilePath) : string.Empty;
            }

            set {
                SetHeader(XmlHeaders.FilePath, value);
            }
        }

        /// Gets the element identifier.
        /// <value>The unique identifier of this instance.</value>
        public System.Guid Id {
            // A missing header reads as Guid.Empty.
            get {
                return HasHeader(XmlHeaders.Id) ? GetHeader<System.Guid>(XmlHeaders.Id) : System.Guid.Empty;
            }

            // The first id assigned also derives a colour from the Guid when no colour is set yet.
            // A Color header that is already present is never overwritten here.
            internal set {
                SetHeader(XmlHeaders.Id, value);

                // During Load, Id is written before Color in the saved order. The derived colour
                // is then replaced by the stored Color element when that element follows.
                if (Color == null) {
                    Color = Lanvemex.Components.Data.DataColor.FromGuid(value);
                }
            }
        }

        /// Gets or sets the key value.
        public Lanvemex.Components.Data.FKey16 Key {
            get {
                return HasHeader(XmlHeaders.Key) ? GetHeader<Lanvemex.Components.Data.FKey16>(XmlHeaders.Key) : Lanvemex.Components.Data.FKey16.Empty;
            }

            set {
                SetHeader(XmlHeaders.Key, value);
            }
        }

        /// Gets or sets the parent element id.
        public System.Guid Parent {
            get {
                return HasHeader(XmlHeaders.Parent) ? GetHeader<System.Guid>(XmlHeaders.Parent) : System.Guid.Empty;
            }

            set {
                SetHeader(XmlHeaders.Parent, value);
            }
        }

        /// Gets or sets the element variant.
        public ushort Variant {
            get {
                // A missing header reads as variant 0.
                return HasHeader(XmlHeaders.Variant) ? GetHeader<ushort>(XmlHeaders.Variant) : ((ushort) 0);
            }

            set {
                SetHeader(XmlHeaders.Variant, value);
            }
        }

        /// Gets or sets the active region Id.
        public System.Guid ActiveRegionId {
            // Without a stored header, the active region falls back to the standard left region
            // rather than Guid.Empty.
            get {
                return HasHeader(XmlHeaders.ActiveRegionId)
                    ? GetHeader<System.Guid>(XmlHeaders.ActiveRegionId)
                    : KnittingElementRegions.RegionIdStandardLeft;
            }

            set {
                SetHeader(XmlHeaders.ActiveRegionId, value);
            }
        }

        /// Gets or sets the active shape flags.
        public Lanvemex.Components.Data.PatternData.ShapeFlags ActiveShapeFlags {
            get {
                return HasHeader(XmlHeaders.ActiveShapeFlags)
                    ? GetHeader<Lanvemex.Components.Data.PatternData.ShapeFlags>(XmlHeaders.ActiveShapeFlags)
                    : Lanvemex.Components.Data.PatternData.ShapeFlags.None;
            }

            set {
                SetHeader(XmlHeaders.ActiveShapeFlags, value);
            }
        }

        /// Gets or sets the fabric type flag.
        public Lanvemex.Components.Data.PatternData.FabricType FabricType {
            get {
                return HasHeader(XmlHeaders.FabricType)
                    ? GetHeader<Lanvemex.Components.Data.PatternData.FabricType>(XmlHeaders.FabricType)
                    : Lanvemex.Components.Data.PatternData.FabricType.Unknown;
            }

            set {
                SetHeader(XmlHeaders.FabricType, value);
            }
        }

        /// Gets or sets a value indicating whether the element is a firmware element;
        /// otherwise, <see langword="false"/>.
        public bool IsFirmware {
            get {
                return HasHeader(XmlHeaders.IsFirmware) ? GetHeader<bool>(XmlHeaders.IsFirmware) : false;
            }

            set {
                SetHeader(XmlHeaders.IsFirmware, value);
            }
        }

        /// Gets or sets a value indicating whether the element is loaded from the database;
        /// otherwise, <see langword="false"/>.
        public bool IsFromDb {
            get {
                return HasHeader(XmlHeaders.IsFromDb) ? GetHeader<bool>(XmlHeaders.IsFromDb) : false;
            }

            set {
                SetHeader(XmlHeaders.IsFromDb, value);
            }
        }

        /// Gets or sets a value indicating whether this element can be mirrored to the other side.
        public bool CanMirrorToRight {
            get {
                return HasHeader(XmlHeaders.CanMirrorToRight) ? GetHeader<bool>(XmlHeaders.CanMirrorToRight) : false;
            }

            set {
                SetHeader(XmlHeaders.CanMirrorToRight, value);
            }
        }

        /// Gets or sets a value indicating whether this instance has connections.
        /// <value><see langword="true" /> if this element has connections; otherwise <see langword="false" />.</value>
        public bool HasConnections {
            get {
                return HasHeader(XmlHeaders.HasConnections)
                    ? GetHeader<bool>(XmlHeaders.HasConnections)
                    : false;
            }

            set {
                SetHeader(XmlHeaders.HasConnections, value);
            }
        }

        /// Gets or sets a value indicating whether this element is used.
        public bool IsUsed {
            get {
                return HasHeader(XmlHeaders.IsUsed) ? GetHeader<bool>(XmlHeaders.IsUsed) : false;
            }

            set {
                SetHeader(XmlHeaders.IsUsed, value);
            }
        }

        /// Gets or sets a value indicating whether this element is checked.
        public bool IsChecked {
            get {
                return HasHeader(XmlHeaders.IsChecked) ? GetHeader<bool>(XmlHeaders.IsChecked) : false;
            }

            set {
                SetHeader(XmlHeaders.IsChecked, value);
            }
        }

        /// Gets a value indicating whether this instance is valid.
        public bool IsValid {
            // Elements in a Vpy package always report valid, whatever the IsValid header holds.
            // Outside a package, a missing header reads as false.
            get {
                return (this.IsInVpyPackage()) ? true
                    : HasHeader(XmlHeaders.IsValid) ? GetHeader<bool>(XmlHeaders.IsValid)
                    : false;
            }

            set {
                SetHeader(XmlHeaders.IsValid, value);
            }
        }

        /// Gets or sets a value indicating whether this element is a repetition.
        public bool IsRepetition {
            get {
                return HasHeader(XmlHeaders.IsRepetition) ? GetHeader<bool>(XmlHeaders.IsRepetition) : false;
            }

            set {
                SetHeader(XmlHeaders.IsRepetition, value);
            }
        }

        /// Gets or sets the image thumbnail.
        public byte[] Thumbnail {
            get {
                // A missing header yields null. ThumbnailImage depends on that null to return no
                // image.
                return HasHeader(XmlHeaders.Thumbnail) ? GetHeader<byte[]>(XmlHeaders.Thumbnail) : null;
            }

            set {
                SetHeader(XmlHeaders.Thumbnail, value);
            }
        }

        /// Gets or sets the color.
        public Lanvemex.Components.Data.DataColor Color {
            get {
                // The colour is stored as its string form and parsed again on every read, so each
                // call returns a new DataColor. A missing header yields null.
                return (HasHeader(XmlHeaders.Color)) ? Lanvemex.Components.Data.DataColor.Parse(GetHeader<string>(XmlHeaders.Color)) : null;
            }

            set {
                SetHeader(XmlHeaders.Color, value.ToString());
            }
        }

        /// Gets the thumbnail as an ImageSource instance.
        public System.Windows.Media.ImageSource ThumbnailImage {
            // The thumbnail is read once into a local so the header is looked up a single time.
            get {
                byte[] thumbnail = Thumbnail;
                // The bitmap source is cloned before it is returned, so callers get their own
                // instance.
                if (thumbnail != null) {
                    // Parameters to get the bitmap: 1) none, 2) None
                    return System.Windows.Media.Imaging.BitmapDecoder.Create(new System.IO.MemoryStream(thumbnail), System.Windows.Media.Imaging.BitmapCreateOptions.None, System.Windows.Media.Imaging.BitmapCacheOption.None).Frames[0].Clone();
                } else {
                    return null;
                }
            }
        }

        /// Gets or sets a value indicating whether the thumbnail is fixed (a static picture, not rendered/changeable every time).
        /// <value><see langword="true" /> if the thumbnail is fixed; otherwise <see langword="false" />.</value>
        public bool IsThumbnailFixed {
            get {
                return HasHeader(XmlHeaders.FixedThumbnail) ? GetHeader<bool>(XmlHeaders.FixedThumbnail) : false;
            }

            set {
                SetHeader(XmlHeaders.FixedThumbnail, value);
            }
        }

        /// Gets the modifications and changes. Can be empty.
        /// <value>List of modifications.</value>
        public System.Collections.Generic.IEnumerable<IKnittingElementModificationHistoryItem> ModificationHistory {
            get {
                return _modificationHistory;
            }
        }

        /// Adds a <see cref="IKnittingElementModificationHistoryItem"/> to the end of the list
        /// and increments the variant.
        /// <param name="item">The item.</param>
        public void AddModification(IKnittingElementModificationHistoryItem item) {
            // The item is cast to the concrete ModificationHistoryItem type. An item of any other
            // implementation of the interface throws InvalidCastException.
            _modificationHistory.Add((ModificationHistoryItem) item);

            // Every added modification bumps the variant by one. The cast back to ushort runs in
            // the default unchecked context, so variant 65535 wraps to 0.
            ushort variant = Variant;
            Variant = ((ushort) (variant + 1));
        }

        /// The time (UTC) the element was last stored, set by the knitting element store.
        public System.DateTime LastModified { get; set; }

        /// Whether the header was changed since it was loaded; the store clears it after restoring stored values.
        public bool IsModified { get; set; }

        /// An empty header carries no element id.
        public bool IsEmpty {
            get {
                return Id == System.Guid.Empty;
            }
        }

        /// A fixed-size element is stored without its description. Nothing in the header marks an element so.
        public bool IsFixedSize {
            get {
                return false;
            }
        }

        /// Gets the description of this element.
        /// <returns>A description of this element; <see cref="string.Empty"/> if none found.</returns>
        public string Description {
            get {
                return HasHeader(XmlHeaders.Description)
                    ? GetHeader<string>(XmlHeaders.Description) : string.Empty;
            }

            set {
                // As with Name, an unchanged description does not rewrite the header.
                if (HasHeader(XmlHeaders.Description)) {
                    if (GetHeader<string>(XmlHeaders.Description) == value) {
                        return;
                    }
                }

                SetHeader(XmlHeaders.Description, value);
            }
        }

        /// <summary>
        /// Gets or sets the knitting attribute IsAttribTransfer1x1.
        /// </summary>
        /// <value>
        /// <see langword="true" /> if the knitting attribute IsAttribTransfer1x1 is checked; otherwise <see langword="false" />.
        /// </value>
        public bool IsAttribTransfer1x1 {
            get {
                return HasHeader(XmlHeaders.IsTransfer1x1) ? GetHeader<bool>(XmlHeaders.IsTransfer1x1) : false;
            }

            set {
                SetHeader(XmlHeaders.IsTransfer1x1, value);
            }
        }

        /// <summary>
        /// Gets or sets the knitting attribute IsAttribTransferSurrounding.
        /// </summary>
        /// <value>
        /// <see langword="true" /> if the knitting attribute IsAttribTransferSurrounding is checked; otherwise <see langword="false" />.
        /// </value>
        public bool IsAttribTransferSurrounding {
            get {
                return HasHeader(XmlHeaders.IsTransferSurrounding) ? GetHeader<bool>(XmlHeaders.IsTransferSurrounding) : false;
            }

            set {
                SetHeader(XmlHeaders.IsTransferSurrounding, value);
            }
        }

        /// <summary>
        /// Gets or sets the knitting attribute IsAttribCombineCastOffAndTransfer.
        /// </summary>
        /// <value>
        /// <see langword="true" /> if the knitting attribute IsAttribCombineCastOffAndTransfer is checked; otherwise <see langword="false" />.
        /// </value>
        public bool IsAttribCombineCastOffAndTransfer {
            get {
                return HasHeader(XmlHeaders.IsTransferAndCastOffCombined) ? GetHeader<bool>(XmlHeaders.IsTransferAndCastOffCombined) : false;
            }

            set {
                SetHeader(XmlHeaders.IsTransferAndCastOffCombined, value);
            }
        }

        /// <summary>
        /// Gets or sets the knitting attribute IsAttribKwTransferLayerSeparation.
        /// </summary>
        /// <value>
        /// <see langword="true" /> if the knitting attribute IsAttribKwTransferLayerSeparation is checked; otherwise <see langword="false" />.
        /// </value>
        public bool IsAttribKwTransferLayerSeparation {
            get {
                return HasHeader(XmlHeaders.IsKwTransferLayerSeparation) ? GetHeader<bool>(XmlHeaders.IsKwTransferLayerSeparation) : false;
            }

            set {
                SetHeader(XmlHeaders.IsKwTransferLayerSeparation, value);
            }
        }

        /// <summary>
        /// Gets or sets the knitting attribute IsKwNoMoveOverLayers.
        /// </summary>
        /// <value>
        /// <see langword="true" /> if the knitting attribute IsKwNoMoveOverLayers is checked; otherwise <see langword="false" />.
        /// </value>
        public bool IsAttribKwNoMoveOverLayers {
            get {
                return HasHeader(XmlHeaders.IsKwNoMoveOverLayers)
                    ? GetHeader<bool>(XmlHeaders.IsKwNoMoveOverLayers)
                    : false;
            }

            set {
                SetHeader(XmlHeaders.IsKwNoMoveOverLayers, value);
            }
        }

        /// <summary>
        /// Gets or sets the id of the used knitting technic.
        /// </summary>
        public System.Guid KnittingElementTechnic1x1 {
            get {
                return HasHeader(XmlHeaders.Technic1x1) ? GetHeader<System.Guid>(XmlHeaders.Technic1x1) : System.Guid.Empty;
            }

            set {
                SetHeader(XmlHeaders.Technic1x1, value);
            }
        }

        /// <summary>
        /// Gets or sets the id of the used rackable knitting technic.
        /// </summary>
        public System.Guid KnittingElementRackedBeds {
            get {
                return HasHeader(XmlHeaders.RackedBeds) ? GetHeader<System.Guid>(XmlHeaders.RackedBeds) : System.Guid.Empty;
            }

            set {
                SetHeader(XmlHeaders.RackedBeds, value);
            }
        }

        /// Gets or sets the vpy document windows.
        /// <value>The vpy docs windows.</value>
        public string DocumentWindows {
            get {
                return HasHeader(XmlHeaders.DocWindows) ? GetHeader<string>(XmlHeaders.DocWindows) : string.Empty;
            }

            set {
                SetHeader(XmlHeaders.DocWindows, value);
            }
        }

        /// Gets or sets the vpy document windows layout.
        /// <value>The vpy docs windows.</value>
        public string[] DocumentWindowsLayout {
            get {
                // When no layout is stored, a fresh two-slot array of nulls is returned on each
                // read.
                return HasHeader(XmlHeaders.DocWindowsLayout) ? GetHeader<string[]>(XmlHeaders.DocWindowsLayout) : new string[2];
            }

            set {
                SetHeader(XmlHeaders.DocWindowsLayout, value);
            }
        }

        #endregion IKnittingElementMetaData Members

        #region Loading and Saving Methods

        /// <summary>
        /// Enumeration of possible xml data.
        /// </summary>
        enum XmlHeaders {
            Key,
            ActiveRegionId,
            ActiveShapeFlags,
            IsValid,
            Id,
            Name,
            Description,
            FabricType,
            XmlElementId,
            Parent,
            IsFirmware,
            IsRepetition,
            CanMirrorToRight,
            Color,
            Thumbnail,
            IsFromDb,
            HasConnections,
            IsUsed,
            ModifiedItem,
            FilePath,
            IsTransfer1x1,
            IsTransferSurrounding,
            IsTransferAndCastOffCombined,
            IsKwTransferLayerSeparation,
            IsKwNoMoveOverLayers,
            DocWindows,
            DocWindowsLayout,
            Technic1x1,
            RackedBeds,
            IsChecked,
            FixedThumbnail,
            Variant,

            // Meta Data v3
            Version,
        }

        /// Saves additional headers or the header using the provided schema.
        /// <param name="schema">The schema.</param>
        /// <param name="targetNode">The target node to write to.</param>
        /// <returns>The new node with the header data; otherwise <see langword="null"/>.</returns>
        public override System.Xml.Linq.XElement Save(Lanvemex.Components.Data.PatternData.IStorageSchema schema, System.Xml.Linq.XElement targetNode) {

            // A version of 0 from the schema means no header data is written at all, and the
            // method returns null.
            int version = schema.GetVersion(StorageComponent.KnittingElementMetaData);

            if (version != 0) {
                // The Version attribute is what Load reads first. A node without it is rejected by
                // Load.
                targetNode.Add(new System.Xml.Linq.XAttribute(XmlHeaders.Version.ToString(), version));

                switch (version) {
                    case 3: {
                    targetNode.Add(CreateHeaderElement(XmlHeaders.XmlElementId));
                    // The name is left out for packaged elements because their name is taken from
                    // the package on read.
                    if (!this.IsInVpyPackage()) {
                        targetNode.Add(CreateHeaderElement(XmlHeaders.Name));
                    }
                    targetNode.Add(CreateHeaderElement(XmlHeaders.FilePath));
                    targetNode.Add(CreateHeaderElement(XmlHeaders.Id));
                    targetNode.Add(CreateHeaderElement(XmlHeaders.FabricType));
                    targetNode.Add(CreateHeaderElement(XmlHeaders.Parent));
                    targetNode.Add(CreateHeaderElement(XmlHeaders.Key));
                    targetNode.Add(CreateHeaderElement(XmlHeaders.Variant));
                    targetNode.Add(CreateHeaderElement(XmlHeaders.ActiveRegionId));
                    targetNode.Add(CreateHeaderElement(XmlHeaders.ActiveShapeFlags));
                    targetNode.Add(CreateHeaderElement(XmlHeaders.IsFirmware));
                    targetNode.Add(CreateHeaderElement(XmlHeaders.IsFromDb));
                    targetNode.Add(CreateHeaderElement(XmlHeaders.CanMirrorToRight));
                    targetNode.Add(CreateHeaderElement(XmlHeaders.HasConnections));
                    targetNode.Add(CreateHeaderElement(XmlHeaders.IsValid));
                    targetNode.Add(CreateHeaderElement(XmlHeaders.IsRepetition));
                    targetNode.Add(CreateHeaderElement(XmlHeaders.IsTransfer1x1));
                    targetNode.Add(CreateHeaderElement(XmlHeaders.IsTransferSurrounding));
                    targetNode.Add(CreateHeaderElement(XmlHeaders.IsTransferAndCastOffCombined));
                    targetNode.Add(CreateHeaderElement(XmlHeaders.IsKwTransferLayerSeparation));
                    targetNode.Add(CreateHeaderElement(XmlHeaders.IsKwNoMoveOverLayers));
                    targetNode.Add(CreateHeaderElement(XmlHeaders.FixedThumbnail));
                    // Color, Thumbnail and layout are written by hand rather than through
                    // CreateHeaderElement, because they need string conversions. Color is written
                    // as its string, Thumbnail as a byte string, and the layout as parts joined by
                    // semicolons.
                    if (HasHeader(XmlHeaders.Color.ToString())) {
                        var colorElement = new System.Xml.Linq.XElement(XmlHeaders.Color.ToString());
                        colorElement.Value = Color.ToString();
                        targetNode.Add(colorElement);
                    }
                    if (HasHeader(XmlHeaders.Thumbnail.ToString())) {
                        var thumbnailElement = new System.Xml.Linq.XElement(XmlHeaders.Thumbnail.ToString());
                        thumbnailElement.Value = System.Convert.ToBase64String(Thumbnail);
                        targetNode.Add(thumbnailElement);
                    }
                    if (HasHeader(XmlHeaders.DocWindowsLayout.ToString())) {
                        var layoutElement = new System.Xml.Linq.XElement(XmlHeaders.DocWindowsLayout.ToString());
                        // Load splits this value on ';', so the separator must stay the same on
                        // both sides.
                        layoutElement.Value = string.Join(";", DocumentWindowsLayout);
                        targetNode.Add(layoutElement);
                    }
                    // The remaining optional headers are only written when present. Load then
                    // leaves their defaults in place.
                    if (HasHeader(XmlHeaders.Description)) {
                        targetNode.Add(CreateHeaderElement(XmlHeaders.Description));
                    }
                    if (HasHeader(XmlHeaders.Technic1x1)) {
                        targetNode.Add(CreateHeaderElement(XmlHeaders.Technic1x1));
                    }
                    if (HasHeader(XmlHeaders.RackedBeds)) {
                        targetNode.Add(CreateHeaderElement(XmlHeaders.RackedBeds));
                    }
                    if (HasHeader(XmlHeaders.DocWindows)) {
                        targetNode.Add(CreateHeaderElement(XmlHeaders.DocWindows));
                    }

                    // At most three history items are saved: the first one and the last two. For
                    // example, with 5 items the entries at indexes 0, 3 and 4 are written. With
                    // fewer than 3 items, all of them are written in order.
                    int count = _modificationHistory.Count;
                    if (count < 3) {
                        foreach (ModificationHistoryItem itemToSave in _modificationHistory) {
                            targetNode.Add(itemToSave.Save(schema, new System.Xml.Linq.XElement(XmlHeaders.ModifiedItem.ToString())));
                        }
                    } else {
                        targetNode.Add(_modificationHistory.First().Save(schema, new System.Xml.Linq.XElement(XmlHeaders.ModifiedItem.ToString())));
                        // The loop runs with i equal to 2 and then 1, which writes index count-2
                        // and then count-1, oldest first.
                        for (int i = (2); i > 0; i--) {
                            targetNode.Add(_modificationHistory.ElementAt(count - i).Save(schema, new System.Xml.Linq.XElement(XmlHeaders.ModifiedItem.ToString())));
                        }
                    }
                    break;
                }

                default: {
                    // Only version 3 is supported for writing. Any other non-zero version is
                    // reported by throwing rather than by writing partial data.
                    throw (new Lanvemex.LanvemexInvalidOperationException(
                        GetType().Name
                        + ".Save: unsupported version "
                        + version));
                }
                }

                return targetNode;
            }

            return null;
        }

        /// <summary>
        /// Loads additional headers or the header using the node provided.
        /// </summary>
        /// <param name="node">The node which stores the data.</param>
        /// <returns><see langword="true"/> if success; otherwise <see langword="false"/>.</returns>
        public override bool Load(System.Xml.Linq.XElement node) {
            // Load dependent on version of data stored
            int? version = Lanvemex.Components.Data.IO.KnittingElements.FatXmlExtensions.GetIntAttribute(node, XmlHeaders.Version);
            // A node without a Version attribute is treated as not loadable. No header is changed
            // in that case.
            if (!version.HasValue) {
                return false;
            }

            switch (version.Value) {
                case 3: {
                    // Elements are applied in document order. A later element with the same name
                    // overwrites an earlier one, and modified items are appended to any history
                    // already held.
                    foreach (System.Xml.Linq.XElement element in node.Elements()) {
                        // Try to parse the data header.
                        XmlHeaders dataHeader;
                        // Element names are matched case-sensitively against the XmlHeaders names.
                        // An unrecognised name is only logged as a warning and does not stop
                        // loading.
                        if (!System.Enum.TryParse<XmlHeaders>(element.Name.LocalName, out dataHeader)) {
                            // Unknown data header found, report it and go on.
                            FileReport.AddWarning(node.Name.LocalName, element.Name.LocalName, Lanvemex.Components.Data.PatternData.FileReport.WarningType.InternalMsgInfo);
                            continue;
                        }

                        switch (dataHeader) {
                            // This element is read elsewhere to check the element type before the
                            // full load.
                            case XmlHeaders.XmlElementId:
                            // Not used: Handled internally outside this class. Just ignore it.
                            break;
                            case XmlHeaders.Id: {
                                // Get the element id.
                                System.Guid id;
                                // Only the Id value is trimmed before parsing. The other Guid
                                // fields are parsed as they stand.
                                if (System.Guid.TryParse(element.Value.Trim(), out id)) {
                                    Id = id;
                                } else {
                                    FileReport.AddError(node.Name.LocalName, dataHeader.ToString(), Lanvemex.Components.Data.PatternData.FileReport.ErrorType.Critical);
                                    // On a parse failure the error is logged and loading moves on
                                    // to the next element. The property keeps its previous value
                                    // or its default.
                                    continue;
                                }
                                break;
                            }
                            case XmlHeaders.Name:
                            // Name and Description go through setters that skip unchanged values,
                            // and those setters do not validate the text.
                            Name = element.Value;
                            break;
                            case XmlHeaders.FabricType: {
                                Lanvemex.Components.Data.PatternData.FabricType fabricType;
                                if (System.Enum.TryParse<Lanvemex.Components.Data.PatternData.FabricType>(element.Value, out fabricType)) {
                                    FabricType = fabricType;
                                } else {
                                    FileReport.AddError(node.Name.LocalName, dataHeader.ToString(), Lanvemex.Components.Data.PatternData.FileReport.ErrorType.Critical);
                                    continue;
                                }
                                break;
                            }
                            case XmlHeaders.Parent: {
                                // Get the element parent id.
                                System.Guid parent;
                                if (System.Guid.TryParse(element.Value, out parent)) {
                                    Parent = parent;
                                } else {
                                    FileReport.AddError(node.Name.LocalName, dataHeader.ToString(), Lanvemex.Components.Data.PatternData.FileReport.ErrorType.Critical);
                                    continue;
                                }
                                break;
                            }
                            case XmlHeaders.IsFirmware: {
                                // Get the element is firmware marker.
                                bool isFirmware;
                                if (bool.TryParse(element.Value, out isFirmware)) {
                                    IsFirmware = isFirmware;
                                } else {
                                    FileReport.AddError(node.Name.LocalName, dataHeader.ToString(), Lanvemex.Components.Data.PatternData.FileReport.ErrorType.Critical);
                                    continue;
                                }
                                break;
                            }
                            case XmlHeaders.IsFromDb: {
                                // Get the element is in library marker.
                                bool isFromDb;
                                if (bool.TryParse(element.Value, out isFromDb)) {
                                    IsFromDb = isFromDb;
                                } else {
                                    FileReport.AddError(node.Name.LocalName, dataHeader.ToString(), Lanvemex.Components.Data.PatternData.FileReport.ErrorType.Critical);
                                    continue;
                                }
                                break;
                            }
                            case XmlHeaders.IsRepetition: {
                                // Get the element is repetition marker.
                                bool isRepetition;
                                if (bool.TryParse(element.Value, out isRepetition)) {
                                    IsRepetition = isRepetition;
                                } else {
                                    FileReport.AddError(node.Name.LocalName, dataHeader.ToString(), Lanvemex.Components.Data.PatternData.FileReport.ErrorType.Critical);
                                    continue;
                                }
                                break;
                            }
                            case XmlHeaders.CanMirrorToRight: {
                                bool canMirrorToRight;
                                if (bool.TryParse(element.Value, out canMirrorToRight)) {
                                    CanMirrorToRight = canMirrorToRight;
                                } else {
                                    FileReport.AddError(node.Name.LocalName, dataHeader.ToString(), Lanvemex.Components.Data.PatternData.FileReport.ErrorType.Critical);
                                    continue;
                                }
                                break;
                            }
                            case XmlHeaders.IsUsed: {
                                bool isUsed;
                                if (bool.TryParse(element.Value, out isUsed)) {
                                    IsUsed = isUsed;
                                } else {
                                    FileReport.AddError(node.Name.LocalName, dataHeader.ToString(), Lanvemex.Components.Data.PatternData.FileReport.ErrorType.Critical);
                                    continue;
                                }
                                break;
                            }
                            case XmlHeaders.HasConnections: {
                                bool hasConnections;
                                if (bool.TryParse(element.Value, out hasConnections)) {
                                    HasConnections = hasConnections;
                                } else {
                                    FileReport.AddError(node.Name.LocalName, dataHeader.ToString(), Lanvemex.Components.Data.PatternData.FileReport.ErrorType.Critical);
                                    continue;
                                }
                                break;
                            }
                            case XmlHeaders.Thumbnail: {
                                try {
                                    // Get the element thumbnail.
                                    Thumbnail = System.Convert.FromBase64String(element.Value);
                                } catch {
                                    FileReport.AddError(node.Name.LocalName, dataHeader.ToString(), Lanvemex.Components.Data.PatternData.FileReport.ErrorType.Critical);
                                    continue;
                                }
                                break;
                            }
                            case XmlHeaders.FilePath: {
                                FilePath = element.Value;
                                break;
                            }
                            case XmlHeaders.Color: {
                                try {
                                    Color = Lanvemex.Components.Data.DataColor.Parse(element.Value);
                                } catch (System.Exception) {
                                    FileReport.AddError(node.Name.LocalName, dataHeader.ToString(), Lanvemex.Components.Data.PatternData.FileReport.ErrorType.Critical);
                                    continue;
                                }
                                break;
                            }
                            case XmlHeaders.ModifiedItem: {
                                var modItem = new ModificationHistoryItem();
                                // A history item that fails to load aborts the whole load with
                                // false. Headers already applied from earlier elements stay set.
                                if (modItem.Load(element)) {
                                    _modificationHistory.Add(modItem);
                                } else {
                                    return false;
                                }

                                break;
                            }
                            case XmlHeaders.Key: {
                                // V4.22.02 Changed FData16 to FKey16 class
                                Lanvemex.Components.Data.FKey16 fKey;
                                if (Lanvemex.Components.Data.FKey16.TryParse(element.Value, out fKey)) {
                                    Key = fKey;
                                } else {
                                    FileReport.AddError(node.Name.LocalName, dataHeader.ToString(), Lanvemex.Components.Data.PatternData.FileReport.ErrorType.Critical);
                                    continue;
                                }
                                break;
                            }
                            case XmlHeaders.ActiveRegionId: {
                                System.Guid activeRegionId;
                                if (System.Guid.TryParse(element.Value, out activeRegionId)) {
                                    ActiveRegionId = activeRegionId;
                                } else {
                                    FileReport.AddError(node.Name.LocalName, dataHeader.ToString(), Lanvemex.Components.Data.PatternData.FileReport.ErrorType.Critical);
                                    continue;
                                }
                                break;
                            }
                            case XmlHeaders.Variant: {
                                ushort variant;
                                if (ushort.TryParse(element.Value, out variant)) {
                                    Variant = variant;
                                } else {
                                    FileReport.AddError(node.Name.LocalName, dataHeader.ToString(), Lanvemex.Components.Data.PatternData.FileReport.ErrorType.Critical);
                                    continue;
                                }
                                break;
                            }
                            case XmlHeaders.ActiveShapeFlags: {
                                Lanvemex.Components.Data.PatternData.ShapeFlags activeShapeFlags;
                                if (System.Enum.TryParse<Lanvemex.Components.Data.PatternData.ShapeFlags>(element.Value, out activeShapeFlags)) {
                                    ActiveShapeFlags = activeShapeFlags;
                                } else {
                                    FileReport.AddError(node.Name.LocalName, dataHeader.ToString(), Lanvemex.Components.Data.PatternData.FileReport.ErrorType.Critical);
                                    continue;
                                }
                                break;
                            }
                            case XmlHeaders.IsValid: {
                                bool isValid;
                                if (bool.TryParse(element.Value, out isValid)) {
                                    IsValid = isValid;
                                } else {
                                    FileReport.AddError(node.Name.LocalName, dataHeader.ToString(), Lanvemex.Components.Data.PatternData.FileReport.ErrorType.Critical);
                                    continue;
                                }
                                break;
                            }
                            case XmlHeaders.Description: {
                                Description = element.Value;
                                break;
                            }
                            case XmlHeaders.IsTransfer1x1: {
                                bool boolValue;
                                if (bool.TryParse(element.Value, out boolValue)) {
                                    IsAttribTransfer1x1 = boolValue;
                                } else {
                                    FileReport.AddError(node.Name.LocalName, dataHeader.ToString(), Lanvemex.Components.Data.PatternData.FileReport.ErrorType.Critical);
                                    continue;
                                }
                                break;
                            }
                            case XmlHeaders.IsTransferSurrounding: {
                                bool boolValue;
                                if (bool.TryParse(element.Value, out boolValue)) {
                                    IsAttribTransferSurrounding = boolValue;
                                } else {
                                    FileReport.AddError(node.Name.LocalName, dataHeader.ToString(), Lanvemex.Components.Data.PatternData.FileReport.ErrorType.Critical);
                                    continue;
                                }
                                break;
                            }
                            case XmlHeaders.IsTransferAndCastOffCombined: {
                                bool boolValue;
                                if (bool.TryParse(element.Value, out boolValue)) {
                                    IsAttribCombineCastOffAndTransfer = boolValue;
                                } else {
                                    FileReport.AddError(node.Name.LocalName, dataHeader.ToString(), Lanvemex.Components.Data.PatternData.FileReport.ErrorType.Critical);
                                    continue;
                                }
                                break;
                            }
                            case XmlHeaders.IsKwTransferLayerSeparation: {
                                bool boolValue;
                                if (bool.TryParse(element.Value, out boolValue)) {
                                    IsAttribKwTransferLayerSeparation = boolValue;
                                } else {
                                    FileReport.AddError(node.Name.LocalName, dataHeader.ToString(), Lanvemex.Components.Data.PatternData.FileReport.ErrorType.Critical);
                                    continue;
                                }
                                break;
                            }
                            case XmlHeaders.IsKwNoMoveOverLayers: {
                                bool boolValue;
                                if (bool.TryParse(element.Value, out boolValue)) {
                                    IsAttribKwNoMoveOverLayers = boolValue;
                                } else {
                                    FileReport.AddError(node.Name.LocalName, dataHeader.ToString(), Lanvemex.Components.Data.PatternData.FileReport.ErrorType.Critical);
                                    continue;
                                }
                                break;
                            }
                            case XmlHeaders.Technic1x1: {
                                System.Guid knittingElementId;
                                if (System.Guid.TryParse(element.Value, out knittingElementId)) {
                                    KnittingElementTechnic1x1 = knittingElementId;
                                } else {
                                    FileReport.AddError(node.Name.LocalName, dataHeader.ToString(), Lanvemex.Components.Data.PatternData.FileReport.ErrorType.Critical);
                                    continue;
                                }

                                break;
                            }
                            case XmlHeaders.RackedBeds: {
                                System.Guid knittingElementId;
                                if (System.Guid.TryParse(element.Value, out knittingElementId)) {
                                    KnittingElementRackedBeds = knittingElementId;
                                } else {
                                    FileReport.AddError(node.Name.LocalName, dataHeader.ToString(), Lanvemex.Components.Data.PatternData.FileReport.ErrorType.Critical);
                                    continue;
                                }
                                break;
                            }
                            case XmlHeaders.FixedThumbnail: {
                                bool boolValue;
                                if (bool.TryParse(element.Value, out boolValue)) {
                                    IsThumbnailFixed = boolValue;
                                } else {
                                    FileReport.AddError(node.Name.LocalName, dataHeader.ToString(), Lanvemex.Components.Data.PatternData.FileReport.ErrorType.Critical);
                                    continue;
                                }
                                break;
                            }
                            case XmlHeaders.DocWindows: {
                                DocumentWindows = element.Value;
                                break;
                            }
                            case XmlHeaders.DocWindowsLayout: {
                                // The split keeps empty parts, so "a;;b" becomes three entries
                                // with an empty middle one.
                                DocumentWindowsLayout = element.Value.Split(";".ToCharArray());
                                break;
                            }
                            default: {
                                // Known headers without a case here, such as Version, are logged
                                // as warnings and then skipped.
                                FileReport.AddWarning(node.Name.LocalName, element.Name.LocalName, Lanvemex.Components.Data.PatternData.FileReport.WarningType.InternalMsgInfo);
                                break;
                            }
                        }
                    }

                    break;
                }

                default: {
                    // An unsupported version is logged as critical, but the method still returns
                    // true, and no headers are applied.
                    FileReport.AddError(node.Name.LocalName, "version", Lanvemex.Components.Data.PatternData.FileReport.ErrorType.Critical);
                    break;
                }
            }

            return true;
        }

        #endregion Loading and Saving Methods

        /// <summary>
        /// Only the in-memory history is cleared. The variant is left unchanged.
        /// </summary>
        internal void ClearModificationHistory() {
            _modificationHistory.Clear();
        }
    }
}
