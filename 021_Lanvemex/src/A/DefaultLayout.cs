/*
 * Holds one print page layout: a paper id, header and footer heights, three print item lists
 * (header, footer and body), the last selected fabric piece, user fabric pieces and graphic, and
 * four measurement display switches. A layout is filled by one of the Create overloads or by Load
 * from XML. Save writes it back as attributes plus three child elements, and each list writes its
 * own element through PrintItemCollection. Every list built here gets this layout as its owner.
 * Changes to the selections and switches made through their properties reach the owning shape data
 * through SetModified.
 */
using Lanvemex.Components.Data.PatternData;
using static Lanvemex.Components.Data.PatternData.FileReport;
using Lanvemex.Components.Data.PatternData.PrintData;
using Lanvemex.Components.Data.PatternData.Shape;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using Lanvemex.Vision;
using Lanvemex.Vision.Views.Translations.DataAccess;

namespace A
{
    /// <summary>
    /// The three print item lists are null after construction and their properties return null
    /// until Create or Load has run. Save also passes those lists on to their own Save, so it needs
    /// one of those calls first.
    /// </summary>
    internal sealed class DefaultLayout : IDefaultLayout, IDataContract, IPrintItemsPresenter
    {
        /// <summary>
        /// Text for the NotSupportedException thrown by Save, placed between the type name and the
        /// rejected version number.
        /// </summary>
        private static readonly string UnsupportedSaveVersionMessage = HUJ.J(70800);
        /// <summary>
        /// Error text given to FileReport when Load meets a stored version other than 1.
        /// </summary>
        private static readonly string UnsupportedLoadVersionMessage = HUJ.J(305);

        /// <summary>
        /// Assigned only by the Create overloads and by Load; there is no setter, so nothing else
        /// can change the paper of a layout.
        /// </summary>
        private string paperId;
        private PrintItemCollection printItemsHeader;
        private PrintItemCollection printItemsFooter;
        private PrintItemCollection printItems;

        /// <summary>
        /// These start as empty strings and are saved as the attributes a1, a8 and a7.
        /// </summary>
        private string lastSelectedFabricPiece;
        private string lastSelectedUserFabricPieces;
        private string lastSelectedGraphic;

        /// <summary>
        /// Four display switches, all true on a new layout, saved as the attributes a4, a5, a6 and
        /// a9.
        /// </summary>
        private bool isMeasurementKnitSpecifications;
        private bool isMeasurementWithMeasurementTable;
        private bool isMeasurementWithStitchDensityTable;
        private bool isMeasurementView;

        /// <summary>
        /// Null is allowed; SetModified then has nothing to notify.
        /// </summary>
        private readonly IShapeData shapeData;

        private double headerHeight;
        private double footerHeight;

        /// <summary>
        /// Only the selections, switches and shape data are set here; paper id, heights and the
        /// print item lists wait for Create or Load.
        /// </summary>
        public DefaultLayout(IShapeData shapeData)
        {
            lastSelectedFabricPiece = string.Empty;
            lastSelectedUserFabricPieces = string.Empty;
            lastSelectedGraphic = string.Empty;
            isMeasurementKnitSpecifications = true;
            isMeasurementWithMeasurementTable = true;
            isMeasurementWithStitchDensityTable = true;
            isMeasurementView = true;
            this.shapeData = shapeData;
        }

        public IShapeData ShapeData
        {
            get { return shapeData; }
        }

        public string PaperId
        {
            get { return paperId; }
        }

        /// <summary>
        /// Only an actual change marks the shape data modified; assigning the same string again
        /// leaves the modified state alone. The other selection and switch properties below follow
        /// the same pattern.
        /// </summary>
        public string LastSelectedFabricPiece
        {
            get { return lastSelectedFabricPiece; }
            set
            {
                if (lastSelectedFabricPiece != value)
                {
                    lastSelectedFabricPiece = value;
                    SetModified();
                }
            }
        }

        public string LastSelectedUserFabricPieces
        {
            get { return lastSelectedUserFabricPieces; }
            set
            {
                if (lastSelectedUserFabricPieces != value)
                {
                    lastSelectedUserFabricPieces = value;
                    SetModified();
                }
            }
        }

        public string LastSelectedGraphic
        {
            get { return lastSelectedGraphic; }
            set
            {
                if (lastSelectedGraphic != value)
                {
                    lastSelectedGraphic = value;
                    SetModified();
                }
            }
        }

