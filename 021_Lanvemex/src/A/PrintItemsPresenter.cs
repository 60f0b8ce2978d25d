/*
 * Keeps the print layout of one shape size: a paper id, header and footer heights, and three print
 * item lists for the header, footer and body. Create takes all of these from a default layout.
 * Update merges the default's items in and then removes or clears items the default no longer has.
 * CopyTo pushes the same state into another presenter. Save writes the layout as a version 1 XML
 * node and Load reads it back, reporting unknown names as warnings and unreadable numbers as
 * errors through FileReport. The three collections are built once with this presenter passed to
 * them and are only ever refilled in place.
 */
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.PrintData;
using Lanvemex.Components.Data.PatternData.Shape;
using JetBrains.Annotations;
using static Lanvemex.Components.Data.PatternData.FileReport;
using Lanvemex.Components.Core;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using Lanvemex.Vision.Views.Translations.DataAccess;

namespace A
{
    /// <summary>
    /// Both heights start at 0.0 and the paper id starts empty until Create, CopyTo or Load sets
    /// them.
    /// </summary>
    internal sealed class PrintItemsPresenter : IShapeSizeLayout, IDataContract, IPrintItemsPresenter
    {
        /// <summary>
        /// The three item lists are created once here and never replaced; later calls only refill
        /// them through MergeFrom.
        /// </summary>
        public PrintItemsPresenter([NotNull] IShapeSize shapeSize)
        {
            // The owning shape size receives SetModified calls, and its Id goes into Save's error
            // for an unsupported version.
            this.shapeSize = shapeSize;
            // Each collection is given this presenter as its constructor argument.
            this.printItemsHeader = new PrintItemCollection(this);
            this.printItemsFooter = new PrintItemCollection(this);
            this.printItems = new PrintItemCollection(this);
        }

        public IShapeSize ShapeSize
        {
            get
            {
                return this.shapeSize;
            }
        }

        public string PaperId
        {
            get
            {
                return this.paperId;
            }
        }

        public IPrintItems PrintItemsHeader
        {
            get
            {
                return this.printItemsHeader;
            }
        }

        public IPrintItems PrintItemsFooter
        {
            get
            {
                return this.printItemsFooter;
            }
        }

        public double HeaderHeight
        {
            get
            {
                return this.headerHeight;
            }
            set
            {
                this.headerHeight = value;
            }
        }

        public double FooterHeight
        {
            get
            {
                return this.footerHeight;
            }
            set
            {
                this.footerHeight = value;
            }
        }

        public IPrintItems PrintItems
        {
            get
            {
                return this.printItems;
            }
        }

        /// <summary>
        /// Marking a change goes straight to the owning shape size, so the presenter has no
        /// modified flag of its own.
        /// </summary>
        public void SetModified()
        {
            this.ShapeSize.SetModified();
        }

        /// <summary>
        /// Takes every setting from the default layout, including paper and heights. The casts mean
        /// the default layout's item lists must be PrintItemCollection instances, or an InvalidCastException is
        /// thrown.
        /// </summary>
        public void Create(IDefaultLayout defaultLayout)
        {
            // Unlike Update, Create also overwrites the paper id and both heights before merging
            // the item lists.
            this.paperId = defaultLayout.PaperId;
            this.headerHeight = defaultLayout.HeaderHeight;
            this.footerHeight = defaultLayout.FooterHeight;
            this.printItemsHeader.MergeFrom((PrintItemCollection)defaultLayout.PrintItemsHeader);
            this.printItemsFooter.MergeFrom((PrintItemCollection)defaultLayout.PrintItemsFooter);
            this.printItems.MergeFrom((PrintItemCollection)defaultLayout.PrintItems);
        }

