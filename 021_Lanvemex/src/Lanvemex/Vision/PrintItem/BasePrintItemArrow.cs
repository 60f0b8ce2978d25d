/*
 * Adds an end point and an end style to a print item and serializes them around the shared
 * placement state. Save puts the arrow attributes on the given node and nests the base item's data
 * in an innerContent child. Load reads the attributes first, then hands that child back to the
 * base Load. Scale moves both ends.
 */
using System;
using System.Xml.Linq;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using static Lanvemex.Components.Data.PatternData.FileReport;
using Lanvemex.Components.Data.PatternData.PrintData;
using Lanvemex.Vision.Views.Translations.DataAccess;

namespace Lanvemex.Vision.PrintItem
{
    internal sealed class BasePrintItemArrow : BasePrintItem, IPrintItemArrow, IPrintItemBase, IDataContract, IPrintItemArrowRw, IPrintItemBaseRw
    {
        private PrintArrowEnds arrowEnds;

        private Position<double> endPosition;

        public BasePrintItemArrow(PrintItemCollection presenter, bool isCustomized = false) : base(presenter, isCustomized)
        {
        }

        public PrintArrowEnds ArrowEnds
        {
            get
            {
                return this.arrowEnds;
            }
            set
            {
                // Unlike the base setters, this one and EndPosition's refresh on every assignment,
                // even when the value is unchanged.
                this.arrowEnds = value;
                this.Presenter.Refresh();
            }
        }

        public Position<double> EndPosition
        {
            get
            {
                return this.endPosition;
            }
            set
            {
                this.endPosition = value;
                this.Presenter.Refresh();
            }
        }

        public IPrintItemArrowRw GetWritable()
        {
            // The shallow copy shares the presenter and id. Setting IsCustomized on it refreshes
            // the presenter when the flag was false.
            BasePrintItemArrow result = (BasePrintItemArrow)this.MemberwiseClone();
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
            // Only non-default arrow values become attributes. vers is added when at least one of
            // them was written, before the base data is appended.
            if (this.arrowEnds != PrintArrowEnds.None)
            {
                targetNode.SetAttributeValue("ends", this.arrowEnds);
            }
            if (this.endPosition != Position<double>.Empty)
            {
                targetNode.SetAttributeValue("e", this.endPosition);
            }
            if (targetNode.HasAttributes)
            {
                targetNode.SetAttributeValue("vers", (int)schemaVersion);
            }
            // The base data lives in its own innerContent child, which carries its own vers. If
            // the base writes nothing it returns null, and Add drops it.
            targetNode.Add(base.Save(schema, new XElement("innerContent")));
            // The node is dropped only if neither arrow attributes nor an innerContent child were
            // written.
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
            // Attributes are read before child elements, so the arrow values are set before the
            // base load runs. A bad ends or e value is logged and loading continues. The end
            // position keeps its previous value because the parse goes to a local first.
            foreach (XAttribute attribute in node.Attributes())
            {
                string localName = attribute.Name.LocalName;
                if (localName == "ends")
                {
                    if (!Enum.TryParse(attribute.Value, out this.arrowEnds))
                    {
                        new ErrorAndWarningLog(node.Name.LocalName)
                        {
                            AttributeName = attribute.Name.LocalName
                        }.AddError(ErrorType.E_05_3_Format, false);
                    }
                }
                else if (localName == "e")
                {
                    Position<double> posD;
                    if (Position<double>.TryParse(attribute.Value, out posD))
                    {
                        this.endPosition = posD;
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
                // A failing base load aborts the whole arrow load; unknown child tags only raise a
                // warning.
                if (element.Name.LocalName == "innerContent")
                {
                    if (!base.Load(element))
                    {
                        return false;
                    }
                }
                else
                {
                    new ErrorAndWarningLog(node.Name.LocalName).AddWarning(WarningType.W_04_Tag, element.Name.LocalName);
                }
            }
            return true;
        }

        public override void Scale(double xScale, double yScale)
        {
            // The end point is scaled the same way as the start: end (4, 6) scaled by (3, 2) gives
            // (12, 12). Each of the two position setters calls Refresh.
            this.EndPosition = new Position<double>(this.EndPosition.X * xScale, this.EndPosition.Y * yScale);
            base.Scale(xScale, yScale);
        }
    }
}