        public bool IsMeasurementKnitSpecifications
        {
            get { return isMeasurementKnitSpecifications; }
            set
            {
                if (isMeasurementKnitSpecifications != value)
                {
                    isMeasurementKnitSpecifications = value;
                    SetModified();
                }
            }
        }

        public bool IsMeasurementWithMeasurementTable
        {
            get { return isMeasurementWithMeasurementTable; }
            set
            {
                if (isMeasurementWithMeasurementTable != value)
                {
                    isMeasurementWithMeasurementTable = value;
                    SetModified();
                }
            }
        }

        public bool IsMeasurementWithStitchDensityTable
        {
            get { return isMeasurementWithStitchDensityTable; }
            set
            {
                if (isMeasurementWithStitchDensityTable != value)
                {
                    isMeasurementWithStitchDensityTable = value;
                    SetModified();
                }
            }
        }

        public bool IsMeasurementView
        {
            get { return isMeasurementView; }
            set
            {
                if (isMeasurementView != value)
                {
                    isMeasurementView = value;
                    SetModified();
                }
            }
        }

        public IPrintItems PrintItemsHeader
        {
            get { return printItemsHeader; }
        }

        public IPrintItems PrintItemsFooter
        {
            get { return printItemsFooter; }
        }

        /// <summary>
        /// Unlike the selections and switches, the header and footer heights are plain values:
        /// setting them does not call SetModified.
        /// </summary>
        public double HeaderHeight
        {
            get { return headerHeight; }
            set { headerHeight = value; }
        }

        public double FooterHeight
        {
            get { return footerHeight; }
            set { footerHeight = value; }
        }

        public IPrintItems PrintItems
        {
            get { return printItems; }
        }

        /// <summary>
        /// Forwards to the shape data so that a change to this layout marks the shape as modified.
        /// Without shape data the call returns and does nothing.
        /// </summary>
        public void SetModified()
        {
            IShapeData data = ShapeData;
            if (data == null)
            {
                return;
            }
            data.SetModified();
        }

        /// <summary>
        /// Copies the customer layout into new lists owned by this layout. The casts require the
        /// customer layout's item lists to be PrintItemCollection instances; any other implementation throws
        /// InvalidCastException. Selections and measurement switches keep their current values.
        /// </summary>
        public void Create(ICustomerLayout customerLayout)
        {
            paperId = customerLayout.PaperId;
            HeaderHeight = customerLayout.HeaderHeight;
            FooterHeight = customerLayout.FooterHeight;
            printItemsHeader = new PrintItemCollection(this);
            printItemsHeader.MergeFrom((PrintItemCollection)customerLayout.PrintItemsHeader);
            printItemsFooter = new PrintItemCollection(this);
            printItemsFooter.MergeFrom((PrintItemCollection)customerLayout.PrintItemsFooter);
            printItems = new PrintItemCollection(this);
            printItems.MergeFrom((PrintItemCollection)customerLayout.PrintItems);
        }

        /// <summary>
        /// Starts an empty layout for the given paper with three new empty lists owned by this
        /// layout. Heights, selections and switches are not reset, so calling it on a used layout
        /// keeps their current values.
        /// </summary>
        public void Create(string id)
        {
            paperId = id;
            printItemsHeader = new PrintItemCollection(this);
            printItemsFooter = new PrintItemCollection(this);
            printItems = new PrintItemCollection(this);
        }

