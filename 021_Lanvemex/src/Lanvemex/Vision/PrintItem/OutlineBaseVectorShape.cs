/*
 * Groups six separate print items as parts under one shape item, whose own placement is the base
 * state. Each part is a plain print item sharing the shape's presenter, so a change to any part
 * refreshes the same collection. Public properties hand out the parts as writable items, while the
 * explicit interface members give read-only views. Save writes each part to its own named child
 * element plus an innerContent child for the shape. Load sends each child back to the matching
 * part.
 */
using System;
using System.Xml.Linq;
using Lanvemex.Components.Data.PatternData;
using static Lanvemex.Components.Data.PatternData.FileReport;
using Lanvemex.Components.Data.PatternData.PrintData;
using Lanvemex.Vision.Views.Translations.DataAccess;

namespace Lanvemex.Vision.PrintItem {
    internal sealed class OutlineBaseVectorShape : BasePrintItem, IPrintItemSingleShape, IPrintItemBase, IDataContract, IPrintItemSingleShapeRw, IPrintItemBaseRw {
        private BasePrintItem baseContourText;

        private BasePrintItem startText;

        private BasePrintItem summaryText;

        private BasePrintItem vector;

        private BasePrintItem marksText;

        private BasePrintItem knittingRangesText;

        /// <summary>
        /// Each part gets its own new Guid from the base constructor and the same customized flag
        /// as the shape.
        /// </summary>
        public OutlineBaseVectorShape(PrintItemCollection presenter, bool isCustomized = false) : base(presenter, isCustomized) {
            baseContourText = new BasePrintItem(presenter, isCustomized);
            startText = new BasePrintItem(presenter, isCustomized);
            summaryText = new BasePrintItem(presenter, isCustomized);
            vector = new BasePrintItem(presenter, isCustomized);
            marksText = new BasePrintItem(presenter, isCustomized);
            knittingRangesText = new BasePrintItem(presenter, isCustomized);
        }

        /// <summary>
        /// Re-declares Id with a public setter, so callers holding this type can assign the shape's
        /// id; the parts keep their own ids.
        /// </summary>
        public new Guid Id
        {
            get
            {
                return base.Id;
            }
            set
            {
                base.Id = value;
            }
        }

        /// <summary>
        /// Returns the stored item itself, not a copy, so changes made through it go straight into
        /// this shape.
        /// </summary>
        public IPrintItemBaseRw BaseContourText
        {
            get
            {
                return baseContourText;
            }
        }

        IPrintItemBase IPrintItemSingleShape.BaseContourText
        {
            get
            {
                return baseContourText;
            }
        }

        public IPrintItemBaseRw StartText
        {
            get
            {
                return startText;
            }
        }

        IPrintItemBase IPrintItemSingleShape.StartText
        {
            get
            {
                return startText;
            }
        }

        public IPrintItemBaseRw SummaryText
        {
            get
            {
                return summaryText;
            }
        }

        IPrintItemBase IPrintItemSingleShape.SummaryText
        {
            get
            {
                return summaryText;
            }
        }

        public IPrintItemBaseRw MarksText
        {
            get
            {
                return marksText;
            }
        }

        IPrintItemBase IPrintItemSingleShape.MarksText
        {
            get
            {
                return marksText;
            }
        }

        public IPrintItemBaseRw KnittingRangesText
        {
            get
            {
                return knittingRangesText;
            }
        }

        IPrintItemBase IPrintItemSingleShape.KnittingRangesText
        {
            get
            {
                return knittingRangesText;
            }
        }

        IPrintItemBase IPrintItemSingleShape.Vector
        {
            get
            {
                return baseContourText;
            }
        }

        public IPrintItemBaseRw Vector
        {
            get
            {
                return baseContourText;
            }
        }

        public IPrintItemSingleShapeRw GetWritable()
        {
            // The copy is built as a new shape rather than with MemberwiseClone, so the parts are
            // not shared: each is cloned separately and each clone is marked customized. The
            // values below are set through properties, so each one that differs from the new
            // shape's default calls Refresh. WindowId, Width, Height, HasText and IsFixed are not
            // copied and stay at their defaults.
            var result = new OutlineBaseVectorShape(Presenter, false);
            result.Id = Id;
            result.IsCustomized = true;
            result.IsHidden = IsHidden;
            result.Position = Position;
            result.Rotation = Rotation;
            result.Scaling = Scaling;
            // The six parts made by the constructor are replaced by clones of this shape's parts,
            // which keep their ids and values.
            result.baseContourText = baseContourText.LanvemexClone();
            result.startText = startText.LanvemexClone();
            result.summaryText = summaryText.LanvemexClone();
            result.marksText = marksText.LanvemexClone();
            result.knittingRangesText = knittingRangesText.LanvemexClone();
            result.vector = vector.LanvemexClone();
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
                throw new InvalidOperationException(GetType().Name + " unknown " + schemaVersion);
            }
            // Each part saves into its own element, and a part with nothing to write returns null,
            // which Add skips. This part's tag is written as baseCountourText, the same name Load
            // matches.
            targetNode.Add(baseContourText.Save(schema, new XElement("baseCountourText")));
            targetNode.Add(startText.Save(schema, new XElement("startText")));
            targetNode.Add(summaryText.Save(schema, new XElement("summaryText")));
            targetNode.Add(vector.Save(schema, new XElement("vector")));
            targetNode.Add(marksText.Save(schema, new XElement("marksText")));
            targetNode.Add(knittingRangesText.Save(schema, new XElement("knittingRangesText")));
            // vers is added only when at least one part was written. The shape's innerContent
            // child is added after this check.
            if (targetNode.HasElements)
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
            // Only child elements are read. The one attribute Save puts on the shape node is vers,
            // which GetVersion takes.
            RelevantVersion? version = node.GetVersion();
            if (version == null) {
                new ErrorAndWarningLog(node.Name.LocalName).AddError(ErrorType.E_02_Missing, node.Name.ToString(), true);
                return false;
            }
            if (version.Value != RelevantVersion.v2) {
                new ErrorAndWarningLog(node.Name.LocalName).AddWarning(WarningType.W_03_Version, true);
                return true;
            }
            // Children are handled in document order. The first part or innerContent that fails to
            // load ends the load with false, and parts loaded before it stay loaded. Each part's
            // element must carry its own vers, which that part's Save writes.
            foreach (XElement element in node.Elements()) {
                switch (element.Name.LocalName) {
                    case "innerContent":
                        if (base.Load(element))
                        {
                            break;
                        }
                        return false;
                    case "baseCountourText":
                        if (baseContourText.Load(element))
                        {
                            break;
                        }
                        return false;
                    case "startText":
                        if (startText.Load(element))
                        {
                            break;
                        }
                        return false;
                    case "summaryText":
                        if (summaryText.Load(element))
                        {
                            break;
                        }
                        return false;
                    case "vector":
                        if (vector.Load(element))
                        {
                            break;
                        }
                        return false;
                    case "marksText":
                        if (marksText.Load(element))
                        {
                            break;
                        }
                        return false;
                    case "knittingRangesText":
                        if (knittingRangesText.Load(element))
                        {
                            break;
                        }
                        return false;
                    // Unknown tags only raise a warning, so extra elements do not stop the load.
                    default:
                        new ErrorAndWarningLog(node.Name.LocalName).AddWarning(WarningType.W_04_Tag, element.Name.LocalName);
                        break;
                }
            }
            return true;
        }
    }
}
