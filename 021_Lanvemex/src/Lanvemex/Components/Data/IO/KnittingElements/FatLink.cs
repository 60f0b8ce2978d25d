using System;
using System.Windows.Media;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using System.Runtime.CompilerServices;
using System.Linq;
using Lanvemex.Components.Data.PatternData;
using static Lanvemex.Components.Data.PatternData.FileReport;

namespace Lanvemex.Components.Data.IO.KnittingElements
{
    /// <summary>
    /// Represents a fat link on the pattern.
    /// </summary>
    internal sealed class FatLink : FatElementBase, IFatLink
    {
        private enum XTagNames
        {
            Link,
        }

        #region Members and Properties.

        // The attributes a link is written under: the row index (the tag context its base attributes are
        // written in, FatUtils.GetFatTagRowIndex) and its source id (the long name is read as the older form).
        private const string NameString = "RowIndex";
        private const string sourceIdString = "Si";
        private const string sourceIdStringOLD = "SourceId";

        /// <summary>
        /// The link types: a link to a shared element, the one links are written as (the storage schema's
        /// FatType column).
        /// </summary>
        private static class Results
        {
            public const int X2 = 1;
        }

        /// <summary>
        /// The storage schema the link was made under.
        /// </summary>
        private IFatStorageSchema StorageProperties { get; set; }

        /// <summary>
        /// Whether the link's name is being edited, in which it shows its source id. Nothing sets it.
        /// </summary>
        internal bool IsEditMode { get; set; }

        /// <summary>
        /// Hidden internally, e.g. by a colouring transition; a change by the user clears it.
        /// </summary>
        internal bool Hidden { get; set; }

        /// <summary>
        /// Drops the source's thumbnail, so the next read takes it again.
        /// </summary>
        private void OnThumbnailGenerationChanged()
        {
            this.sourceThumbnail = null;
            this.NotifyPropertyChanged(nameof(this.Thumbnail));
        }

        Guid sourceId;
        FatElementBase sourceFatElement;
        private ImageSource sourceThumbnail;

        /// <summary>
        /// Id of the source element.
        /// </summary>
        public Guid SourceId
        {
            get { return sourceId; }
            set
            {
                if (sourceId != value)
                {                    
                    sourceId = value;
                    Set(A.HUJ.J(184522));
                }
            }
        }

        /// <summary>
        /// The fat element which is parent to this link.
        /// </summary>
        public IFatElementBase SourceFatElement
        {
            get
            {
                // The resolved element is cached, so changing SourceId after the first read does
                // not change what this returns.
                if (sourceFatElement == null)
                {
                    // Get the ID of the source element and get the appropriate element from the allocation table.
                    this.sourceFatElement = this.FAT.GetFatElement(this.sourceId) as FatElementBase;

                    // Make sure to get the actual element inside a link if this link is linked to another link.
                    IFatLink fatLink = this.sourceFatElement as FatLink;
                    // A link pointing at a link is resolved one level at a time through the inner
                    // link's own getter, so a chain collapses to its end element; a link that
                    // reaches itself through the chain would recurse without end.
                    if (fatLink != null) {
                        this.sourceFatElement = (FatElementBase)fatLink.SourceFatElement;
                    }
                }

                return this.sourceFatElement;
            }
        }

        /// <summary>
        /// Gets the thumbnail of the elements which is the link points to.
        /// </summary>
        public override ImageSource Thumbnail
        {
            get
            {
                // The thumbnail is cached on first read; a null source leaves it null so the
                // lookup runs again next time.
                if (this.sourceThumbnail == null)
                {
                    // Set the link element thumbanal to be equal to the source element thumbnail.
                    FatElementBase sourceElement = this.SourceFatElement as FatElementBase;
                    if (sourceElement != null)
                    {
                        this.sourceThumbnail = sourceElement.Thumbnail;
                    }
                }
                return this.sourceThumbnail;
            }
        }

