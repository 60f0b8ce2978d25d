using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.PrintData;
using Lanvemex.Components.Data.PatternData.Shape;
using JetBrains.Annotations;
using static Lanvemex.Components.Data.PatternData.FileReport;
using Lanvemex.Components.Light.Utılıty;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using Lanvemex.Vision.Views.Translations.DataAccess;

namespace A
{
    /// <summary>
    /// Print layout of one shape size: paper, header and footer heights, and three item lists
    /// (header, footer, body), each owned by this instance.
    /// </summary>
    internal sealed class PrintItemsPresenter : IShapeSizeLayout, IDataContract, IPrintItemsPresenter
    {
        /// <summary>
        /// The three item lists are created once here and never replaced; later calls only refill
        /// them through ZA.
        /// </summary>
        public PrintItemsPresenter([NotNull] IShapeSize shapeSize)
        {
            this.shapeSize = shapeSize;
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
            this.paperId = defaultLayout.PaperId;
            this.headerHeight = defaultLayout.HeaderHeight;
            this.footerHeight = defaultLayout.FooterHeight;
            this.printItemsHeader.MergeFrom((PrintItemCollection)defaultLayout.PrintItemsHeader);
            this.printItemsFooter.MergeFrom((PrintItemCollection)defaultLayout.PrintItemsFooter);
            this.printItems.MergeFrom((PrintItemCollection)defaultLayout.PrintItems);
        }

        /// <summary>
        /// Unlike Create, keeps this layout's paper id and heights and only merges the item lists
        /// against the default layout.
        /// </summary>
        public void Update(IDefaultLayout defaultLayout)
        {
            this.printItemsHeader.MergeFrom((PrintItemCollection)defaultLayout.PrintItemsHeader);
            this.printItemsFooter.MergeFrom((PrintItemCollection)defaultLayout.PrintItemsFooter);
            this.printItems.MergeFrom((PrintItemCollection)defaultLayout.PrintItems);
            // Iterates over a snapshot copy because items may be removed from the list inside the
            // loop.
            foreach (IPrintItemBase item in this.printItemsHeader.ToList<IPrintItemBase>())
            {
                // A text item whose Id is no longer in the default header is dropped entirely.
                if (item is ITextPrintItem && defaultLayout.PrintItemsHeader.All(x => x.Id != item.Id))
                {
                    this.printItemsHeader.Remove(item);
                }
                // Other items missing from the default, except page numbers, stay in the list but
                // lose their text flag; page number items are left untouched.
                if (!(item is ITextPrintItem) && !(item is IPageNoPrintItem) && defaultLayout.PrintItemsHeader.All(x => x.Id != item.Id))
                {
                    ((IPrintItemBaseRw)item).HasText = false;
                }
            }
            foreach (IPrintItemBase item in this.printItems.ToList<IPrintItemBase>())
            {
                if (item is ITextPrintItem && defaultLayout.PrintItems.All(x => x.Id != item.Id))
                {
                    this.printItems.Remove(item);
                }
                if (!(item is ITextPrintItem) && !(item is IPageNoPrintItem) && defaultLayout.PrintItems.All(x => x.Id != item.Id))
                {
                    ((IPrintItemBaseRw)item).HasText = false;
                }
            }
            foreach (IPrintItemBase item in this.printItemsFooter.ToList<IPrintItemBase>())
            {
                if (item is ITextPrintItem && defaultLayout.PrintItemsFooter.All(x => x.Id != item.Id))
                {
                    this.printItemsFooter.Remove(item);
                }
                if (!(item is ITextPrintItem) && !(item is IPageNoPrintItem) && defaultLayout.PrintItemsFooter.All(x => x.Id != item.Id))
                {
                    ((IPrintItemBaseRw)item).HasText = false;
                }
            }
        }

        /// <summary>
        /// The target must be a PrintItemsPresenter, or the cast throws. Scalars are copied
        /// directly and item lists are refilled through ZA.
        /// </summary>
        public void CopyTo(IShapeSizeLayout targetLayout)
        {
            PrintItemsPresenter target = (PrintItemsPresenter)targetLayout;
            target.paperId = this.paperId;
            target.footerHeight = this.footerHeight;
            target.headerHeight = this.headerHeight;
            target.printItemsHeader.MergeFrom(this.printItemsHeader);
            target.printItemsFooter.MergeFrom(this.printItemsFooter);
            target.printItems.MergeFrom(this.printItems);
        }

