/*
 * Holds a print layout made of three print item collections (header, footer and body) plus a paper
 * id and header and footer heights, and moves it to and from XML. LoadFile reads a document and
 * hands its root to Load, which checks the version attributes, reads the attributes and fills a
 * fresh collection for each child element it recognises. SaveFile first recomputes the customized
 * flag, then removes customizable items that have no image, and finally has Save write the
 * attributes and the three child collections. Create or a successful Load must run before Scale or
 * Save, because both use the collections directly. The modified flag is raised only by SetModified
 * and is cleared after a successful LoadFile or SaveFile.
 */
using Lanvemex.Components.Core;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using static Lanvemex.Components.Data.PatternData.FileReport;
using Lanvemex.Components.Data.PatternData.PrintData;
using Lanvemex.Vision.Views.Translations.DataAccess;
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Lanvemex.Vision.Model.PrintData
{
    internal sealed partial class CustomerLayout : ICustomerLayout
    {
        #region Members

        /// <summary>
        /// Paper id: Create sets it, Scale replaces it, and it is written and read as the a0
        /// attribute.
        /// </summary>
        private string _id;

        /// <summary>
        /// Each collection is built with this layout as its parent. Load replaces a collection only
        /// when its element is present in the document.
        /// </summary>
        private PrintItemCollection _printItemsHeader;
        private PrintItemCollection _printItemsFooter;
        private PrintItemCollection _printItems;

        /// <summary>
        /// Set only through SetModified. LoadFile and SaveFile clear it, and only after they
        /// succeed.
        /// </summary>
        private bool _isModified;
        /// <summary>
        /// SaveFile recomputes this before writing, and Load reads it back from the customized
        /// attribute.
        /// </summary>
        private bool _isCustomized;

        private double _headerHeight;
        private double _footerHeight;

        /// <summary>
        /// Holds the raw text of the v attribute, which is never parsed or compared here.
        /// </summary>
        private string _loadedSchemaVersion;

        #endregion

        #region ICustomerLayout

        /// <summary>
        /// Resets the id and creates three empty collections. The heights and both flags keep their
        /// current values.
        /// </summary>
        public void Create(string id)
        {
            _id = id;
            _printItems = new PrintItemCollection(this);
            _printItemsHeader = new PrintItemCollection(this);
            _printItemsFooter = new PrintItemCollection(this);
        }

        public string PaperId => _id;

        public bool IsCustomized => _isCustomized;

        public IPrintItems PrintItemsHeader => _printItemsHeader;

        public IPrintItems PrintItemsFooter => _printItemsFooter;

        public double HeaderHeight { get => _headerHeight; set => _headerHeight = value; }

        public double FooterHeight { get => _footerHeight; set => _footerHeight = value; }

        public IPrintItems PrintItems => _printItems;

        public bool IsModified => _isModified;

        public void SetModified()
        {
            _isModified = true;
        }

        /// <summary>
        /// Returns false when the file is missing, when the document has no root, or when Load
        /// rejects it. Malformed XML reaches the caller as an exception from XDocument.Load, not as
        /// false.
        /// </summary>
        public bool LoadFile(string filename)
        {
            if (File.Exists(filename) == false)
                return false;

            XDocument document = XDocument.Load(filename);

            if (document.Root == null)
                return false;

            if (Load(document.Root) == false)
                return false;

            _isModified = false;

            return true;
        }

        public Dimension<int> LoadPreview(string filename)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Applies the same factors to all three collections. HeaderHeight and FooterHeight are
        /// left unscaled.
        /// </summary>
        public void Scale(string newPaperId, double xScale, double yScale)
        {
            _id = newPaperId;
            _printItems.Scale(xScale, yScale);
            _printItemsFooter.Scale(xScale, yScale);
            _printItemsHeader.Scale(xScale, yScale);
        }

        /// <summary>
        /// Returns true whenever it finishes; any failure comes out as an exception from Save or
        /// XDocument.Save.
        /// </summary>
        public bool SaveFile(string filename)
        {
            IStorageSchema schema = DependencyInjectionFactory.GetInstance<IStorageSchema>();

            // This runs before CheckCustomizedItems, so the flag still counts items that are about
            // to be removed for lacking an image.
            _isCustomized = IsLayoutCustomized();

            CheckCustomizedItems();

            XDocument document = new XDocument(new XDeclaration("1.0", "utf-8", "yes"));

            // The root element is named "Layout" by Enum.GetName, and its attributes and children
            // are filled in by Save.
            document.Add(Save(schema, new XElement(Enum.GetName(typeof(IBV), IBV.Layout))));

            document.Save(filename);

            _isModified = false;

            return true;
        }

        public string LoadedSchemaVersion
        {
            get => _loadedSchemaVersion;

            set => _loadedSchemaVersion = value;
        }

        /// <summary>
        /// The schema decides the version. Version A100425 writes nothing and returns null, A170529
        /// writes the full layout, and any other version throws.
        /// </summary>
        public XElement Save(IStorageSchema schema, XElement targetNode)
        {
            int schemaVersion = schema.GetVersion(A.UOV.CustomerLayout);

            if (schemaVersion == (int)StorageVersion.A100425)
            {
                // incompatible
            }
            else
            {
                // These four attributes are written for every version that reaches this branch.
                targetNode.SetAttributeValue(IBV.schema, schemaVersion);
                targetNode.SetAttributeValue(IBV.mssv, schema.MinimalSupportedSoftwareVersion);
                targetNode.SetAttributeValue(IBV.v, schema.SchemaVersion);
                targetNode.SetAttributeValue(IBV.customized, _isCustomized);

                if (schemaVersion == (int)StorageVersion.A170529)
                {
                    targetNode.SetAttributeValue(IBV.a0, _id);
                    targetNode.SetAttributeValue(IBV.a1, HeaderHeight);
                    targetNode.SetAttributeValue(IBV.a2, FooterHeight);

                    // Children are written in a fixed order: header as e0, footer as e1, body as
                    // e2.
                    targetNode.AddAndReturnParentIfRoot(_printItemsHeader.Save(schema, new XElement(IBV.e0.ToString())));
                    targetNode.AddAndReturnParentIfRoot(_printItemsFooter.Save(schema, new XElement(IBV.e1.ToString())));
                    targetNode.AddAndReturnParentIfRoot(_printItems.Save(schema, new XElement(IBV.e2.ToString())));
                }
                else
                {
                    throw new NotSupportedException($"{GetType()} / {schemaVersion}");
                }

                return targetNode;
            }

            return null;
        }

        /// <summary>
        /// An unsupported mssv is reported and returns false, and a missing schema attribute
        /// returns false without any report. An unknown schema version is reported but still
        /// returns true, with empty collections where none existed.
        /// </summary>
        public bool Load(XElement node)
        {
            if (node.Attribute(IBV.v.ToString()) != null)
                LoadedSchemaVersion = node.Attribute(IBV.v.ToString()).Value;

            if (node.Attribute(IBV.mssv.ToString()) != null)
            {
                string mssv = node.Attribute(IBV.mssv.ToString()).Value;

                if (!mssv.IsSupportedVersion())
                {
                    ReportContext.Current().Error(node.Name.ToString(), IBV.mssv.ToString(), ErrorType.UnsupportedVersion, mssv);

                    return false;
                }
            }

            int? version = node.ReadAttributeInt(IBV.schema);

            if (!version.HasValue)
                return false;

            if (version.Value == (int)StorageVersion.A170529)
            {
                foreach (XAttribute attr in node.Attributes())
                {
                    string attrName = attr.Name.ToString();

                    // Attribute names are matched without regard to case, so "Customized" is
                    // accepted. Element names further down are matched with case, so "E0" would be
                    // reported as unknown.
                    if (Enum.TryParse(attrName, true, out IBV attribute))
                    {
                        switch (attribute)
                        {
                            // These attributes were already handled before this loop.
                            case IBV.schema:
                            case IBV.mssv:
                            case IBV.v:
                                break;

                            case IBV.a0:
                                _id = attr.Value;
                                break;

                            case IBV.customized:
                                {
                                    // A value that cannot be parsed is reported as an error, and
                                    // reading carries on with the next attribute.
                                    if (attr.TryParseBoolean(out _isCustomized))
                                        continue;

                                    ReportContext.Current().Error(node.Name.ToString(), attr.Name.ToString(), ErrorType.ValueParsing);

                                    break;
                                }

                            case IBV.a1:
                                {
                                    // On a parse failure HeaderHeight is not assigned, so it keeps
                                    // whatever value it had before.
                                    if (attr.TryParseDoubleP(out double d))
                                    {
                                        HeaderHeight = d;
                                        continue;
                                    }

                                    ReportContext.Current().Error(node.Name.ToString(), attr.Name.ToString(), ErrorType.ValueParsing);
                                    break;
                                }

                            case IBV.a2:
                                {
                                    if (attr.TryParseDoubleP(out double d))
                                    {
                                        FooterHeight = d;
                                        continue;
                                    }

                                    ReportContext.Current().Error(node.Name.ToString(), attr.Name.ToString(), ErrorType.ValueParsing);
                                    break;
                                }

                            // Enum names that are not attributes, such as Layout or e0, end up
                            // here and are warned about as unknown attributes.
                            default:
                                ReportContext.Current().Warning(node.Name.ToString(), attr.Name.ToString(), WarningType.UnknownAttribute);
                                break;
                        }
                    }
                    else
                    {
                        ReportContext.Current().Warning(node.Name.ToString(), attr.Name.ToString(), WarningType.UnknownAttribute);
                    }
                }

                foreach (XElement childNode in node.Elements())
                {
                    string nodeName = childNode.Name.ToString();

                    if (Enum.TryParse(nodeName, out IBV element) == false)
                    {
                        ReportContext.Current().Warning(node.Name.ToString(), childNode.Name.ToString(), WarningType.UnknownElement);
                        continue;
                    }

                    switch (element)
                    {
                        case IBV.e0:
                            // Each element gets a fresh collection. If one fails to load, the
                            // method returns false immediately, leaving any collections already
                            // replaced in their new state.
                            _printItemsHeader = new PrintItemCollection(this);
                            if (_printItemsHeader.Load(childNode) == false)
                                return false;

                            break;

                        case IBV.e1:
                            _printItemsFooter = new PrintItemCollection(this);
                            if (_printItemsFooter.Load(childNode) == false)
                                return false;

                            break;

                        case IBV.e2:
                            _printItems = new PrintItemCollection(this);
                            if (_printItems.Load(childNode) == false)
                                return false;

                            break;

                        // Enum names that are not valid child elements, such as schema or a0, are
                        // warned about here.
                        default:
                            ReportContext.Current().Warning(node.Name.ToString(), element.ToString(), WarningType.UnknownElement);
                            break;
                    }
                }
            }
            else
            {
                // An unknown version is only reported, and execution falls through to return true.
                ReportContext.Current().Error(node.Name.ToString(), @"umsf", ErrorType.UnsupportedVersion);
            }

            // Guarantees every collection is non-null after a successful load. For example, a file
            // holding only e2 gets an empty header and footer on a new layout, while on a reused
            // layout the old header and footer are kept.
            if (_printItemsHeader == null)
                _printItemsHeader = new PrintItemCollection(this);

            if (_printItemsFooter == null)
                _printItemsFooter = new PrintItemCollection(this);

            if (_printItems == null)
                _printItems = new PrintItemCollection(this);

            return true;
        }

        #endregion

        #region Migration

        /// <summary>
        /// Iterates over ToList copies, so Remove does not change the sequence that is being
        /// enumerated. The whole pass runs only when the header collection exists.
        /// </summary>
        private void CheckCustomizedItems()
        {
            if (_printItemsHeader != null)
            {
                foreach (var item in _printItemsHeader.Items.ToList())
                {
                    if (item is CustomizablePrintItem cpi && cpi.Image.Key == 0)
                        _printItemsHeader.Remove(cpi);
                }

                foreach (var item in _printItemsFooter.Items.ToList())
                {
                    if (item is CustomizablePrintItem cpi && cpi.Image.Key == 0)
                        _printItemsFooter.Remove(cpi);
                }

                foreach (var item in _printItems.Items.ToList())
                {
                    if (item is CustomizablePrintItem cpi && cpi.Image.Key == 0)
                        _printItems.Remove(cpi);
                }
            }
        }


        /// <summary>
        /// Whether any item of the header, footer or body was customised (the save reads it).
        /// </summary>
        private bool IsLayoutCustomized()
        {
            // Null collections are skipped, so this returns false before Create or Load has run.
            return new[] { _printItemsHeader, _printItemsFooter, _printItems }
                .Where(items => items != null)
                .Any(items => items.Items.Any(item => item.IsCustomized));
        }

        #endregion

        #region enums

        /// <summary>
        /// The member names, through ToString and Enum.GetName, are the actual XML attribute and
        /// element names. Renaming a member therefore changes the file format.
        /// </summary>
        private enum IBV
        {
            Layout,

            schema,

            mssv,
            customized,

            a0,
            a1,
            a2,

            e0,
            e1,
            e2,

            v
        }

        #endregion
    }
}