        /// <summary>
        /// The paper id and heights are left as they are. After the merge, items whose Id no longer
        /// appears in the matching default list are dealt with by kind. Example: the default header
        /// holds ids A and B, and this header holds a text item C and a non-text, non-page-number
        /// item D. C is removed, while D stays in place with HasText set to false.
        /// </summary>
        public void Update(IDefaultLayout defaultLayout)
        {
            this.printItemsHeader.MergeFrom((PrintItemCollection)defaultLayout.PrintItemsHeader);
            this.printItemsFooter.MergeFrom((PrintItemCollection)defaultLayout.PrintItemsFooter);
            this.printItems.MergeFrom((PrintItemCollection)defaultLayout.PrintItems);
            // The loop runs over a ToList snapshot, so Remove can change the collection without
            // breaking the enumeration.
            foreach (IPrintItemBase item in this.printItemsHeader.Items.ToList())
            {
                // The Id check runs through the whole default list, so an empty default list
                // removes every text item.
                if (item is IPrintItemText && defaultLayout.PrintItemsHeader.Items.All(x => x.Id != item.Id))
                {
                    this.printItemsHeader.Remove(item);
                }
                // The cast requires such an item to implement IPrintItemBaseRw. A page-number item
                // that is not a text item is never changed here.
                if (!(item is IPrintItemText) && !(item is IPageNoPrintItem) && defaultLayout.PrintItemsHeader.Items.All(x => x.Id != item.Id))
                {
                    ((IPrintItemBaseRw)item).HasText = false;
                }
            }
            // The body list gets the same rule, checked against defaultLayout.PrintItems.
            foreach (IPrintItemBase item in this.printItems.Items.ToList())
            {
                if (item is IPrintItemText && defaultLayout.PrintItems.Items.All(x => x.Id != item.Id))
                {
                    this.printItems.Remove(item);
                }
                if (!(item is IPrintItemText) && !(item is IPageNoPrintItem) && defaultLayout.PrintItems.Items.All(x => x.Id != item.Id))
                {
                    ((IPrintItemBaseRw)item).HasText = false;
                }
            }
            // The footer list gets the same rule, checked against defaultLayout.PrintItemsFooter.
            foreach (IPrintItemBase item in this.printItemsFooter.Items.ToList())
            {
                if (item is IPrintItemText && defaultLayout.PrintItemsFooter.Items.All(x => x.Id != item.Id))
                {
                    this.printItemsFooter.Remove(item);
                }
                if (!(item is IPrintItemText) && !(item is IPageNoPrintItem) && defaultLayout.PrintItemsFooter.Items.All(x => x.Id != item.Id))
                {
                    ((IPrintItemBaseRw)item).HasText = false;
                }
            }
        }

        /// <summary>
        /// The target must be a PrintItemsPresenter, or the cast throws. Scalars are copied
        /// directly and item lists are refilled through MergeFrom.
        /// </summary>
        public void CopyTo(IShapeSizeLayout targetLayout)
        {
            PrintItemsPresenter target = (PrintItemsPresenter)targetLayout;
            target.paperId = this.paperId;
            target.footerHeight = this.footerHeight;
            target.headerHeight = this.headerHeight;
            // The target's collections are refilled through MergeFrom rather than swapped, because
            // its fields are readonly.
            target.printItemsHeader.MergeFrom(this.printItemsHeader);
            target.printItemsFooter.MergeFrom(this.printItemsFooter);
            target.printItems.MergeFrom(this.printItems);
        }

        /// <summary>
        /// Only storage version 1 is written, and any other version throws. The return value is the
        /// filled node, or null when the node ended up with no attributes.
        /// </summary>
        public XElement Save(IStorageSchema schema, XElement targetNode)
        {
            // The version comes from the schema rather than from this object, so the caller
            // decides which file format is produced.
            int num = schema.GetVersion(UOV.ShapeSizeLayout);
            XElement result;
            if (num == 1)
            {
                targetNode.SetAttributeValue("paper_id", this.paperId);
                // Heights equal to 10.0 are left out of the file to keep it short; Load reads an
                // absent height as 10.0.
                if (!this.headerHeight.Equals(10.0))
                {
                    targetNode.SetAttributeValue("header_height", this.headerHeight);
                }
                if (!this.footerHeight.Equals(10.0))
                {
                    targetNode.SetAttributeValue("footer_height", this.footerHeight);
                }
                // All three item elements are always offered to the node. If a collection's Save
                // returns null, XElement.Add ignores it.
                targetNode.Add(this.printItemsHeader.Save(schema, new XElement("items_header")));
                targetNode.Add(this.printItemsFooter.Save(schema, new XElement("items_footer")));
                targetNode.Add(this.printItems.Save(schema, new XElement("items")));
                // The version is stamped only when something was written. Load reads a node
                // without this attribute as "nothing to read".
                if (targetNode.HasAttributes || targetNode.HasElements)
                {
                    targetNode.SetAttributeValue("file_format_major_version", num);
                }
            }
            else
            {
                // The thrown error carries the shape size's Id and the unsupported version number.
                throw FileReportException.WWW(LocalizedString.J(-462907, new object[]
                {
                    this.shapeSize.Id,
                    num
                }));
            }
            // Only attributes are checked here, so a node with child elements but no attributes
            // still returns null. In practice paper_id is always written, even when empty, so this
            // branch is taken only for a null paper id (SetAttributeValue writes an empty one).
            if (!targetNode.HasAttributes)
            {
                result = null;
            }
            else
            {
                result = targetNode;
            }
            return result;
        }