        public XElement Save(IStorageSchema schema, XElement targetNode)
        {
            // Empty print items are removed from the live lists before anything is written, so
            // they are never stored and are also gone from this layout afterwards.
            RemoveEmptyItems();
            // Only schema version 1 is known. Any other version throws before anything is written
            // to the node, because every attribute and child is written inside the version branch.
            int version = schema.GetVersion(UOV.DefaultLayout);
            if (version == 1)
            {
                // Attribute names are the LayoutKey member names. LINQ to XML converts doubles and
                // booleans with invariant formatting, for example 12.5 and true, which matches the
                // invariant double.TryParse and bool.TryParse used by Load.
                targetNode.SetAttributeValue(LayoutKey.v, version);
                targetNode.SetAttributeValue(LayoutKey.a0, paperId);
                targetNode.SetAttributeValue(LayoutKey.a1, lastSelectedFabricPiece);
                targetNode.SetAttributeValue(LayoutKey.a2, HeaderHeight);
                targetNode.SetAttributeValue(LayoutKey.a3, FooterHeight);
                targetNode.SetAttributeValue(LayoutKey.a4, isMeasurementKnitSpecifications);
                targetNode.SetAttributeValue(LayoutKey.a5, isMeasurementWithMeasurementTable);
                targetNode.SetAttributeValue(LayoutKey.a6, isMeasurementWithStitchDensityTable);
                targetNode.SetAttributeValue(LayoutKey.a7, lastSelectedGraphic);
                targetNode.SetAttributeValue(LayoutKey.a8, lastSelectedUserFabricPieces);
                targetNode.SetAttributeValue(LayoutKey.a9, isMeasurementView);
                // Each list writes into its own new child element: e0 for the header, e1 for the
                // footer and e2 for the body items. Load uses these names to route the children
                // back to the right list.
                targetNode.Add(printItemsHeader.Save(schema, new XElement(LayoutKey.e0.ToString())));
                targetNode.Add(printItemsFooter.Save(schema, new XElement(LayoutKey.e1.ToString())));
                targetNode.Add(printItems.Save(schema, new XElement(LayoutKey.e2.ToString())));
            }
            else
            {
                throw new NotSupportedException(string.Concat(GetType().Name, UnsupportedSaveVersionMessage, version));
            }
            return targetNode;
        }

        /// <summary>
        /// Returns false only when the version attribute is missing or a print item list fails to
        /// load. Bad attribute values and unknown names are recorded in FileReport, and loading
        /// continues.
        /// </summary>
        public bool Load(XElement node)
        {
            int? version = node.ReadVersion(LayoutKey.v);
            if (!version.HasValue)
            {
                return false;
            }

            if (version.Value == 1)
            {
                // Attribute names are matched to LayoutKey ignoring case, so A2 is read as a2. A
                // name that matches no member is reported as unknown and skipped.
                foreach (XAttribute attribute in node.Attributes())
                {
                    LayoutKey key;
                    if (!Enum.TryParse(attribute.Name.LocalName, true, out key))
                    {
                        FileReport.AddWarning(node.Name.LocalName, attribute.Name.LocalName, WarningType.UnknownAttribute);
                        continue;
                    }

                    switch (key)
                    {
                        // The version has already been read above, so it is skipped here.
                        case LayoutKey.v:
                            break;
                        case LayoutKey.a0:
                            paperId = attribute.Value;
                            break;
                        case LayoutKey.a1:
                            lastSelectedFabricPiece = attribute.Value;
                            break;
                        // On a parse failure the error is reported and HeaderHeight keeps its
                        // current value. For example, a2="abc" leaves the height it had before
                        // Load; a3 works the same way.
                        case LayoutKey.a2:
                            double loadedHeaderHeight;
                            if (!double.TryParse(attribute.Value, NumberStyles.Any, CultureInfo.InvariantCulture, out loadedHeaderHeight))
                            {
                                FileReport.AddError(node.Name.LocalName, attribute.ToString(), ErrorType.InvalidAttributeValue, false);
                                break;
                            }
                            HeaderHeight = loadedHeaderHeight;
                            break;
                        case LayoutKey.a3:
                            double loadedFooterHeight;
                            if (!double.TryParse(attribute.Value, NumberStyles.Any, CultureInfo.InvariantCulture, out loadedFooterHeight))
                            {
                                FileReport.AddError(node.Name.LocalName, attribute.ToString(), ErrorType.InvalidAttributeValue, false);
                                break;
                            }
                            FooterHeight = loadedFooterHeight;
                            break;
                        // bool.TryParse writes straight into the field and sets it to false when
                        // parsing fails. A bad value such as "yes" therefore turns the switch off
                        // instead of keeping its default of true. The same holds for a5, a6 and
                        // a9.
                        case LayoutKey.a4:
                            if (!bool.TryParse(attribute.Value, out isMeasurementKnitSpecifications))
                            {
                                FileReport.AddError(node.Name.LocalName, attribute.ToString(), ErrorType.InvalidAttributeValue, false);
                            }
                            break;
                        case LayoutKey.a5:
                            if (!bool.TryParse(attribute.Value, out isMeasurementWithMeasurementTable))
                            {
                                FileReport.AddError(node.Name.LocalName, attribute.ToString(), ErrorType.InvalidAttributeValue, false);
                            }
                            break;
                        case LayoutKey.a6:
                            if (!bool.TryParse(attribute.Value, out isMeasurementWithStitchDensityTable))
                            {
                                FileReport.AddError(node.Name.LocalName, attribute.ToString(), ErrorType.InvalidAttributeValue, false);
                            }
                            break;
                        case LayoutKey.a7:
                            lastSelectedGraphic = attribute.Value;
                            break;
                        case LayoutKey.a8:
                            lastSelectedUserFabricPieces = attribute.Value;
                            break;
                        case LayoutKey.a9:
                            if (!bool.TryParse(attribute.Value, out isMeasurementView))
                            {
                                FileReport.AddError(node.Name.LocalName, attribute.ToString(), ErrorType.InvalidAttributeValue, false);
                            }
                            break;
                        // Reached by LayoutKey members that name elements rather than attributes,
                        // for example an attribute named e0.
                        default:
                            FileReport.AddWarning(node.Name.LocalName, attribute.Name.LocalName, WarningType.UnknownAttribute);
                            break;
                    }
                }

                // Element names are matched case-sensitively here, unlike the attribute names
                // above.
                foreach (XElement element in node.Elements())
                {
                    LayoutKey key;
                    if (!Enum.TryParse(element.Name.LocalName, out key))
                    {
                        FileReport.AddWarning(node.Name.LocalName, element.Name.LocalName, WarningType.UnknownElement);
                        continue;
                    }

                    switch (key)
                    {
                        // A fresh list owned by this layout replaces any earlier one, so a
                        // repeated e0 keeps only the last. If its Load fails, the whole Load stops
                        // with false, later children stay unread, and lists not yet loaded may
                        // still be null.
                        case LayoutKey.e0:
                            printItemsHeader = new PrintItemCollection(this);
                            if (!printItemsHeader.Load(element))
                            {
                                return false;
                            }
                            break;
                        case LayoutKey.e1:
                            printItemsFooter = new PrintItemCollection(this);
                            if (!printItemsFooter.Load(element))
                            {
                                return false;
                            }
                            break;
                        case LayoutKey.e2:
                            printItems = new PrintItemCollection(this);
                            if (!printItems.Load(element))
                            {
                                return false;
                            }
                            break;
                        // Covers attribute keys used as element names, such as a child element
                        // named v or a1.
                        default:
                            FileReport.AddWarning(node.Name.LocalName, key.ToString(), WarningType.UnknownElement);
                            break;
                    }
                }
            }
            else
            {
                // An unsupported version is only reported. No attributes or children are read, the
                // lists are still filled in below, and Load returns true.
                FileReport.AddError(node.Name.LocalName, UnsupportedLoadVersionMessage, ErrorType.UnsupportedVersion, false);
            }

            // Any list without a matching child element becomes an empty one. After a true result
            // all three lists are therefore non-null, which Save depends on.
            if (printItemsHeader == null)
            {
                printItemsHeader = new PrintItemCollection(this);
            }
            if (printItemsFooter == null)
            {
                printItemsFooter = new PrintItemCollection(this);
            }
            if (printItems == null)
            {
                printItems = new PrintItemCollection(this);
            }
            return true;
        }

