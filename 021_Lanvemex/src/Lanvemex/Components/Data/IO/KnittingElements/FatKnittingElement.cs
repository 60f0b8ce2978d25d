/*
 * Keeps one knitting element's catalogue entry in two places: an XML tag and a database row. The
 * XML tag holds the element's type, subtype, fabric type, sizes, description, regions and extra
 * parameters. The database row holds its PNG thumbnail and its gzip-compressed data. Load fills
 * the fields from a tag, reading short attribute names first and long legacy names as a fallback,
 * and Save builds a fresh tag when none is cached. Each private property setter calls Set, which
 * edits the cached XmlNode in place and removes the legacy form of the attribute. Assigning
 * KnittingElementData runs SaveKED, which copies the data's values into these properties and
 * writes the row on a background task, and the getter reads that row back; every database access
 * locks FAT.DbConnectionDalranixDb.
 */
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.KnittingElement;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Technic;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Xml.Linq;
using Lanvemex.Components.Data.PatternData.Tables;
using static Lanvemex.Components.Data.PatternData.FileReport;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.Data.IO.KnittingElements
{
    internal sealed partial class FatKnittingElement : FatElementBase, IFatKnittingElement
    {
        /// <summary>
        /// Raw PNG bytes of the thumbnail. LoadThumbnail fills them from the database row and
        /// SaveKED fills them from the saved data; Thumbnail decodes them lazily.
        /// </summary>
        private byte[] thumbnailAsBytes;
        /// <summary>
        /// Decoded thumbnail cache. Once it is set, LoadThumbnail no longer overwrites
        /// thumbnailAsBytes.
        /// </summary>
        private ImageSource thumbnail;
        private KnittingElementTypes type;
        private KnittingElementSubTypes subType;
        private FabricType? fabricType;
        private int? width;
        private int? visualRowHeight;
        private int? technicRowHeight;
        /// <summary>
        /// Stays null when the tag has no regions child; Load resets it to null before reading.
        /// </summary>
        private List<KnittingElementRegionInfo> regions;
        /// <summary>
        /// Holds a single element. Load keeps only the first child of the extra-params tag, and
        /// Save and Set add a copy of this element inside a wrapper.
        /// </summary>
        private XElement extraParams;
        /// <summary>
        /// Starts empty instead of null. Save and Set write no description attribute while it is
        /// empty.
        /// </summary>
        private string description = string.Empty;

        #region Public Properties
        /// <summary>
        /// On first access the bytes are fetched from the database, then the first PNG frame is
        /// decoded once and cached. With BitmapCacheOption.OnLoad the decoder reads the whole
        /// stream when it is created, so the memory stream is not needed afterwards.
        /// </summary>
        public override ImageSource Thumbnail
        {
            get
            {
                // If no row matches the id, LoadThumbnail leaves the bytes null, both checks fall
                // through and the getter returns null. The next access queries the database again.
                if (thumbnailAsBytes == null)
                {
                    LoadThumbnail();
                }

                if (thumbnailAsBytes != null && thumbnail == null)
                {
                    PngBitmapDecoder decoder = new PngBitmapDecoder(new MemoryStream(thumbnailAsBytes), BitmapCreateOptions.PreservePixelFormat, BitmapCacheOption.OnLoad);
                    thumbnail = decoder.Frames[0];
                }

                return thumbnail;
            }
        }

        /// <summary>
        /// Width, VisualRowHeight and TechnicRowHeight call Set without comparing values, so
        /// assigning the same value still rewrites the XML attribute. The enum-typed properties
        /// below compare first.
        /// </summary>
        public int? Width
        {
            get => width;
            private set
            {
                width = value;
                Set(nameof(Width));
            }
        }

        public int? VisualRowHeight
        {
            // For any type other than Background this returns null, even when the field holds a
            // value that Save still writes out.
            get => KnittingElementType == KnittingElementTypes.Background ? visualRowHeight : null;
            private set
            {
                visualRowHeight = value;
                Set(nameof(VisualRowHeight));
            }
        }

        public int? TechnicRowHeight
        {
            get => technicRowHeight;
            private set
            {
                technicRowHeight = value;
                Set(nameof(TechnicRowHeight));
            }
        }

        public KnittingElementTypes KnittingElementType
        {
            get => type;
            private set
            {
                if (type != value)
                {
                    type = value;
                    Set(nameof(KnittingElementType));
                }
            }
        }

        public KnittingElementSubTypes KnittingElementSubType
        {
            get => subType;
            private set
            {
                if (subType != value)
                {
                    subType = value;
                    Set(nameof(KnittingElementSubType));
                }
            }
        }

        public FabricType? FabricType
        {
            get => fabricType;
            private set
            {
                if(fabricType != value)
                {
                    fabricType = value;
                    Set(nameof(FabricType));
                }
            }
        }

        public string Description
        {
            get => description;
            set
            {
                // Read-only elements ignore the assignment. The comparison is ordinal, so changing
                // "rib" to "Rib" counts as a change and is written.
                if (!this.IsReadOnly && !string.Equals(description, value, StringComparison.Ordinal))
                {
                    description = value;
                    Set(nameof(Description));
                }
            }
        }

        public IEnumerable<KnittingElementRegionInfo> Regions
        {
            get => regions;
            private set
            {
                // This compares list references. Because the field keeps its own copy made by
                // ToList, any list other than the one the getter returned counts as a change and
                // rewrites the regions tag.
                if (regions != value)
                {
                    regions = value.ToList();
                    Set(nameof(Regions));
                }
            }
        }

        public XElement XTag
        {
            get => extraParams;
            set
            {
                // This compares references, so editing the held element in place does not reach
                // XmlNode. Only assigning an element to XTag rewrites the extra-params tag.
                if (extraParams != value)
                {
                    extraParams = value;
                    Set(nameof(XTag));
                }
            }
        }

        /// <summary>
        /// The element's id; the database keeps no version of its elements, so the version is 0.
        /// </summary>
        public UnionKeyOrId? ElementId => new UnionKeyOrId(this.Id);

        public IKnittingElementData KnittingElementData
        {
            // Each read queries and decompresses the database row again and returns a new object.
            // Edits to that object are kept only if it is assigned back here.
            get => this.GetKnittingElementData();
            set
            {
                // Read-only elements and null values are ignored. When FAT.IsDalranixImport is
                // false the value first goes through LanvemexClone; during that import the
                // caller's own object gets the LastModified stamp and is saved.
                if (!this.IsReadOnly && value != null)
                {
                    var newValue = !FAT.IsDalranixImport ? value.LanvemexClone() : value;

                    newValue.MetaData.LastModified = DateTime.UtcNow;
                    // If FAT holds a different FatKnittingElement under the same id, that instance
                    // receives the properties and the database write; otherwise this instance
                    // does.
                    if (FAT.GetFatElement(Id) is FatKnittingElement faceKE)
                    {
                        faceKE.SaveKED(newValue);
                    }
                    else
                    {
                        this.SaveKED(newValue);
                    }
                }
            }
        }

        public override DragAndDropFormat ElementType => DragAndDropFormat.KnittingElementDBItem;
        #endregion

        #region Constructor
        /// <summary>
        /// Save returns the cached XmlNode when there is one and otherwise builds a new tag. The
        /// result becomes XmlNode, so later Set calls have a tag to edit.
        /// </summary>
        internal FatKnittingElement(KnittingElementAllocationTable owner, Guid id) : base(owner, id)
        {
            XmlNode = Save(owner.FatStorageSchema);
        }

        /// <summary>
        /// Load writes the fields directly instead of going through the setters, so reading
        /// triggers no Set calls and no cache updates.
        /// </summary>
        internal FatKnittingElement(KnittingElementAllocationTable owner, XElement element) : base(owner)
        {
            bool isValidKE = Load(element);
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Creates a new element through FAT under the same Id and copies only the description,
        /// type, subtype and XTag. Each copying setter calls Set on the new element, and
        /// Description is skipped if the new element is read-only.
        /// </summary>
        public override IFatElementBase LanvemexClone()
        {
            FatKnittingElement newFat = FAT.CreateKnittingElement(Id);
            // clone attributes
            newFat.Description = Description;
            newFat.KnittingElementType = KnittingElementType;
            newFat.KnittingElementSubType = KnittingElementSubType;

            // new XElement(XTag) makes a deep copy, so later edits to either element's extra
            // parameters do not affect the other.
            newFat.XTag = XTag == null ? null : new XElement(XTag);

            return newFat;
        }

        /// <summary>
        /// Returns the cached XmlNode unchanged when it exists. Otherwise the tag gets the schema's
        /// minimum and maximum semantic, and Write adds the base attributes under the maximum
        /// semantic.
        /// </summary>
        public override XElement Save(IFatStorageSchema schema)
        {
            if (XmlNode != null) return XmlNode;

            int minFileSemantic = schema.GetVersion(SemanticKeys.MinKnittingElement);
            int fileSemantic = schema.GetVersion(SemanticKeys.KnittingElement);
            XElement fatTag = new XElement(XTagFatTypes.KnittingElement.ToString());
            fatTag.SetAttributeValue(TAG_MIN_SEMANTIC, minFileSemantic);
            fatTag.SetAttributeValue(TAG_MAX_SEMANTIC, fileSemantic);
            this.Write(fileSemantic, fatTag);

            // The knitting-specific attributes are only written when the minimum semantic equals
            // the subtype semantic. Otherwise only the base attributes from Write are
            // present.
            if (minFileSemantic == SEMANTIC_INTRODUCE_KNITTING_ELEMENT_SUBTYPE)
            {
                fatTag.SetAttributeValue(TAG_KNITTING_ELEMENT_TYPE, type.ToString());
                fatTag.SetAttributeValue(TAG_KNITTING_ELEMENT_SUBTYPE, subType.ToString());
                // SetAttributeValue writes no attribute for a null value, so a null fabric type,
                // width or row height leaves no trace in the tag.
                fatTag.SetAttributeValue(TAG_FABRIC_TYPE, fabricType);
                fatTag.SetAttributeValue(TAG_WIDTH, width);
                fatTag.SetAttributeValue(TAG_VISUAL_ROW_HEIGHT, visualRowHeight);
                fatTag.SetAttributeValue(TAG_TECHNIC_ROW_HEIGHT, technicRowHeight);
                fatTag.SetAttributeValue(TAG_DESCRIPTION, !string.IsNullOrEmpty(description) ? description : null);//to avoid creating empty descriptions

                string headerKnittingElementCode = string.Empty;
                // A null or empty region list produces neither a Regions child nor a document
                // knitting code.
                if (regions != null && regions.Any())
                {
                    XElement regionsTag = new XElement(TAG_REGIONS);
                    fatTag.Add(regionsTag);

                    foreach (KnittingElementRegionInfo regionInfo in regions)
                    {
                        XElement regionTag = new XElement(TAG_REGION);
                        regionTag.SetAttributeValue(TAG_REGION_ID, regionInfo.Id);
                        // Each region becomes one Region child holding its id and its code as a
                        // program number. List order is kept, so the first region is the one whose
                        // code goes into the header.
                        regionTag.SetAttributeValue(TAG_KNITTING_CODE, regionInfo.HeaderKnittingElementCode.ToProgramNumber());
                        regionsTag.Add(regionTag);
                    }

                    KnittingElementRegionInfo baseRegionInfo = regions.First();
                    headerKnittingElementCode = baseRegionInfo.HeaderKnittingElementCode.ToProgramNumber();
                }

                //the KECode of the first region is entered in the header as "DocumentKECode" 
                if (!string.IsNullOrEmpty(headerKnittingElementCode))
                {
                    fatTag.SetAttributeValue(TAG_DOCUMENT_KNITTING_CODE, headerKnittingElementCode);
                }

                if (extraParams != null)
                {
                    XElement extraParamsTag = new XElement(TAG_EXTRA_PARAMS);
                    // Adding a copy leaves extraParams itself without a parent, so Set or a later
                    // Save can add it again.
                    extraParamsTag.Add(new XElement(extraParams));
                    fatTag.Add(extraParamsTag);
                }
            }
            return fatTag;
        }

        /// <summary>
        /// Mirrors one property change into the cached XmlNode. It does nothing while XmlNode is
        /// null, which is the case when Save runs inside the constructor. The base overload runs
        /// first with the maximum semantic, and then the switch writes the short attribute name and
        /// removes the legacy one. The knitting element cache is refreshed from XmlNode at the end.
        /// </summary>
        internal override void Set([CallerMemberName] string propertyName = "")
        {
            if (this.XmlNode is null)
                return;

            int currentFileSemantic = FAT.FatStorageSchema.GetVersion(SemanticKeys.MinKnittingElement);
            Set(FAT.FatStorageSchema.GetVersion(SemanticKeys.KnittingElement), propertyName);
            // Whatever the base Set left in IsModified is cleared here. Only the default branch
            // and the else branch set it again, so a property handled below leaves the element
            // unmodified.
            IsModified = false;
            if (currentFileSemantic == SEMANTIC_INTRODUCE_KNITTING_ELEMENT_SUBTYPE)
            {
                switch (propertyName)
                {
                    case nameof(KnittingElementType):
                        XmlNode.SetAttributeValue(TAG_KNITTING_ELEMENT_TYPE, type.ToString());
                        // Setting the legacy attribute to null removes it, so a tag read with long
                        // names moves to short names one property at a time.
                        XmlNode.SetAttributeValue(TAG_KNITTING_ELEMENT_TYPE_LEGACY, null);
                        break;
                    case nameof(KnittingElementSubType):
                        XmlNode.SetAttributeValue(TAG_KNITTING_ELEMENT_SUBTYPE, subType.ToString());
                        XmlNode.SetAttributeValue(TAG_KNITTING_ELEMENT_SUBTYPE_LEGACY, null);
                        break;
                    case nameof(FabricType):
                        XmlNode.SetAttributeValue(TAG_FABRIC_TYPE, fabricType);
                        XmlNode.SetAttributeValue(TAG_FABRIC_TYPE_LEGACY, null);
                        break;
                    case nameof(Width):
                        XmlNode.SetAttributeValue(TAG_WIDTH, width);
                        XmlNode.SetAttributeValue(TAG_WIDTH_LEGACY, null);
                        break;
                    case nameof(VisualRowHeight):
                        XmlNode.SetAttributeValue(TAG_VISUAL_ROW_HEIGHT, visualRowHeight);
                        XmlNode.SetAttributeValue(TAG_VISUAL_ROW_HEIGHT_LEGACY, null);
                        break;
                    case nameof(TechnicRowHeight):
                        XmlNode.SetAttributeValue(TAG_TECHNIC_ROW_HEIGHT, technicRowHeight);
                        XmlNode.SetAttributeValue(TAG_TECHNIC_ROW_HEIGHT_LEGACY, null);
                        break;
                    case nameof(Description):
                        XmlNode.SetAttributeValue(TAG_DESCRIPTION, !string.IsNullOrEmpty(description) ? description : null); //to avoid creating empty descriptions
                        XmlNode.SetAttributeValue(TAG_DESCRIPTION_LEGACY, null);
                        break;
                    case nameof(Regions):
                        // With a null or empty list the existing Regions child is left as it is;
                        // only the legacy child is removed.
                        if (regions != null && regions.Any())
                        {
                            var regionsTag = XmlNode.Element(TAG_REGIONS);
                            if (regionsTag != null)
                            {
                                // RemoveAll drops both the children and the attributes of the
                                // existing Regions tag before it is filled again.
                                regionsTag.RemoveAll();
                            }
                            else
                            {
                                regionsTag = new XElement(TAG_REGIONS);
                                XmlNode.Add(regionsTag);
                            }

                            foreach (KnittingElementRegionInfo regionInfo in regions)
                            {
                                XElement regionTag = new XElement(TAG_REGION);
                                regionTag.SetAttributeValue(TAG_REGION_ID, regionInfo.Id);
                                regionTag.SetAttributeValue(TAG_KNITTING_CODE, regionInfo.HeaderKnittingElementCode.ToProgramNumber());
                                regionsTag.Add(regionTag);
                            }
                        }

                        var legacyRegionsTag = XmlNode.Element(TAG_REGIONS_LEGACY);
                        legacyRegionsTag?.Remove();
                        break;
                    case nameof(XTag):
                        // The old extra-params child is removed before the new one is added, so
                        // assigning null simply removes it.
                        var extraParamsSettingTag = XmlNode.Element(TAG_EXTRA_PARAMS);
                        extraParamsSettingTag?.Remove();
                        //Add Extra Params
                        if (extraParams != null)
                        {
                            XElement extraParamsTag = new XElement(TAG_EXTRA_PARAMS);
                            extraParamsTag.Add(new XElement(extraParams));
                            XmlNode.Add(extraParamsTag);
                        }

                        var legacyExtraParamsTag = XmlNode.Element(TAG_EXTRA_PARAMS_LEGACY);
                        legacyExtraParamsTag?.Remove();
                        break;
                    default:
                        // A property name without a case here leaves the element marked as
                        // modified, and no attribute is written for it.
                        IsModified = true;
                        break;
                }
            }
            else
            {
                IsModified = true;
            }

            // This runs whenever XmlNode exists, whichever branch was taken above.
            FAT.UpdateKnittingElementCacheByBranch(XmlNode);
        }

        /// <summary>
        /// Loads this element's data from the database, calls ChangeIdentity(false) on it, and uses
        /// the resulting MetaData.Id for a new element registered with FAT as modified. Assigning
        /// the data to the new element runs SaveKED, which fills its properties and writes its
        /// database row.
        /// </summary>
        internal override IFatElementBase CreateCopy()
        {
            IKnittingElementData kec = this.KnittingElementData;
            kec.ChangeIdentity(false);
            FAT.AddModifiedItem(kec.MetaData.Id);

            FatKnittingElement newKnittingElementFat = FAT.CreateKnittingElement(kec.MetaData.Id);
            // XTag is copied separately because SaveKED does not take extra parameters from the
            // data.
            newKnittingElementFat.XTag = XTag == null ? null : new XElement(XTag);

            newKnittingElementFat.KnittingElementData = kec;

            return newKnittingElementFat;
        }

        /// <summary>
        /// Returns true as soon as any pattern matches any field selected by the flags. An empty
        /// pattern list or no matching flags returns false. Example: patterns ["^Rib"] with
        /// Name|Description and the name "Rib 2x2" returns true at the Name case.
        /// </summary>
        internal override bool Matches(SearchDataTypes searchDataTypes, List<System.Text.RegularExpressions.Regex> patterns)
        {
            foreach (var pattern in patterns)
            {
                foreach (SearchDataTypes searchDataType in Enum.GetValues(typeof(SearchDataTypes)))
                {
                    if (searchDataTypes.HasFlag(searchDataType))
                    {
                        bool found = false;
                        switch (searchDataType)
                        {
                            case SearchDataTypes.Name: found = pattern.IsMatch(this.Name ?? string.Empty); break;
                            case SearchDataTypes.KnittingElementTypes: found = pattern.IsMatch(this.KnittingElementType.ToString()); break;
                            case SearchDataTypes.KnittingElementSubTypes: found = pattern.IsMatch(this.KnittingElementSubType.ToString()); break;
                            // A null fabric type never matches, not even a pattern that matches an
                            // empty string. A null name or author is tested as an empty string, so
                            // "^$" matches it.
                            case SearchDataTypes.FabricType: found = this.FabricType != null && pattern.IsMatch(this.FabricType.ToString()); break;
                            case SearchDataTypes.Author: found = pattern.IsMatch(this.Author ?? string.Empty); break;
                            // The date is matched against the default ToString text of LastModify,
                            // so the pattern has to follow the current culture's date format.
                            case SearchDataTypes.DateTime: found = this.LastModify != null && pattern.IsMatch(this.LastModify.ToString()); break;
                            case SearchDataTypes.Description: found = pattern.IsMatch(this.Description ?? string.Empty); break;
                        }

                        if (found)
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Rewinds the stream, creates an IKnittingElementData through DependencyInjectionFactory
        /// and loads it from the XML in the stream. On success it calls InvalidateLastID and
        /// returns the data. A null stream or a failed Load publishes a warning message logged
        /// under POSSIBLE_DB_INCONSICTENCY and returns null.
        /// </summary>
        internal static IKnittingElementData ReadKnittingElementData(Stream stream)
        {
            if (stream != null)
            {
                // GetKnittingElementData hands over the stream right after writing to it, so its
                // position is at the end. Without this seek, XElement.Load would find nothing to
                // read.
                stream.Seek(0, SeekOrigin.Begin);
                IKnittingElementData ked = Lanvemex.DependencyInjectionFactory.GetInstance<IKnittingElementData>();
                if (ked.Load(XElement.Load(new StreamReader(stream))))
                {
                    ked.InvalidateLastID();
                    return ked;
                }
            }

            var message = new MessageBoxMessage()
            {
                Title = Lanvemex.Translation.TranslationManager.Translation["MessageBoxRetrievingElementHeader"].ToString(),
                Text = Lanvemex.Translation.TranslationManager.Translation["MessageBoxRetrievingElementMessage"].ToString(),
                Image = MessageBoxMessageImage.Warning
            };

            Lanvemex.Components.Infrastructure.EventAggregator.Publish(message, true, LogTags.POSSIBLE_DB_INCONSICTENCY);
            return null;
        }

        /// <summary>
        /// Returns false only when the MinSemantic attribute is missing. A missing MaxSemantic
        /// counts as 0 when passed to Read.
        /// </summary>
        internal override bool Load(XElement element)
        {
            int? minSemantic = element.GetIntAttribute(XTagNames.MinSemantic);
            int fileSemantic = element.GetIntAttribute(XTagNames.MaxSemantic) ?? 0;
            if (!minSemantic.HasValue)
            {
                return false;
            }

            // For any other minimum semantic an UnsupportedSemantic error is recorded and true is
            // returned before any field is read.
            if (minSemantic.Value != SEMANTIC_INTRODUCE_KNITTING_ELEMENT_SUBTYPE)
            {
                FileReport.AddError(XTagFatTypes.KnittingElement.ToString(), nameof(XTagNames.MinSemantic), ErrorType.UnsupportedSemantic, false);
                return true;
            }

            Read(fileSemantic, element);

            // A failed parse still overwrites type with the enum's default value, because
            // Enum.TryParse writes its out argument in every case. The same holds for subType
            // below.
            XAttribute attribute = element.Attribute(TAG_KNITTING_ELEMENT_TYPE) ?? element.Attribute(TAG_KNITTING_ELEMENT_TYPE_LEGACY);
            if (attribute != null && !Enum.TryParse(attribute.Value, out type))
            {
                ReportInvalidValue(attribute);
            }

            attribute = element.Attribute(TAG_KNITTING_ELEMENT_SUBTYPE) ?? element.Attribute(TAG_KNITTING_ELEMENT_SUBTYPE_LEGACY);
            if (attribute != null && !Enum.TryParse(attribute.Value, out subType))
            {
                ReportInvalidValue(attribute);
            }

            attribute = element.Attribute(TAG_FABRIC_TYPE) ?? element.Attribute(TAG_FABRIC_TYPE_LEGACY);
            if (attribute != null)
            {
                // Fabric type is parsed into a local variable, so an invalid value is reported and
                // leaves fabricType unchanged.
                if (Enum.TryParse(attribute.Value, out FabricType parsedFabricType))
                    fabricType = parsedFabricType;
                else
                    ReportInvalidValue(attribute);
            }

            attribute = element.Attribute(TAG_WIDTH) ?? element.Attribute(TAG_WIDTH_LEGACY);
            if (attribute != null)
            {
                // For example, "120" sets width to 120, while "12.5" fails int.TryParse, is
                // reported, and leaves width unchanged.
                if (int.TryParse(attribute.Value, out int parsedWidth))
                    width = parsedWidth;
                else
                    ReportInvalidValue(attribute);
            }

            attribute = element.Attribute(TAG_VISUAL_ROW_HEIGHT) ?? element.Attribute(TAG_VISUAL_ROW_HEIGHT_LEGACY);
            if (attribute != null)
            {
                if (int.TryParse(attribute.Value, out int parsedVisualRowHeight))
                    visualRowHeight = parsedVisualRowHeight;
                else
                    ReportInvalidValue(attribute);
            }

            attribute = element.Attribute(TAG_TECHNIC_ROW_HEIGHT) ?? element.Attribute(TAG_TECHNIC_ROW_HEIGHT_LEGACY);
            if (attribute != null)
            {
                if (int.TryParse(attribute.Value, out int parsedTechnicRowHeight))
                    technicRowHeight = parsedTechnicRowHeight;
                else
                    ReportInvalidValue(attribute);
            }

            attribute = element.Attribute(TAG_DESCRIPTION) ?? element.Attribute(TAG_DESCRIPTION_LEGACY);
            if (attribute != null)
            {
                // The description is taken verbatim, and an empty value is stored as empty.
                description = attribute.Value;
            }

            // Regions stays null when no Regions child exists. A Regions child that exists but is
            // empty yields an empty list instead.
            regions = null;
            if (element.HasElements)
            {
                foreach (XElement child in element.Elements())
                {
                    // Child names are matched to the enum without regard to case, so "regions"
                    // counts as Regions. Children with other names are skipped.
                    if (!Enum.TryParse(child.Name.LocalName, true, out KnittingElementTagNames childName))
                        continue;

                    switch (childName)
                    {
                        case KnittingElementTagNames.Regions:
                        case KnittingElementTagNames.RegionsLegacy:
                            // If both a Regions and a RegionsLegacy child exist, the one later in
                            // document order replaces the list built from the earlier one.
                            regions = new List<KnittingElementRegionInfo>();
                            if (!child.HasElements)
                                break;

                            foreach (XElement regionElement in child.Elements())
                            {
                                if (Enum.TryParse(regionElement.Name.LocalName, true, out KnittingElementTagNames regionName)
                                    && (regionName == KnittingElementTagNames.Region || regionName == KnittingElementTagNames.RegionLegacy))
                                {
                                    // A missing or invalid id or code leaves that member at its
                                    // default value, and the region is still added to the list.
                                    KnittingElementRegionInfo regionInfo = default(KnittingElementRegionInfo);

                                    // For region attributes the legacy name is checked first, the
                                    // reverse of the element attributes above.
                                    XAttribute idAttribute = regionElement.Attribute(TAG_REGION_ID_LEGACY) ?? regionElement.Attribute(TAG_REGION_ID);
                                    if (idAttribute != null)
                                    {
                                        if (Guid.TryParse(idAttribute.Value, out Guid regionId))
                                            regionInfo.Id = regionId;
                                        else
                                            ReportInvalidValue(idAttribute);
                                    }

                                    XAttribute codeAttribute = regionElement.Attribute(TAG_KNITTING_CODE_LEGACY) ?? regionElement.Attribute(TAG_KNITTING_CODE);
                                    if (codeAttribute != null)
                                    {
                                        try
                                        {
                                            // Any exception from FromProgramNumber is caught and
                                            // reported, and the code stays at its default value.
                                            regionInfo.HeaderKnittingElementCode = KnittingElementCode.FromProgramNumber(codeAttribute.Value);
                                        }
                                        catch
                                        {
                                            ReportInvalidValue(codeAttribute);
                                        }
                                    }

                                    regions.Add(regionInfo);
                                }
                            }
                            break;
                        case KnittingElementTagNames.ExtraParams:
                        case KnittingElementTagNames.ExtraParamsLegacy:
                            if (child.HasElements)
                            {
                                // Only the first element inside the extra-params child is kept.
                                // Copying it detaches it from the tree being loaded.
                                XElement firstParam = child.Elements().FirstOrDefault();
                                if (firstParam != null)
                                {
                                    extraParams = new XElement(firstParam);
                                }
                            }
                            break;
                    }
                }
            }

            return true;
        }
        #endregion

        #region Private Members
        /// <summary>
        /// Records an InvalidValue error under the knitting element tag and the attribute's local
        /// name; reading continues afterwards.
        /// </summary>
        private static void ReportInvalidValue(XAttribute attribute)
        {
            FileReport.AddError(XTagFatTypes.KnittingElement.ToString(), attribute.Name.LocalName, ErrorType.InvalidValue, false);
        }

        private static void AddIdParameter(DbCommand command, Guid id)
        {
            DbParameter parameter = command.CreateParameter();
            parameter.ParameterName = "@id";
            parameter.Value = id;
            command.Parameters.Add(parameter);
        }

        /// <summary>
        /// Runs IKECheck on data that is not empty, then copies regions, description, types, sizes,
        /// name, dates, author and thumbnail into this element through the setters, each of which
        /// calls Set. Finally it serializes the data and queues the database write.
        /// </summary>
        private void SaveKED(IKnittingElementData knittingElementDataToSave)
        {
            //avoid saving empty KE
            if (!knittingElementDataToSave.MetaData.IsEmpty)
            {
                var check = Lanvemex.DependencyInjectionFactory.GetInstance<IKECheck>();
                check.KnittingElement = knittingElementDataToSave;
                bool changed = check.Check(false);
            }

            IStorageSchema dataSchema = Lanvemex.DependencyInjectionFactory.GetInstance<IStorageSchema>();

            List<KnittingElementRegionInfo> regions = new List<KnittingElementRegionInfo>();
            foreach (var regionData in knittingElementDataToSave.Format.Regions)
            {
                regions.Add(new KnittingElementRegionInfo(regionData.KnittingElementCode, regionData.Id));
            }
            this.Regions = regions;

            // Fixed-size elements always get an empty description here, whatever their metadata
            // holds.
            this.Description = knittingElementDataToSave.MetaData.IsFixedSize ? string.Empty : knittingElementDataToSave.MetaData.Description;
            this.KnittingElementType = knittingElementDataToSave.KnittingElementType;
            this.KnittingElementSubType = knittingElementDataToSave.KnittingElementSubType;
            this.FabricType = knittingElementDataToSave.MetaData.FabricType;
            // Width is stored only for Background elements. For every other type it becomes null,
            // and Set then removes the attribute.
            this.Width = knittingElementDataToSave.KnittingElementType == KnittingElementTypes.Background ? knittingElementDataToSave.Format.Width : null;
            this.VisualRowHeight = knittingElementDataToSave.Format.VisualRowHeight;
            this.TechnicRowHeight = knittingElementDataToSave.Format.TechnicRowHeight;
            this.Name = knittingElementDataToSave.MetaData.Name;
            // These are fallback values for when the history holds no matching entry; the two
            // loops below override them.
            this.Created = DateTime.Now;
            this.LastModify = DateTime.Now;
            this.Author = string.Empty;

            // The first Changed entry in list order supplies LastModify and Author. For [Created
            // t1, Changed t2, Changed t3] the result is t2.
            foreach (IKnittingElementModificationHistoryItem item in knittingElementDataToSave.MetaData.ModificationHistory)
            {
                if (item.Modification == HistoryClassification.Changed)
                {
                    this.LastModify = item.Timestamp;
                    this.Author = item.Processor;
                    break;
                }
            }

            // Walking the history in reverse means the last Created or Imported entry in list
            // order sets Created. For [Imported t0, Changed t2] that is t0.
            foreach (IKnittingElementModificationHistoryItem item in Enumerable.Reverse(knittingElementDataToSave.MetaData.ModificationHistory))
            {
                if (item.Modification == HistoryClassification.Created || item.Modification == HistoryClassification.Imported)
                {
                    this.Created = item.Timestamp;
                    break;
                }
            }

            // These same bytes are inlined into the INSERT below.
            this.thumbnailAsBytes = knittingElementDataToSave.MetaData.Thumbnail;

            knittingElementDataToSave.InvalidateLastID();

            // Serialization happens on the calling thread before the task starts, so the task
            // writes exactly the data as it stands at this point.
            byte[] buffer = KnittingElementUtils.StreamToBytes(knittingElementDataToSave, dataSchema);

            // The database write runs on a background task, so the caller returns before the row
            // exists. The lock is on the same DbConnectionDalranixDb object that LoadThumbnail locks,
            // so a thumbnail read and this write never overlap.
            Task.Factory.StartNew(() =>
            {
                lock (this.FAT.DbConnectionDalranixDb)
                {
                    DbConnection connection = this.FAT.DbConnection;
                    Dictionary<string, List<object>> rows;
                    using (DbCommand command = connection.CreateCommand())
                    {
                        command.CommandText = "SELECT ID FROM KnittingElements WHERE ID = @id";
                        AddIdParameter(command, this.Id);
                        using (DbDataReader reader = command.ExecuteReader())
                        {
                            rows = reader.CreateVariableDictionary();
                        }
                    }

                    // CreateVariableDictionary returns lists keyed by column name. An empty "ID" list means no
                    // row matched the ID.
                    bool isMissing = rows["ID"].Count == 0;

                    byte[] compressed;
                    using (MemoryStream compressStream = new MemoryStream())
                    {
                        // leaveOpen is true so compressStream can still be read after the gzip
                        // stream is disposed. Disposing the gzip stream flushes its last block
                        // before ToArray runs.
                        using (GZipStream gzipStream = new GZipStream(compressStream, CompressionMode.Compress, true))
                        {
                            gzipStream.Write(buffer, 0, buffer.Length);
                        }
                        compressed = compressStream.ToArray();
                    }

                    // An existing row is deleted first and then inserted again, so after the write
                    // exactly the new data is stored for the id.
                    if (!isMissing)
                    {
                        using (DbCommand delete = connection.CreateCommand())
                        {
                            delete.CommandText = "DELETE FROM KnittingElements WHERE ID = @id";
                            AddIdParameter(delete, knittingElementDataToSave.MetaData.Id);
                            delete.ExecuteNonQuery();
                        }
                    }

                    using (DbCommand insert = connection.CreateCommand())
                    {
                        string commandText = "INSERT INTO KnittingElements (ID, Thumbnail, KEData) VALUES (@id, ";
                        // The bytes go into the SQL as hexadecimal literals: BitConverter turns
                        // {0x0A, 0xFF} into "0A-FF", and removing the dashes gives 0x0AFF. Only
                        // the id is passed as a parameter.
                        commandText = string.Concat(commandText, "0x", BitConverter.ToString(this.thumbnailAsBytes).Replace("-", string.Empty), ", ");
                        commandText = string.Concat(commandText, "0x", BitConverter.ToString(compressed).Replace("-", string.Empty), ")");
                        insert.CommandText = commandText;
                        AddIdParameter(insert, knittingElementDataToSave.MetaData.Id);
                        insert.ExecuteNonQuery();
                    }
                }
            });
        }

        /// <summary>
        /// Read-only elements read through DbConnectionDalranixDb and all others through
        /// DbConnection, under the same lock in both cases. The KEData column is decompressed and
        /// parsed, and then the name, description, parent and thumbnail are taken from this element
        /// rather than from the stored data.
        /// </summary>
        private IKnittingElementData GetKnittingElementData()
        {
            DbConnection connection = this.IsReadOnly ? FAT.DbConnectionDalranixDb : FAT.DbConnection;
            IKnittingElementData kec = null;

            lock (FAT.DbConnectionDalranixDb)
            using (DbCommand command = connection.CreateCommand())
            {
                command.CommandText = "SELECT KEData FROM KnittingElements WHERE ID = @id";
                AddIdParameter(command, this.Id);
                using (var reader = command.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        byte[] bytes = (byte[])reader[0];
                        if (bytes != null)
                        {
                            using (MemoryStream dataRaw = new MemoryStream())
                            {
                                using (MemoryStream data = new MemoryStream(bytes))
                                using (GZipStream gzip = new GZipStream(data, CompressionMode.Decompress, false))
                                {
                                    // The data is decompressed in chunks of up to 4096 bytes until
                                    // Read returns 0. For example, 10000 bytes could arrive as
                                    // 4096, 4096, 1808 and then 0.
                                    byte[] buffer = new byte[4096];
                                    int numRead;
                                    do
                                    {
                                        numRead = gzip.Read(buffer, 0, buffer.Length);
                                        dataRaw.Write(buffer, 0, numRead);
                                    } while (numRead > 0);
                                }

                                // dataRaw is left positioned at its end here;
                                // ReadKnittingElementData rewinds it before reading.
                                kec = ReadKnittingElementData(dataRaw);
                            }
                        }
                    }
                }
            }

            if (kec != null)
            {
                bool activeTransaction = ModuleData.IsTransactionActive;
                // The transaction flag is forced to true while the metadata is overwritten and
                // then restored to its previous value. IsModified is cleared so the returned data
                // starts out unmodified.
                ModuleData.IsTransactionActive = true;
                kec.MetaData.Description = this.Description;
                kec.MetaData.Parent = this.ParentId;
                if (thumbnailAsBytes == null)
                {
                    LoadThumbnail();
                }
                kec.MetaData.Thumbnail = thumbnailAsBytes;
                kec.MetaData.Name = this.Name;
                kec.InvalidateLastID();
                kec.MetaData.IsModified = false;
                ModuleData.IsTransactionActive = activeTransaction;
            }
            return kec;
        }

        private void LoadThumbnail()
        {
            lock (FAT.DbConnectionDalranixDb)
            {
                // The connection is chosen as in GetKnittingElementData, and the lock is on the
                // same object that SaveKED's background write takes.
                DbConnection connection = !this.IsReadOnly ? FAT.DbConnection : FAT.DbConnectionDalranixDb;
                Dictionary<string, List<object>> rows;
                using (DbCommand command = connection.CreateCommand())
                {
                    command.CommandText = "SELECT ID, Thumbnail FROM KnittingElements WHERE ID = @id";
                    AddIdParameter(command, this.Id);
                    using (DbDataReader reader = command.ExecuteReader())
                    {
                        rows = reader.CreateVariableDictionary();
                    }
                }

                // The bytes are taken only when a row matched and no decoded thumbnail is cached
                // yet. If no row matched, thumbnailAsBytes stays null.
                if (rows["ID"].Count > 0 && thumbnail == null)
                {
                    thumbnailAsBytes = (byte[])rows["Thumbnail"][0];
                }
            }
        }

        /// <summary>
        /// ToString of these members gives the MinSemantic and MaxSemantic attribute names used by
        /// Save and Load.
        /// </summary>
        private enum XTagNames
        {
            MinSemantic = 0,
            MaxSemantic,
        }

        /// <summary>
        /// The child elements of a knitting element's tag, and their older forms.
        /// </summary>
        private enum KnittingElementTagNames { Regions, RegionsLegacy, Region, RegionLegacy, ExtraParams, ExtraParamsLegacy }

        // The semantic that brought the knitting element subtypes: the storage schema's least semantic.
        private const int SEMANTIC_INTRODUCE_KNITTING_ELEMENT_SUBTYPE = 1;

        // The names the knitting element's tag is written under (KnittingElementXNames: the short names, the
        // long ones read as the older form; its semantics as XTagNames; its children as KnittingElementTagNames).
        private static readonly XName TAG_MIN_SEMANTIC = XTagNames.MinSemantic.ToString();
        private static readonly XName TAG_MAX_SEMANTIC = XTagNames.MaxSemantic.ToString();
        private static readonly XName TAG_KNITTING_ELEMENT_TYPE = KnittingElementXNames.Kt;
        private static readonly XName TAG_KNITTING_ELEMENT_TYPE_LEGACY = KnittingElementXNames.KnittingElementType;
        private static readonly XName TAG_KNITTING_ELEMENT_SUBTYPE = KnittingElementXNames.Kst;
        private static readonly XName TAG_KNITTING_ELEMENT_SUBTYPE_LEGACY = KnittingElementXNames.KnittingElementSubType;
        private static readonly XName TAG_FABRIC_TYPE = KnittingElementXNames.Ft;
        private static readonly XName TAG_FABRIC_TYPE_LEGACY = KnittingElementXNames.FabricType;
        private static readonly XName TAG_WIDTH = KnittingElementXNames.W;
        private static readonly XName TAG_WIDTH_LEGACY = KnittingElementXNames.Width;
        private static readonly XName TAG_VISUAL_ROW_HEIGHT = KnittingElementXNames.Vh;
        private static readonly XName TAG_VISUAL_ROW_HEIGHT_LEGACY = KnittingElementXNames.VisualRowHeight;
        private static readonly XName TAG_TECHNIC_ROW_HEIGHT = KnittingElementXNames.Th;
        private static readonly XName TAG_TECHNIC_ROW_HEIGHT_LEGACY = KnittingElementXNames.TechnicRowHeight;
        private static readonly XName TAG_DESCRIPTION = KnittingElementXNames.D;
        private static readonly XName TAG_DESCRIPTION_LEGACY = KnittingElementXNames.Description;
        private static readonly XName TAG_REGION_ID = KnittingElementXNames.Rgi;
        private static readonly XName TAG_REGION_ID_LEGACY = KnittingElementXNames.RegionId;
        private static readonly XName TAG_KNITTING_CODE = KnittingElementXNames.C;
        private static readonly XName TAG_KNITTING_CODE_LEGACY = "KnittingCode";
        private static readonly XName TAG_DOCUMENT_KNITTING_CODE = KnittingElementXNames.Dc;
        /// <summary>
        /// Enum ToString gives the child tag names, for example "Regions" and "RegionsLegacy", and
        /// Load maps these back with a case-insensitive Enum.TryParse.
        /// </summary>
        private static readonly XName TAG_REGIONS = KnittingElementTagNames.Regions.ToString();
        private static readonly XName TAG_REGIONS_LEGACY = KnittingElementTagNames.RegionsLegacy.ToString();
        private static readonly XName TAG_REGION = KnittingElementTagNames.Region.ToString();
        private static readonly XName TAG_EXTRA_PARAMS = KnittingElementTagNames.ExtraParams.ToString();
        private static readonly XName TAG_EXTRA_PARAMS_LEGACY = KnittingElementTagNames.ExtraParamsLegacy.ToString();
        #endregion


    }
}
