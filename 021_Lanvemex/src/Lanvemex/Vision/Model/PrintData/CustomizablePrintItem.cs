/*
 * Implements a print item whose content is a Key16 image key, stored as XML with the base item's
 * layout data nested in a "layoutdata" child element. A key of 0 means there is no image: IsEmpty
 * reports it, Save leaves out the image attribute, and CustomerLayout.CheckCustomizedItems removes
 * such items before a layout is saved. GetWritable returns a copy that is marked as customized,
 * which is what CustomerLayout.IsLayoutCustomized looks for.
 */
using Lanvemex.Components.Core;
using Lanvemex.Components.Data;
using static Lanvemex.Components.Data.PatternData.FileReport;
using Lanvemex.Components.Data.PatternData.PrintData;
using System;
using System.Xml.Linq;
using Lanvemex.Components.Data.PatternData;

namespace Lanvemex.Vision.Model.PrintData
{
    internal sealed class CustomizablePrintItem : Lanvemex.Vision.PrintItem.BasePrintItem, IPrintItemImage, IPrintItemImageRw
    {
        /// <summary>
        /// Key 0 stands for "no image" everywhere in this class.
        /// </summary>
        private Key16 _imageHash;

        public CustomizablePrintItem(Lanvemex.Vision.Views.Translations.DataAccess.PrintItemCollection parent, bool isSimulationPrinting = false)
            : base(parent, isSimulationPrinting)
        {
        }

        #region IPrintItemImage

        /// <summary>
        /// An image item without image holds nothing to print (its Save writes no image then).
        /// </summary>
        public override bool IsEmpty
        {
            get { return _imageHash.Key == 0; }
        }

        public Key16 Image
        {
            get
            {
                return _imageHash;
            }
            set
            {
                _imageHash = value;
                // Triggers a presenter refresh so the view shows the new image. Setting the image
                // does not mark the item as customized.
                Presenter.Refresh();
            }
        }

        /// <summary>
        /// Because this is declared with "new", a call made through a BasePrintItem reference runs
        /// the base version instead. MemberwiseClone makes a shallow copy, so any reference fields
        /// are shared with the original, and only the copy gets IsCustomized set.
        /// </summary>
        public new IPrintItemImageRw GetWritable()
        {
            CustomizablePrintItem item = MemberwiseClone() as CustomizablePrintItem;
            item.IsCustomized = true;
            return item;
        }

        #endregion

        #region base

        public override XElement Save(IStorageSchema schema, XElement targetNode)
        {
            XElement objectNode = null;

            int schemaVersion = schema.GetVersion(A.UOV.PrintItemImage);

            // For this version the method returns null and does not write the base data.
            if (schemaVersion == (int)StorageVersion.A100425)
            {
                // incompatible
                return objectNode;
            }
            else if (schemaVersion == (int)StorageVersion.A160630)
            {
                // Without an image the attribute is omitted. Loading such a node then leaves
                // _imageHash at the value it held before.
                if (_imageHash.Key != 0)
                {
                    targetNode.SetAttributeValue("image", _imageHash);
                }

                // The version attribute "s" is written only when the target node is a root
                // element.
                if (targetNode.IsRoot())
                {
                    targetNode.SetAttributeValue("s", schemaVersion);
                }
            }
            else
            {
                throw new NotSupportedException($"{GetType()} / {schemaVersion}");
            }


            // The base item's data goes into a "layoutdata" child element, which Load passes back
            // to base.Load.
            targetNode.AddAndReturnParentIfRoot(base.Save(schema, new XElement("layoutdata")));

            // A node that is not a root and received no child element makes this return null, even
            // if the image attribute was set on it.
            if (targetNode.IsRoot() || targetNode.HasElements)
            {
                return targetNode;
            }

            return objectNode;
        }

        public override bool Load(XElement node)
        {
            // The "s" attribute is required: without it the method reports an error and returns
            // false. An unknown version is reported but still returns true.
            int? version = node.ReadAttributeInt("s");

            if (version.HasValue)
            {
                switch (version.Value)
                {
                    case (int)StorageVersion.A160630:
                        {
                            foreach (XAttribute attr in node.Attributes())
                            {
                                string attrName = attr.Name.ToString();

                                if (attrName == "image")
                                {
                                    // An image value that cannot be parsed is reported as an
                                    // error, and the remaining attributes are still read.
                                    if (attr.TryParseValue(out _imageHash))
                                        continue;

                                    ReportContext.Current().Error(node.Name.ToString(), attr.Name.ToString(), ErrorType.ValueParsing);
                                    continue;
                                }

                                if (attrName == "s")
                                {
                                    continue;
                                }

                                ReportContext.Current().Warning(node.Name.ToString(), attr.Name.ToString(), WarningType.UnknownAttribute);
                            }

                            foreach (XElement childNode in node.Elements())
                            {
                                string nodeName = childNode.Name.ToString();

                                if (nodeName == "layoutdata")
                                {
                                    // If the base layout data fails to load, the whole item fails
                                    // to load.
                                    if (!base.Load(childNode))
                                        return false;

                                    continue;
                                }
                                else
                                {
                                    ReportContext.Current().Warning(node.Name.ToString(), childNode.Name.ToString(), WarningType.UnknownElement);
                                }
                            }
                        }
                        break;

                    default:
                        ReportContext.Current().Error(node.Name.ToString(), @"umsf", ErrorType.UnsupportedVersion);
                        break;
                }
            }
            else
            {
                ReportContext.Current().Error(node.Name.ToString(), node.Name.ToString(), ErrorType.MissingAttribute);
                return false;
            }

            return true;
        }

        #endregion
    }
}