        /// <summary>
        /// Drops items whose IsEmpty is true from all three lists. Each list is copied with ToList
        /// before its loop so that Remove does not change the sequence being enumerated. The header
        /// null check stands for all three, since Create and a successful Load leave all three
        /// lists set.
        /// </summary>
        private void RemoveEmptyItems()
        {
            if (printItemsHeader != null)
            {
                foreach (IPrintItemBase item in printItemsHeader.Items.ToList())
                {
                    if (item.IsEmpty)
                    {
                        printItemsHeader.Remove(item);
                    }
                }
                foreach (IPrintItemBase item in printItemsFooter.Items.ToList())
                {
                    if (item.IsEmpty)
                    {
                        printItemsFooter.Remove(item);
                    }
                }
                foreach (IPrintItemBase item in printItems.Items.ToList())
                {
                    if (item.IsEmpty)
                    {
                        printItems.Remove(item);
                    }
                }
            }
        }

        /// <summary>
        /// Member names double as the stored XML names: a0 to a9 are attributes, e0 to e2 are child
        /// elements and v is the version attribute. Renaming a member changes the file format; the
        /// numeric values are never written.
        /// </summary>
        private enum LayoutKey
        {
            a0 = 0,
            a1 = 1,
            a2 = 2,
            a3 = 3,
            a4 = 4,
            a5 = 5,
            a6 = 6,
            a7 = 7,
            a8 = 8,
            a9 = 9,
            e0 = 10,
            e1 = 11,
            e2 = 12,
            v = 13,
        }
    }
}