        /// <summary>
        /// Returns targetNode when anything was written to it, or null when nothing was; only
        /// format major version 1 can be written, any other throws.
        /// </summary>
        public XElement Save(IStorageSchema schema, XElement targetNode)
        {
            int num = schema.FileFormatVersion.Major;
            XElement result;
            if (num == 1)
            {
                targetNode.SetAttributeEx("paper_id", this.paperId);
                // Heights equal to 10.0 are left out of the file to keep it short. Because the
                // field defaults to 0.0, a height of 10.0 is only restored on load if the reader
                // falls back to 10.0 elsewhere.
                if (!ScalarExtension.IsEqualTo(this.headerHeight, 10.0))
                {
                    targetNode.SetAttributeEx("header_height", this.headerHeight);
                }
                if (!ScalarExtension.IsEqualTo(this.footerHeight, 10.0))
                {
                    targetNode.SetAttributeEx("footer_height", this.footerHeight);
                }
                targetNode.Add(this.printItemsHeader.Save(schema, "items_header"));
                targetNode.Add(this.printItemsFooter.Save(schema, "items_footer"));
                targetNode.Add(this.printItems.Save(schema, "items"));
                // The version attribute is added only when some content was written, so an empty
                // layout leaves the node empty.
                if (targetNode.HasAttributes || targetNode.HasElements)
                {
                    targetNode.SetAttributeEx("file_format_major_version", num);
                }
            }
            else
            {
                throw FileReportException.WWW(LocalizedString.J(-462907, new object[]
                {
                    this.shapeSize.Id,
                    num
                }));
            }
            // Only attributes are checked here, so a node with child elements but no attributes
            // still returns null. In practice paper_id is always written, even when empty, so this
            // branch depends on SetAttributeEx's handling of an empty value.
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
        /// Returns false only when an item list fails to load. A missing version attribute means
        /// nothing was stored, and the defaults are kept and reported as success.
        /// </summary>
        public bool Load(XElement node)
        {
            int? attributeAsInt = node.GetAttributeAsInt32("file_format_major_version");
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
                        // Unknown attributes produce a warning and are skipped. Heights are parsed
                        // with the invariant culture, so "12.5" is read the same on every locale.
                        foreach (XAttribute attribute in node.Attributes())
                        {
                            string text = attribute.LocalName();
                            if (!(text == "paper_id"))
                            {
                                if (!(text == "header_height"))
                                {
                                    if (!(text == "footer_height"))
                                    {
                                        if (!(text == "file_format_major_version"))
                                        {
                                            FileReportProvider.WXX(node.FileName(), attribute.SourceLineNumber(), WarningType.Warning_38462);
                                        }
                                    }
                                    else
                                    {
                                        double num;
                                        if (!NumberExtension.TryParseEx(attribute.GetAttributeAsString(), NumberStyles.Float, NumberFormatInfo.InvariantInfo, out num))
                                        {
                                            // On a parse error the current height is kept and an
                                            // error is reported, but loading continues.
                                            FileReportProvider.ZXX(node.FileName(), attribute.NextLineNumber(), ErrorType.Error_116594, true);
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
                                    if (!NumberExtension.TryParseEx(attribute.GetAttributeAsString(), NumberStyles.Float, NumberFormatInfo.InvariantInfo, out num))
                                    {
                                        FileReportProvider.ZXX(node.FileName(), attribute.NextLineNumber(), ErrorType.Error_184294, true);
                                    }
                                    else
                                    {
                                        this.HeaderHeight = num;
                                    }
                                }
                            }
                            else
                            {
                                this.paperId = attribute.GetAttributeAsString();
                            }
                        }
                        // Each known list is cleared before it is filled, so a duplicate element
                        // replaces the earlier one rather than adding to it.
                        foreach (XElement current in node.Elements())
                        {
                            string a = current.LocalName();
                            if (!(a == "items_header"))
                            {
                                if (!(a == "items_footer"))
                                {
                                    if (!(a == "items"))
                                    {
                                        FileReportProvider.WXX(node.FileName(), current.FirstLineNumber(), WarningType.Warning_330040);
                                    }
                                    else
                                    {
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
                        // An unsupported major version is reported, yet the method still returns
                        // true with nothing loaded.
                        FileReportProvider.ZXX(node.FileName(), node.FirstLineNumber(), ErrorType.Error_15596, true);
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
        /// Stays 0.0 unless set by Create, CopyTo or Load.
        /// </summary>
        private double headerHeight = 0.0;

        private double footerHeight = 0.0;

        private readonly IShapeSize shapeSize;

        private string paperId = string.Empty;
    }
}
