/*
 * Adds text content, held as raw bytes, and a width correction to a print item, and saves them
 * alongside the shared placement state. Save writes the bytes as Base64 in an encodedData child
 * and the base item's data in an innerContent child. Load reverses this and also reads an
 * innerText child as Base64. A null content is what makes the item report itself empty.
 */
using System;
using System.Globalization;
using System.Xml.Linq;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using static Lanvemex.Components.Data.PatternData.FileReport;
using Lanvemex.Components.Data.PatternData.PrintData;
using Lanvemex.Vision.Views.Translations.DataAccess;

namespace Lanvemex.Vision.PrintItem
{
    internal sealed class BasePrintItemText : BasePrintItem, IPrintItemText, IPrintItemBase, IDataContract, IPrintItemTextRw, IPrintItemBaseRw
    {
        /// <summary>
        /// Saved as an attribute only when it is not 0.0.
        /// </summary>
        private double widthCorrection;

        private byte[] content;

        public BasePrintItemText(PrintItemCollection presenter, bool isCustomized = false) : base(presenter, isCustomized)
        {
        }

        /// <summary>
        /// A text item without content holds nothing to print (its Save writes no content then).
        /// </summary>
        public override bool IsEmpty
        {
            get { return this.content == null; }
        }

        public byte[] Content
        {
            get
            {
                return this.content;
            }
            set
            {
                // There is no equality check here, so every assignment refreshes the presenter.
                this.content = value;
                this.Presenter.Refresh();
            }
        }

        public double WidthCorrection
        {
            get
            {
                return this.widthCorrection;
            }
            set
            {
                if (!this.widthCorrection.Equals(value))
                {
                    this.widthCorrection = value;
                    this.Presenter.Refresh();
                }
            }
        }

        /// <summary>
        /// The width of the text box inside the item, set by the page editor (kept as set, not saved;
        /// NaN while unset, the box's own width).
        /// </summary>
        public double TextWidth { get; set; } = double.NaN;

        public IPrintItemTextRw GetWritable()
        {
            // MemberwiseClone is shallow, so the copy shares the same content array. Replacing
            // Content on either item leaves the other untouched, but changing the array's bytes
            // shows in both.
            BasePrintItemText result = (BasePrintItemText)this.MemberwiseClone();
            result.IsCustomized = true;
            return result;
        }

        public override XElement Save(IStorageSchema schema, XElement targetNode)
        {
            RelevantVersion schemaVersion = (RelevantVersion)schema.GetVersion(A.UOV.PrintItem);
            if (schemaVersion == RelevantVersion.v1)
            {
                return null;
            }
            if (schemaVersion != RelevantVersion.v2)
            {
                throw new InvalidOperationException(this.GetType().Name + " unknown " + schemaVersion);
            }
            if (!this.widthCorrection.Equals(0.0))
            {
                targetNode.SetAttributeValue("widthCorrection", this.widthCorrection);
            }
            // Content is stored as Base64 text, so the bytes 1, 2, 3 become AQID. A null array
            // writes no element.
            if (this.content != null)
            {
                XElement encodedData = new XElement("encodedData");
                encodedData.Add(Convert.ToBase64String(this.content));
                targetNode.Add(encodedData);
            }
            // Unlike the base, vers is set when either the attribute or the encodedData child was
            // written.
            if (targetNode.HasAttributes || targetNode.HasElements)
            {
                targetNode.SetAttributeValue("vers", (int)schemaVersion);
            }
            targetNode.Add(base.Save(schema, new XElement("innerContent")));
            if (!targetNode.HasAttributes && !targetNode.HasElements)
            {
                return null;
            }
            return targetNode;
        }

        public override bool Load(XElement node)
        {
            RelevantVersion? relevantVersion = node.GetVersion();
            if (relevantVersion == null)
            {
                new ErrorAndWarningLog(node.Name.LocalName).AddError(ErrorType.E_02_Missing, node.Name.ToString(), true);
                return false;
            }
            if (relevantVersion.Value != RelevantVersion.v2)
            {
                new ErrorAndWarningLog(node.Name.LocalName).AddWarning(WarningType.W_03_Version, true);
                return true;
            }
            foreach (XAttribute attribute in node.Attributes())
            {
                string localName = attribute.Name.LocalName;
                // Parsing into a local means a malformed value is logged and the previous
                // correction is kept.
                if (localName == "widthCorrection")
                {
                    double num;
                    if (double.TryParse(attribute.Value, NumberStyles.Float, CultureInfo.InvariantCulture.NumberFormat, out num))
                    {
                        this.widthCorrection = num;
                        continue;
                    }
                    new ErrorAndWarningLog(node.Name.LocalName)
                    {
                        AttributeName = attribute.Name.LocalName
                    }.AddError(ErrorType.E_05_3_Format, false);
                }
                else if (localName != "vers")
                {
                    new ErrorAndWarningLog(node.Name.LocalName).AddWarning(WarningType.W_04_Attribute, attribute.Name.LocalName);
                }
            }
            foreach (XElement element in node.Elements())
            {
                string localName = element.Name.LocalName;
                // The base Load reads innerContent, and if it fails this load ends with false.
                if (localName == "innerContent")
                {
                    if (!base.Load(element))
                    {
                        return false;
                    }
                }
                else if (localName == "innerText" || localName == "encodedData")
                {
                    try
                    {
                        // FromBase64String throws on invalid input. The catch logs it, keeps the
                        // previous content and lets loading go on, unlike a failing innerContent,
                        // which aborts the load.
                        this.content = Convert.FromBase64String(element.Value);
                    }
                    catch
                    {
                        new ErrorAndWarningLog(node.Name.LocalName).AddError(ErrorType.E_05_3_Format, element.Name.LocalName, true);
                    }
                }
                else
                {
                    new ErrorAndWarningLog(node.Name.LocalName).AddWarning(WarningType.W_04_Tag, element.Name.LocalName);
                }
            }
            return true;
        }
    }
}