        /// <summary>
        /// The name of the link.
        /// </summary>
        public override string Name
        {
            get
            {
                if (IsEditMode) {
                    // In edit mode a link whose stored name equals this marker string is shown by
                    // its source id.
                    if (base.Name == A.HUJ.J(184539)) {
                        return SourceId.ToString();
                    }
                }

                // for lnk-lnk connection
                if (String.IsNullOrEmpty(base.Name))
                {
                    FatElementBase sourceElement = this.SourceFatElement as FatElementBase;
                    return (sourceElement == null) ? A.HUJ.J(184546) : sourceElement.Name;                   
                }
                
                return base.Name;
            }
            set
            {
                // for now the name is read only as it used for the Visibility 
                if (!IsEditMode)
                {
                    if (base.Name != value)
                    {
                        base.Name = value;

                        Set(A.HUJ.J(16999));
                        // The name drives visibility, so a name change also raises the visibility
                        // change.
                        NotifyPropertyChanged(A.HUJ.J(16999));
                    }
                }
            }

        }

        #endregion

        #region Constructors.
        /// <summary>
        /// The constructer for the graphic link class.
        /// </summary>
        /// <param name="allocatedElementTable">The allocation table for the elements.</param>
        public FatLink(KnittingElementAllocationTable allocatedElementTable, Guid sourceId)
            : base(allocatedElementTable, sourceId)
        {
            this.StorageProperties = allocatedElementTable.FatStorageSchema;
        }

        /// <summary>
        /// Open a fat link from disk.
        /// </summary>
        /// <param name="allocatedElementTable">The element allocation table.</param>
        /// <param name="node">The XML data loaded from disk.</param>
        public FatLink(KnittingElementAllocationTable allocatedElementTable, XElement node)
            : base(allocatedElementTable)
        {
            // Load the element XML
            this.Load(node);
        }
        #endregion

        #region IFatElementBase implementation
        /// <summary>
        /// Saves the data present in this class and its properties to an XElement save file node.
        /// </summary>
        /// <param name="schema">The schema of columns and rows to use.</param>
        /// <returns>The save file node under which to build the structure.</returns>
        public override XElement Save(IFatStorageSchema schema)
        {
            // Once a save node exists it is returned as is, so later edits reach disk only through
            // Set writing into that node.
            if (this.XmlNode != null)
            {
                return this.XmlNode;
            }

            // Both indices come from the FatType column; the value written under XTagNames.Link is the
            // one Load later reads back as the link type.
            int colIndex = schema.GetVersion(BuiltInStorageColumns.FatType);
            int rowIndex = schema.GetVersion(BuiltInStorageColumns.FatType);

            // Create a new xml element
            XElement xmlLinkElement = new XElement(XTagFatTypes.Link.ToString());

            // Add the source attributes to the xml element. 

            xmlLinkElement.SetAttributeValue(NameString, colIndex.ToString());
            xmlLinkElement.SetAttributeValue(XTagNames.Link.ToString(), rowIndex.ToString());

            // Set the shared properties of a text.
            Write(rowIndex, xmlLinkElement);

            // If shared element then save the asociate properties
            if (colIndex == Results.X2)
            {
                // The source id is written only for the X2 type; for any other type the saved node
                // carries no source id and a reload leaves it unset.
                xmlLinkElement.SetAttributeValue(sourceIdString, this.SourceId);
            }

            return xmlLinkElement;
        }
        #endregion

        #region Properties.
        /// <summary>
        /// Gets the element type.
        /// </summary>
        public override DragAndDropFormat ElementType
        {
            get { return DragAndDropFormat.KnittingElementDBLink; }
        }
        #endregion

        #region Public Methods.
        /// <summary>
        /// Clones this instance.
        /// </summary>
        /// <returns>A clone of this instance.</returns>
        public override IFatElementBase LanvemexClone()
        {
            // The clone keeps this element's id; use CreateCopy when a distinct element is
            // needed.
            FatLink clone = this.FAT.CreateLink(this.Id);

            clone.Name = this.Name;
            clone.SourceId = this.SourceId;
            clone.Hidden = this.Hidden;
            return clone;
        }
        #endregion

        #region Internal Methods.