        /// <summary>
        /// Returns false only when one of the item collections fails to load. A missing version
        /// returns true and leaves the object untouched. An unsupported version records an error,
        /// reads nothing and still returns true.
        /// </summary>
        public bool Load(XElement node)
        {
            // Example: version "1" with header_height="12.5" and no footer_height gives
            // HeaderHeight 12.5 and FooterHeight 10.0.
            int? attributeAsInt = node.ReadAttributeInt("file_format_major_version");
            bool result;
            if (attributeAsInt == null)
            {
                result = true;
            }
            else
            {
                switch (attributeAsInt.GetValueOrDefault())
                {
                    case 1:
                        // A height attribute that is absent was saved as 10.0.
                        if (node.Attribute("header_height") == null)
                        {
                            this.headerHeight = 10.0;
                        }
                        if (node.Attribute("footer_height") == null)
                        {
                            this.footerHeight = 10.0;
                        }
                        // An unknown attribute only adds a warning, and reading carries on.
                        foreach (XAttribute attribute in node.Attributes())
                        {
                            string text = attribute.Name.LocalName;
                            if (!(text == "paper_id"))
                            {
                                if (!(text == "header_height"))
                                {
                                    if (!(text == "footer_height"))
                                    {
                                        if (!(text == "file_format_major_version"))
                                        {
                                            FileReport.AddWarning(node.Name.LocalName, attribute.Name.LocalName, WarningType.AttributeUnknown);
                                        }
                                    }
                                    else
                                    {
                                        double num;
                                        // Parsing uses the invariant culture, so "12.5" is read
                                        // the same way under any UI culture. If parsing fails, an
                                        // error is recorded and the height keeps its previous
                                        // value, because the 10.0 default above applies only when
                                        // the attribute is absent.
                                        if (!double.TryParse(attribute.Value, NumberStyles.Float, NumberFormatInfo.InvariantInfo, out num))
                                        {
                                            FileReport.AddError(node.Name.LocalName, attribute.Name.LocalName, ErrorType.AttributeHasInvalidValue, true);
                                        }
                                        else
                                        {
                                            this.FooterHeight = num;
                                        }
                                    }
                                }
                                else
                                {
                                    double num;
                                    if (!double.TryParse(attribute.Value, NumberStyles.Float, NumberFormatInfo.InvariantInfo, out num))
                                    {
                                        FileReport.AddError(node.Name.LocalName, attribute.Name.LocalName, ErrorType.AttributeHasInvalidValue, true);
                                    }
                                    else
                                    {
                                        this.HeaderHeight = num;
                                    }
                                }
                            }
                            else
                            {
                                // The paper id is taken verbatim, and an empty value is accepted.
                                this.paperId = attribute.Value;
                            }
                        }
                        // A list whose element is absent keeps its current items. A list that
                        // fails to load ends the read immediately, so lists after it in document
                        // order are not loaded.
                        foreach (XElement current in node.Elements())
                        {
                            string a = current.Name.LocalName;
                            if (!(a == "items_header"))
                            {
                                if (!(a == "items_footer"))
                                {
                                    if (!(a == "items"))
                                    {
                                        FileReport.AddWarning(node.Name.LocalName, current.Name.LocalName, WarningType.ElementNameUnknown);
                                    }
                                    else
                                    {
                                        // The list is cleared first, so loaded items replace any
                                        // existing ones instead of adding to them.
                                        this.printItems.Clear();
                                        if (!(this.printItems.Load(current)))
                                        {
                                            return false;
                                        }
                                    }
                                }
                                else
                                {
                                    this.printItemsFooter.Clear();
                                    if (!(this.printItemsFooter.Load(current)))
                                    {
                                        return false;
                                    }
                                }
                            }
                            else
                            {
                                this.printItemsHeader.Clear();
                                if (!(this.printItemsHeader.Load(current)))
                                {
                                    return false;
                                }
                            }
                        }
                        break;
                    default:
                        // An unsupported version is reported as an error without throwing, unlike
                        // Save, which throws on one.
                        FileReport.AddError(node.Name.LocalName, "file_format_major_version", ErrorType.VersionUnsupported, true);
                        break;
                }
                result = true;
            }
            return result;
        }

        private readonly PrintItemCollection printItemsHeader;

        private readonly PrintItemCollection printItemsFooter;

        private readonly PrintItemCollection printItems;

        /// <summary>
        /// Save writes any height other than 10.0, so a layout that was never set writes
        /// header_height="0".
        /// </summary>
        private double headerHeight = 0.0;

        private double footerHeight = 0.0;

        private readonly IShapeSize shapeSize;

        /// <summary>
        /// The paper id starts as an empty string, not null, so Save writes an empty paper_id
        /// attribute until something sets it.
        /// </summary>
        private string paperId = string.Empty;
    }
}
