/*
 * Models an entry in a knitting element allocation table that stands for either a knitting element
 * or a folder. It holds a reference id, a width, a technic row height, a connection name and a PNG
 * thumbnail. Load and LoadExternalItem read these from the version 8.0.0 attribute layout. Once an
 * XML node exists, every property setter calls Set, which patches the matching attribute in place
 * and feeds the base class's modified flag. Save returns that node or builds a new one, and
 * SaveForExternalUsage also embeds the thumbnail and parent id. Thumbnails live in a database
 * table reached through the owning table: they are read lazily and stored under the table's lock.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Xml.Linq;
using Lanvemex.Components.Data.PatternData;
using static Lanvemex.Components.Data.PatternData.FileReport;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.Data.IO.KnittingElements
{
    /// <summary>
    /// Implementation of IFatSubstitute
    /// </summary>
    internal sealed partial class FatSubstitute : FatElementBase, IFatSubstitute, IFatKnittingElementSubstitute, IFatFolderSubstitute
    {
        #region Internal Enumerations
        /// <summary>
        /// Most data attributes come in a plain and an Invariant spelling. Readers take the plain
        /// one first and fall back to the Invariant one, while Set writes the plain one and removes
        /// the Invariant one.
        /// </summary>
        private enum XTagNames
        {
            Version,
            MinKnittedVersion,
            InvariantMode,
            ReferenceId,
            InvariantReferenceId,
            Width,
            InvariantWidth,
            TechnicRowHeight,
            InvariantTechnicRowHeight,
            SubstituteType,
            InvariantSubstituteType,
            Thumbnail,
            ParentId
        }
        #endregion Internal Enumerations

        #region Private Members
        /// <summary>
        /// Filled from the storage schema's ConnectionId entry by the typed constructor and by
        /// AttachToTable.
        /// </summary>
        private int _connectionId;
        private FatSubstituteType _substitueType;
        private Guid _referenceId;
        private int _width;
        private int _technicRowHeight;
        /// <summary>
        /// PNG bytes of the thumbnail. Null means none has been fetched or set yet, so the
        /// ThumbnailStream and Thumbnail getters try the database.
        /// </summary>
        private byte[] _thumbnailStream;
        /// <summary>
        /// Decoded and scaled form of _thumbnailStream. The ThumbnailStream setter keeps it in
        /// step, and Thumbnail fills it lazily.
        /// </summary>
        private ImageSource _cachedImageSource;
        #endregion Private Members

        /// <summary>
        /// Builds a detached folder substitute with a fresh id. FAT stays null until AttachToTable,
        /// so copying, thumbnail database access and Set on a loaded node need that call first.
        /// </summary>
        public FatSubstitute() : base(null, Guid.NewGuid())
        {
            _substitueType = FatSubstituteType.Folder;
        }

        /// <summary>
        /// The requested type goes through InitializeType, which refuses it if the field already
        /// reads KnittingElement. The connection id then comes from the table's storage schema.
        /// </summary>
        public FatSubstitute(KnittingElementAllocationTable table, Guid id, FatSubstituteType type)
            : base(table, id)
        {
            InitializeType(type);
            ConnectionId(QueryConnectionId(table.FatStorageSchema));
        }

        /// <summary>
        /// The base gets only the table, and the id and all other fields come from Load. Load's
        /// result is not checked, so an element without a Version attribute leaves the fields at
        /// their defaults.
        /// </summary>
        public FatSubstitute(KnittingElementAllocationTable table, XElement element)
            : base(table)
        {
            Load(element);
        }

        /// <summary>
        /// Typed view: it yields this object only for knitting element substitutes and null
        /// otherwise, so callers pick the branch by testing for null.
        /// </summary>
        public IFatKnittingElementSubstitute KnittingElementInfo
        {
            get { return FatSubstituteType == FatSubstituteType.KnittingElement ? this : null; }
        }

        public IFatFolderSubstitute FolderInfo
        {
            get { return FatSubstituteType == FatSubstituteType.Folder ? this : null; }
        }

        public override Guid ParentId
        {
            get { return base.ParentId; }
            internal set
            {
                // The thumbnail is stored under the new parent first. The Set call that
                // follows ends up in the default case and does not mark the XML out of sync.
                if (base.ParentId != value)
                {
                    base.ParentId = value;
                    StoreThumbnail();
                    Set();
                }
            }
        }

        /// <summary>
        /// Set is only called when the value really changes. Through CallerMemberName, Set receives
        /// "ReferenceId" and takes the case that rewrites the ReferenceId attribute.
        /// </summary>
        public Guid ReferenceId
        {
            get { return _referenceId; }
            set
            {
                if (_referenceId != value)
                {
                    _referenceId = value;

                    Set();
                }
            }
        }

        public FatSubstituteType FatSubstituteType
        {
            get { return _substitueType; }

            set
            {
                if (_substitueType != value)
                {
                    _substitueType = value;

                    Set();
                }
            }
        }

        public int Width
        {
            get { return _width; }

            // Unlike ReferenceId, this setter calls Set even when the value is unchanged, so
            // assigning the same width still rewrites the attribute on a loaded node.
            set
            {
                _width = value;

                Set();
            }
        }

        public int TechnicRowHeight
        {
            get { return _technicRowHeight; }

            set
            {
                // Same pattern as Width: there is no change check, and Set receives
                // "TechnicRowHeight".
                _technicRowHeight = value;

                Set();
            }
        }

        public byte[] ThumbnailStream
        {
            // LoadThumbnail writes the field directly and skips the setter, so _cachedImageSource
            // is not filled here. The field stays null when there is no parent id or no stored
            // row.
            get
            {
                if (_thumbnailStream == null)
                {
                    var retVal = LoadThumbnail();
                }

                return _thumbnailStream;
            }

            set
            {
                // This is a reference comparison of arrays, so a new array holding identical bytes
                // is still decoded again.
                if (_thumbnailStream != value)
                {
                    _thumbnailStream = value;

                    // The setter never calls Set, so changing the thumbnail neither touches the
                    // XML node nor the modified flag.
                    if (value != null)
                    {
                        var decoder = new PngBitmapDecoder(new MemoryStream(_thumbnailStream), BitmapCreateOptions.None, BitmapCacheOption.None);

                        _cachedImageSource = decoder.Frames.First().GetScaledValue(5); // At Scale 5 image is 55 dots length - i.e. roughly 5cm.
                    }
                    else
                    {
                        _cachedImageSource = null;
                    }
                }

            }
        }

        public override ImageSource Thumbnail
        {
            get
            {
                // Resolution order: first the cached image, then the bytes in memory, then the
                // bytes from the database, and last a generic icon.
                if (_cachedImageSource == null)
                {
                    // The || short-circuits, so the database is only queried when no bytes are
                    // held. A false result skips decoding and falls through to the icon.
                    if (_thumbnailStream != null || LoadThumbnail())
                    {
                        var decoder = new PngBitmapDecoder(new MemoryStream(_thumbnailStream), BitmapCreateOptions.None, BitmapCacheOption.None);

                        _cachedImageSource = decoder.Frames.First().GetScaledValue(5); // At Scale 5 image is 55 dots length - i.e. roughly 5cm.
                    }
                }

                if (_cachedImageSource != null)
                {
                    return _cachedImageSource;
                }

                // The fallback icon is rendered again on every call, because _cachedImageSource
                // stays null and nothing stores this bitmap.
                var brush = ImageLibrary.LoadVectorGraphic(insv.const_48, true);
                // A 32 by 32 pixel target at 96 dpi. The rectangle at (2,2) sized 28 by 28 leaves
                // a 2 pixel margin on each side (2 + 28 + 2 = 32).
                var retValIcon = new RenderTargetBitmap(32, 32, 96, 96, PixelFormats.Pbgra32);
                
                var drawingVisualIcon = new DrawingVisual();
                using (var drawingContextVisualIcon = drawingVisualIcon.RenderOpen())
                {
                    drawingContextVisualIcon.DrawRectangle(brush, null, new Rect(2, 2, 28, 28));
                }

                retValIcon.Render(drawingVisualIcon);
                return retValIcon;
            }
        }

        /// <summary>
        /// The type becomes fixed once it is KnittingElement. For example, Folder to
        /// KnittingElement returns true, and a later call asking for Folder returns false. The
        /// field is written directly, so no XML attribute is patched.
        /// </summary>
        public bool InitializeType(FatSubstituteType type)
        {
            if (FatSubstituteType == FatSubstituteType.KnittingElement)
                return false;

            _substitueType = type;

            return true;
        }

        /// <summary>
        /// Save element
        /// </summary>
        public override XElement Save(IFatStorageSchema schema)
        {
            // Once XML has been loaded it is returned as is. Set has already patched any
            // edits into it, and attributes this class does not write are kept.
            if (XmlNode != null)
            {
                return XmlNode;
            }

            // A freshly built element gets both version attributes in invariant culture plus the
            // base attributes from Write. The four substitute attributes follow only when the
            // current schema version is 8.0.0. Thumbnail and ParentId are not written here.
            var currentVersion = schema.GetVersion(SemanticKeys.KnittingElement);
            var minVersion = schema.GetVersion(SemanticKeys.MinKnittingElement);

            var xmlSubstitute = new XElement(XTagFatTypes.NtSubstitute.ToString());

            xmlSubstitute.SetAttributeValue(XTagNames.Version.ToString(), currentVersion.ToString(CultureInfo.InvariantCulture));
            xmlSubstitute.SetAttributeValue(XTagNames.MinKnittedVersion.ToString(), minVersion.ToString(CultureInfo.InvariantCulture));
            Write(minVersion, xmlSubstitute);

            if (currentVersion == (int)FatFileVersions.Version_8_0_0)
            {
                xmlSubstitute.SetAttributeValue(XTagNames.ReferenceId.ToString(), _referenceId.ToString());
                xmlSubstitute.SetAttributeValue(XTagNames.Width.ToString(), _width);
                xmlSubstitute.SetAttributeValue(XTagNames.TechnicRowHeight.ToString(), _technicRowHeight);
                xmlSubstitute.SetAttributeValue(XTagNames.SubstituteType.ToString(), _substitueType);
            }

            return xmlSubstitute;
        }

        /// <summary>
        /// Save element for external usage - e.g. drag & drop
        /// </summary>
        public XElement SaveForExternalUsage()
        {
            // A new schema loaded at its latest state replaces the table's schema, so the exported
            // versions do not depend on which file this substitute came from.
            var schema = new FatStorageSchema();
            var exportacy = schema.LoadLatestSchema();

            var currentVersion = schema.GetVersion(SemanticKeys.KnittingElement);
            var minVersion = schema.GetVersion(SemanticKeys.MinKnittingElement);

            var xmlSubstitute = new XElement(XTagFatTypes.NtSubstitute.ToString());

            xmlSubstitute.SetAttributeValue(XTagNames.Version.ToString(), currentVersion.ToString(CultureInfo.InvariantCulture));
            xmlSubstitute.SetAttributeValue(XTagNames.MinKnittedVersion.ToString(), minVersion.ToString(CultureInfo.InvariantCulture));
            Write(minVersion, xmlSubstitute);

            if (currentVersion == (int)FatFileVersions.Version_8_0_0)
            {
                xmlSubstitute.SetAttributeValue(XTagNames.ReferenceId.ToString(), _referenceId.ToString());
                xmlSubstitute.SetAttributeValue(XTagNames.Width.ToString(), _width);
                xmlSubstitute.SetAttributeValue(XTagNames.TechnicRowHeight.ToString(), _technicRowHeight);
                xmlSubstitute.SetAttributeValue(XTagNames.SubstituteType.ToString(), _substitueType);
                
                // Only bytes already in memory are embedded as Base64. Nothing is fetched from the
                // database here.
                if (_thumbnailStream != null)
                {
                    xmlSubstitute.SetAttributeValue(XTagNames.Thumbnail.ToString(), Convert.ToBase64String(_thumbnailStream));
                }

                // The parent id travels with the element so that LoadExternalItem can return it
                // through its out parameter.
                xmlSubstitute.SetAttributeValue(XTagNames.ParentId.ToString(), ParentId.ToString());
            }

            return xmlSubstitute;
        }

        public override DragAndDropFormat ElementType { get { return DragAndDropFormat.KnittingElementDbSubstitute; } }

        // A knitting element or folder substitute stands for no shape asset.
        FatElementType IFatSubstitute.ElementType => FatElementType.Undefined;

        /// <summary>
        /// Keeps the same Id, whereas the parameterless CreateCopy assigns a new Guid.
        /// </summary>
        public override IFatElementBase LanvemexClone()
        {
            return CreateCopy(Id);
        }

        /// <summary>
        /// CopyTo an target element
        /// </summary>
        public void CopyTo(IFatSubstitute targetSubstitute)
        {
            // Targets that are not FatSubstitute are ignored. The branch follows this object's
            // type, and the target's own type is not changed.
            if (targetSubstitute is FatSubstitute fatSubstitute)
            {
                var substitueType = _substitueType;

                switch (substitueType)
                {
                    // Each assignment goes through the target's setters, so a loaded target
                    // patches its XML. Reading ThumbnailStream may pull the bytes from the
                    // database, and the target's setter decodes them.
                    case FatSubstituteType.KnittingElement:
                        fatSubstitute.ReferenceId = ReferenceId;
                        fatSubstitute.Width = Width;
                        fatSubstitute.TechnicRowHeight = TechnicRowHeight;
                        fatSubstitute.ConnectionName = ConnectionName;
                        fatSubstitute.ThumbnailStream = ThumbnailStream;
                        break;
                    case FatSubstituteType.Folder:
                        fatSubstitute.ReferenceId = ReferenceId;
                        fatSubstitute.ConnectionName = ConnectionName;
                        break;
                }
            }
        }

        /// <summary>
        /// Reads the same fields as Load plus Thumbnail and ParentId from an exported element. It
        /// returns false only when Version is missing. An unknown version logs an error and still
        /// returns true. serializedParentId stays Guid.Empty unless a valid ParentId attribute is
        /// present.
        /// </summary>
        public bool LoadExternalItem(XElement node, out Guid serializedParentId)
        {
            var versionValue = node.GetIntAttribute(XTagNames.Version);
            // A missing InvariantMode attribute makes the base Read use IoConstants.TC_ELEMENT.
            var invariantModeValue = node.GetIntAttribute(XTagNames.InvariantMode) ?? IoConstants.TC_ELEMENT;
            Guid parentId;
            serializedParentId = Guid.Empty;

            if (versionValue.HasValue)
            {
                switch (versionValue.Value)
                {
                    case (int)FatFileVersions.Version_8_0_0:
                        Read(invariantModeValue, node);

                        var referenceIdAttribute = node.Attribute(XTagNames.ReferenceId.ToString()) ?? node.Attribute(XTagNames.InvariantReferenceId.ToString());
                        var invariantReferenceIdValue = referenceIdAttribute?.Value;

                        if (invariantReferenceIdValue != null)
                        {
                            // Guid.TryParse assigns its out argument even on failure, so a
                            // malformed value logs an error and leaves _referenceId as Guid.Empty.
                            // A malformed width, by contrast, keeps the previous value.
                            if (Guid.TryParse(invariantReferenceIdValue, out _referenceId) == false)
                            {
                                AddError(XTagFatTypes.NtSubstitute.ToString(),
                                    referenceIdAttribute.GetLineNumberAdapter(),
                                    ErrorType.LoadingXmlAttributeError,
                                    false);
                            }
                        }

                        var widthAttribute = node.Attribute(XTagNames.Width.ToString()) ?? node.Attribute(XTagNames.InvariantWidth.ToString());
                        var invariantWidthValue = widthAttribute?.Value;

                        if (invariantWidthValue != null)
                        {
                            if (int.TryParse(invariantWidthValue, out var value))
                            {
                                _width = value;
                            }
                            else
                            {
                                AddError(XTagFatTypes.NtSubstitute.ToString(),
                                    widthAttribute.GetLineNumberAdapter(),
                                    ErrorType.LoadingXmlAttributeError,
                                    false);
                            }
                        }

                        var technicRowHeightAttribute = node.Attribute(XTagNames.TechnicRowHeight.ToString()) ?? node.Attribute(XTagNames.InvariantTechnicRowHeight.ToString());
                        var invariantTechnicRowHeightValue = technicRowHeightAttribute?.Value;

                        if (invariantTechnicRowHeightValue != null)
                        {
                            if (int.TryParse(invariantTechnicRowHeightValue, out var valueTechnicRowHeight))
                            {
                                _technicRowHeight = valueTechnicRowHeight;
                            }
                            else
                            {
                                AddError(XTagFatTypes.NtSubstitute.ToString(),
                                    technicRowHeightAttribute.GetLineNumberAdapter(),
                                    ErrorType.LoadingXmlAttributeError,
                                    false);
                            }
                        }

                        var invariantThumbnailValue = node.Attribute(XTagNames.Thumbnail.ToString())?.Value;
                        if (invariantThumbnailValue != null)
                        {
                            // This goes through the setter, so the image is decoded at once.
                            // Malformed Base64 makes Convert.FromBase64String throw a
                            // FormatException, which leaves this method.
                            ThumbnailStream = Convert.FromBase64String(invariantThumbnailValue);
                        }

                        var parentIdAttribute = node.Attribute(XTagNames.ParentId.ToString());
                        var invariantParentIdValue = parentIdAttribute?.Value;
                        if (invariantParentIdValue != null)
                        {
                            if (Guid.TryParse(invariantParentIdValue, out parentId) == false)
                            {
                                AddError(XTagFatTypes.NtSubstitute.ToString(),
                                    parentIdAttribute.GetLineNumberAdapter(),
                                    ErrorType.LoadingXmlAttributeError,
                                    false);
                            }
                            else
                            {
                                serializedParentId = parentId;
                            }
                        }

                        var substituteTypeAttribute = node.Attribute(XTagNames.SubstituteType.ToString()) ??
                                       node.Attribute(XTagNames.InvariantSubstituteType.ToString());

                        // A missing type attribute means Folder. Text that does not parse logs an
                        // error and keeps the current type.
                        if (substituteTypeAttribute != null)
                        {
                            if (Enum.TryParse(substituteTypeAttribute.Value, out FatSubstituteType substituteType))
                            {
                                _substitueType = substituteType;
                            }
                            else
                            {
                                AddError(XTagFatTypes.NtSubstitute.ToString(), substituteTypeAttribute.GetLineNumberAdapter(), ErrorType.LoadingXmlAttributeError, false);
                            }
                        }
                        else
                        {
                            _substitueType = FatSubstituteType.Folder;
                        }

                        break;
                    default:
                        // This error carries the attribute name instead of a line number.
                        AddError(XTagFatTypes.NtSubstitute.ToString(), nameof(XTagNames.Version), ErrorType.LoadingXmlAttributeError, false);
                        break;
                }
            }
            else
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// The name of the connection the substitute stands for, searched by name.
        /// </summary>
        internal string ConnectionName { get; set; }

        /// <summary>
        /// Whether the substitute's XML misses a change; Set hands it to the base's modified flag.
        /// </summary>
        private bool IsOutOfSync { get; set; }

        private void SetOutOfSyncToBaseClass()
        {
            // The flag is assigned outright, so a Set call that lands in a default case leaves
            // IsModified false even if it was true before.
            IsModified = IsOutOfSync;
        }

        /// <summary>
        /// The connection the substitute belongs to, from the table's storage schema.
        /// </summary>
        private static int QueryConnectionId(IFatStorageSchema schema)
        {
            // The connection id comes from the schema through GetVersion with the ConnectionId
            // parameter code.
            return schema.GetVersion(FatParamCode.ConnectionId);
        }

        private void ConnectionId(int connectionId)
        {
            _connectionId = connectionId;
        }

        internal bool HasFat
        {
            // True after the typed or XML constructor, or after a successful AttachToTable.
            get { return FAT != null; }
        }

        /// <summary>
        /// Works only once: a second call returns false and keeps the current table and connection
        /// id.
        /// </summary>
        internal bool AttachToTable(KnittingElementAllocationTable table)
        {
            if (FAT != null)
            {
                return false;
            }

            FAT = table;

            ConnectionId(QueryConnectionId(table.FatStorageSchema));

            return true;
        }

        internal override void Set([CallerMemberName] string propertyName = "")
        {
            // Objects built in memory have no node yet, so nothing is patched. Save then produces
            // all attributes from the fields instead.
            if (XmlNode == null)
            {
                return;
            }

            var currentVersion = FAT.FatStorageSchema.GetVersion(SemanticKeys.KnittingElement);
            // The base class handles its own properties against the minimum version first.
            // IsOutOfSync is set in advance and only cleared when no substitute attribute matches.
            base.Set(FAT.FatStorageSchema.GetVersion(SemanticKeys.MinKnittingElement), propertyName);
            IsOutOfSync = true;

            if (currentVersion == (int)FatFileVersions.Version_8_0_0)
            {
                switch (propertyName)
                {
                    case nameof(ReferenceId):
                        XmlNode.SetAttributeValue(XTagNames.ReferenceId.ToString(), _referenceId.ToString());
                        // Passing null to SetAttributeValue removes the attribute, so only the
                        // plain spelling remains and the readers' Invariant fallback cannot pick
                        // up a stale value.
                        XmlNode.SetAttributeValue(XTagNames.InvariantReferenceId.ToString(), null);
                        break;
                    case nameof(Width):
                        XmlNode.SetAttributeValue(XTagNames.Width.ToString(), _width);
                        XmlNode.SetAttributeValue(XTagNames.InvariantWidth.ToString(), null);
                        break;
                    case nameof(TechnicRowHeight):
                        XmlNode.SetAttributeValue(XTagNames.TechnicRowHeight.ToString(), _technicRowHeight);
                        XmlNode.SetAttributeValue(XTagNames.InvariantTechnicRowHeight.ToString(), null);
                        break;
                    case nameof(FatSubstituteType):
                        XmlNode.SetAttributeValue(XTagNames.SubstituteType.ToString(), _substitueType);
                        XmlNode.SetAttributeValue(XTagNames.InvariantSubstituteType.ToString(), null);
                        break;
                    default:
                        // Any other property name, such as ParentId or a base property, leaves the
                        // flag false.
                        IsOutOfSync = false;
                        break;
                }
            }
            else
            {
                // For schema versions other than 8.0.0, no substitute attribute is patched and the
                // flag is cleared.
                IsOutOfSync = false;
            }

            SetOutOfSyncToBaseClass();
        }

        internal override IFatElementBase CreateCopy()
        {
            // A new Guid makes the copy a separate entry, unlike LanvemexClone.
            return CreateCopy(Guid.NewGuid());
        }

        /// <summary>
        /// Same parsing rules as LoadExternalItem, but without Thumbnail and ParentId. Thumbnails
        /// of table entries come from the database on demand. It returns false only when Version is
        /// missing.
        /// </summary>
        internal override bool Load(XElement element)
        {
            var versionValue = element.GetIntAttribute(XTagNames.Version);
            var invariantModeValue = element.GetIntAttribute(XTagNames.InvariantMode) ?? IoConstants.TC_ELEMENT;

            if (versionValue.HasValue)
            {
                switch (versionValue.Value)
                {
                    case (int)FatFileVersions.Version_8_0_0:
                        Read(invariantModeValue, element);

                        var referenceIdAttribute = element.Attribute(XTagNames.ReferenceId.ToString()) ?? element.Attribute(XTagNames.InvariantReferenceId.ToString());
                        var invariantReferenceIdValue = referenceIdAttribute?.Value;

                        if (invariantReferenceIdValue != null)
                        {
                            if (Guid.TryParse(invariantReferenceIdValue, out _referenceId) == false)
                            {
                                AddError(XTagFatTypes.NtSubstitute.ToString(),
                                    referenceIdAttribute.GetLineNumberAdapter(),
                                    ErrorType.LoadingXmlAttributeError,
                                    false);
                            }
                        }

                        var widthAttribute = element.Attribute(XTagNames.Width.ToString()) ?? element.Attribute(XTagNames.InvariantWidth.ToString());
                        var invariantWidthValue = widthAttribute?.Value;

                        if (invariantWidthValue != null)
                        {
                            if (int.TryParse(invariantWidthValue, out var value))
                            {
                                _width = value;
                            }
                            else
                            {
                                AddError(XTagFatTypes.NtSubstitute.ToString(),
                                    widthAttribute.GetLineNumberAdapter(),
                                    ErrorType.LoadingXmlAttributeError,
                                    false);
                            }
                        }

                        var technicRowHeightAttribute = element.Attribute(XTagNames.TechnicRowHeight.ToString()) ?? element.Attribute(XTagNames.InvariantTechnicRowHeight.ToString());
                        var invariantTechnicRowHeightValue = technicRowHeightAttribute?.Value;

                        if (invariantTechnicRowHeightValue != null)
                        {
                            if (int.TryParse(invariantTechnicRowHeightValue, out var valueTechnicRowHeight))
                            {
                                _technicRowHeight = valueTechnicRowHeight;
                            }
                            else
                            {
                                AddError(XTagFatTypes.NtSubstitute.ToString(),
                                    technicRowHeightAttribute.GetLineNumberAdapter(),
                                    ErrorType.LoadingXmlAttributeError,
                                    false);
                            }
                        }

                        var substituteTypeAttribute = element.Attribute(XTagNames.SubstituteType.ToString()) ??
                                       element.Attribute(XTagNames.InvariantSubstituteType.ToString());

                        if (substituteTypeAttribute != null)
                        {
                            if (Enum.TryParse(substituteTypeAttribute.Value, out FatSubstituteType substituteType))
                            {
                                _substitueType = substituteType;
                            }
                            else
                            {
                                AddError(XTagFatTypes.NtSubstitute.ToString(), substituteTypeAttribute.GetLineNumberAdapter(), ErrorType.LoadingXmlAttributeError, false);
                            }
                        }
                        else
                        {
                            _substitueType = FatSubstituteType.Folder;
                        }

                        break;
                    default:
                        AddError(XTagFatTypes.NtSubstitute.ToString(), nameof(XTagNames.Version), ErrorType.LoadingXmlAttributeError, false);
                        break;
                }
            }
            else
            {
                return false;
            }

            return true;
        }

        internal override bool Matches(SearchDataTypes expressionSearchType, List<Regex> expressions)
        {
            // Only the Name flag has a case, and it tests ConnectionName, with null treated as
            // empty. The first regex that matches for any set flag returns true, and an empty
            // expression list returns false.
            var retVal = false;
            foreach (var comparisonRegex in expressions)
            {
                foreach (SearchDataTypes searchDataType in Enum.GetValues(typeof(SearchDataTypes)))
                {
                    if (expressionSearchType.HasFlag(searchDataType))
                    {
                        switch (searchDataType)
                        {
                            case SearchDataTypes.Name: retVal = comparisonRegex.IsMatch(ConnectionName ?? string.Empty); break;
                        }

                        if (retVal)
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        internal void StoreThumbnail()
        {
            // Without bytes in memory there is nothing to store.
            if (_thumbnailStream != null)
            {
                // Shares FAT.LockObject with LoadThumbnail, so the existence check and the insert
                // do not interleave with reads on the same table.
                lock (FAT.LockObject)
                {
                    Dictionary<string, List<object>> resultSet;
                    using (var command = FAT.DbConnection.CreateCommand())
                    {
                        command.CommandText = $"Select {FileResources.FatFile_Substitutes_Thumbnail} From {FileResources.FatTable_Substitutes} Where {FileResources.Id} = '{Id}'";
                        using (var reader = command.ExecuteReader())
                        {
                            resultSet = reader.CreateVariableDictionary();
                        }
                    }

                    // An empty thumbnail column means no row exists for this Id yet. A row that
                    // already exists is left as it is.
                    if (resultSet[FileResources.FatFile_Substitutes_Thumbnail].Count <= 0)
                    {
                        var transaction = FAT.DbConnection.BeginTransaction();
                        try
                        {
                            using (var cmd = FAT.DbConnection.CreateCommand())
                            {
                                var sqlString = $"Insert Into {FileResources.FatTable_Substitutes} ({FileResources.Id}, {FileResources.FatFile_Substitutes_Thumbnail}) Values (";
                                sqlString += $"'{Id}',";
                                // FileUtils.L turns the thumbnail bytes into the value part of the
                                // insert statement.
                                sqlString += FileUtils.L(_thumbnailStream, true, string.Empty);

                                sqlString += ")";

                                cmd.CommandText = sqlString;
                                cmd.ExecuteNonQuery();
                            }

                            transaction.Commit();
                        }
                        catch (System.Data.Common.DbException)
                        {
                            // A database error undoes the insert and is not rethrown, so the
                            // thumbnail then stays only in memory.
                            transaction.Rollback();
                        }
                        finally
                        {
                            transaction.Dispose();
                        }
                    }
                }

            }
        }

        #region Private Members
        /// <summary>
        /// Copies the element with a specific Id
        /// </summary>
        private IFatElementBase CreateCopy(Guid newId)
        {
            // The table creates and registers the new substitute with the same type, and the copy
            // is marked as modified.
            var retVal = FAT.CreateSubstitute(newId, _substitueType);
            FAT.AddModifiedItem(retVal.Id);

            switch (_substitueType)
            {
                // Only the XML-backed fields and the connection name are copied. Unlike CopyTo, no
                // thumbnail is carried over.
                case FatSubstituteType.KnittingElement:
                    retVal.ReferenceId = ReferenceId;
                    retVal.Width = Width;
                    retVal.TechnicRowHeight = TechnicRowHeight;
                    retVal.ConnectionName = ConnectionName;
                    break;
                case FatSubstituteType.Folder:
                    retVal.ReferenceId = ReferenceId;
                    retVal.ConnectionName = ConnectionName;
                    break;
            }

            return retVal;
        }

        private bool LoadThumbnail()
        {
            // Entries without a parent id never query the database and return false.
            if (ParentId.Equals(Guid.Empty) == false)
            {
                lock (FAT.LockObject)
                {
                    Dictionary<string, List<object>> resultSet;
                    using (var command = FAT.DbConnection.CreateCommand())
                    {
                        command.CommandText = $"Select {FileResources.FatFile_Substitutes_Thumbnail} From {FileResources.FatTable_Substitutes} Where {FileResources.Id} = '{Id}' ";
                        using (var reader = command.ExecuteReader())
                        {
                            resultSet = reader.CreateVariableDictionary();
                        }
                    }

                    // Only the first returned value is used, cast to a byte array. The field is
                    // written directly, so the cached image is built later by Thumbnail.
                    if (resultSet[FileResources.FatFile_Substitutes_Thumbnail].Any())
                    {
                        _thumbnailStream = (byte[])resultSet[FileResources.FatFile_Substitutes_Thumbnail][0];
                        return true;
                    }
                }
            }

            return false;
        }
        #endregion Private Members
    }
}