        /// <summary>
        /// Called when property changed in the derived class.
        /// </summary>
        /// <param name="propertyName">The property name.</param>
        internal override void Set([CallerMemberName] string propertyName = "")
        {
            // Before the element has a save node there is nothing to update, so change
            // notification, the hidden reset and thumbnail regeneration are all skipped.
            if (this.XmlNode == null)
            {
                return;
            }

            int rowType = this.FAT.FatStorageSchema.GetVersion(BuiltInStorageColumns.FatType);
            base.Set(this.FAT.FatStorageSchema.GetVersion(BuiltInStorageColumns.FatType), propertyName);

            // Clear any internal hidden flag when the user (manually) changes the visibility property of the element, e.g. a colouring transition may set the internal hidden flag.
            this.Hidden = false;

            if (rowType == Results.X2)
            {
                if (propertyName == A.HUJ.J(184522))
                {
                    this.XmlNode.SetAttributeValue(sourceIdString, this.SourceId);
                    // Setting the old attribute name to null removes it, so a node loaded from the
                    // older format keeps only the new source id attribute after an edit.
                    this.XmlNode.SetAttributeValue(sourceIdStringOLD, null);
                }
                else
                {
                    this.Hidden = false;
                }
            }
            else
            {
                this.Hidden = false;
            }

            this.OnThumbnailGenerationChanged();
        }

        /// <summary>
        /// Clones this instance with a new ID set for the clones element.
        /// </summary>    
        /// <returns>The clone.</returns>
        internal override IFatElementBase CreateCopy()
        {
            // The new id is registered in the table so later lookups and new ids take it into
            // account.
            FatLink clone = this.FAT.CreateLink(Guid.NewGuid());
            this.FAT.AddModifiedItem(clone.Id);
            clone.SourceId = this.SourceId;
            return clone;
        }

        /// <summary>
        /// This function is called by the XElement collection so that the XML data must be fully validation prior to acceptance.
        /// </summary>
        /// <param name="node">The XML data loaded from disk.</param>
        internal override bool Load(XElement node)
        {
            int? type = node.GetIntAttribute(XTagNames.Link);

            int version = FatUtils.GetFatTagRowIndex(node);

            if (!type.HasValue)
            {
                return false;
            }

            int rowIndex = type.Value;

            if (rowIndex == Results.X2)
            {
                this.Read(version, node);

                XAttribute attributeId = node.Attribute(sourceIdString);
                if (attributeId == null)
                {
                    // Older saves keep the id under a different attribute name, so that name is
                    // read only when the current one is absent.
                    attributeId = node.Attribute(sourceIdStringOLD);
                }

                // A missing id attribute is not logged and leaves sourceId as it was; only an id
                // that is present but does not parse as a Guid is reported.
                if (attributeId != null && !Guid.TryParse(attributeId.Value, out this.sourceId))
                {
                    FileReport.AddError(XTagFatTypes.Link.ToString(), attributeId.Name.ToString(), ErrorType.Critical, false);
                }
            }
            else
            {
                FileReport.AddError(XTagFatTypes.Link.ToString(), A.HUJ.J(305), ErrorType.Critical, false);
            }
            // Only a missing type attribute returns false; a wrong type or a bad source id is
            // logged as critical but the node is still accepted.
            return true;
        }

        /// <summary>
        /// Perform a quick search over the values contained in the class using the specified regular expression.
        /// </summary>
        /// <param name="searchDataTypes">The data to search.</param>
        /// <param name="searchExpressions">The regular expression used to search the data.</param>
        internal override bool Matches(SearchDataTypes searchDataTypes, List<Regex> searchExpressions)
        {
            bool found = false;
            foreach (Regex expression in searchExpressions)
            {
                // Each requested flag is tested on its own; every regex is tried against each
                // selected field in enum order.
                foreach (SearchDataTypes searchDataType in Enum.GetValues(typeof(SearchDataTypes)))
                {
                    if (searchDataTypes.HasFlag(searchDataType))
                    {
                        switch (searchDataType)
                        {
                            case SearchDataTypes.Name:
                                {
                                    found = expression.IsMatch(this.Name);
                                    break;
                                }
                            case SearchDataTypes.SourceId:
                                {
                                    // This matches the source id text, not the source element's
                                    // name, so an expression only hits if it matches the Guid
                                    // string, e.g. its hex digits.
                                    found = expression.IsMatch(this.sourceId.ToString());
                                    break;
                                }
                        }
                        // The first match from any expression and field ends the search.
                        if (found)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        #endregion
    }
}
