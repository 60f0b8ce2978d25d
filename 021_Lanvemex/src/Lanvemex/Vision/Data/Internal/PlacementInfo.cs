/*
 * Groups an optional grading-line calculator info, a list of knitting range placement entries and
 * a validity flag, and round-trips them through XML. Save writes the version as attribute V, the
 * calculator info as child s0, one child s1 per range entry and the flag as attribute s2. Load
 * reads the same names back and also accepts a version stored as v. The calculator info is created
 * on the first read of its property, so Save writes s0 only after something has read that property
 * or Load has set it.
 */
using Lanvemex.Components.Data.PatternData;
using static Lanvemex.Components.Data.PatternData.FileReport;
using GradingLineCalculatorInfo = Lanvemex.Vision.DataTypes.GpGradingLineCalculatorInfo;
using Lanvemex.Components.Data.PatternData.Tables;
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using Lanvemex.PatternMaker.Data.PatternData.Tables;

namespace Lanvemex.Vision.Data.Internal
{
    internal sealed class PlacementInfo
    {
        /// <summary>
        /// The member names are the XML names used by Save and Load: s0 and s1 are child elements,
        /// and s2 and V are attributes. v is only read, as a fallback version attribute. Renaming a
        /// member stops stored files from loading.
        /// </summary>
        private enum PlacementInfo_Properties
        {
            s0,
            s1,
            s2,
            v,
            V
        }

        /// <summary>
        /// Stays null until the GradingLineCalculatorInfo getter or Load creates it. Save treats
        /// null as "nothing to write" and skips s0.
        /// </summary>
        private GradingLineCalculatorInfo gradingLineCalculatorInfo;

        private bool valid;

        private readonly List<IKnittingRangePlacementData> knittingRangePlacementData = new List<IKnittingRangePlacementData>();

        /// <summary>
        /// Save casts every entry to KnittingRangePlacementData, so entries added through this list
        /// must be of that type, as the ones from CreateKnittingRangePlacementDataInstance are. Any
        /// other implementation makes Save throw InvalidCastException.
        /// </summary>
        public IList<IKnittingRangePlacementData> KnittingRangePlacementData
        {
            get
            {
                return knittingRangePlacementData;
            }
        }

        /// <summary>
        /// Returns a new entry without adding it to KnittingRangePlacementData; the caller must add
        /// it.
        /// </summary>
        public IKnittingRangePlacementData CreateKnittingRangePlacementDataInstance()
        {
            return new KnittingRangePlacementData(null);
        }

        public bool Valid
        {
            get
            {
                return valid;
            }
            set
            {
                valid = value;
            }
        }

        public IGradingLineCalculatorInfo GradingLineCalculatorInfo
        {
            get
            {
                if (gradingLineCalculatorInfo == null)
                {
                    gradingLineCalculatorInfo = new GradingLineCalculatorInfo();
                }
                return gradingLineCalculatorInfo;
            }
        }

        public XElement Save(IStorageSchema schema, XElement targetNode)
        {
            int version = schema.GetVersion(VisionSerializer.PlacementInfoSerializer);

            // Version V0 writes nothing and returns null instead of targetNode.
            if (version == (int)SerializerVersion.V0)
            {
                return null;
            }
            else if (version == (int)SerializerVersion.V1)
            {
                targetNode.SetAttributeValue(PlacementInfo_Properties.V, version);
                if (gradingLineCalculatorInfo != null)
                {
                    targetNode.AddSafe(gradingLineCalculatorInfo.Save(schema, new XElement(nameof(PlacementInfo_Properties.s0))));
                }
                foreach (IKnittingRangePlacementData rangePlacementData in KnittingRangePlacementData)
                {
                    targetNode.AddSafe(((KnittingRangePlacementData)rangePlacementData).Save(schema, new XElement(nameof(PlacementInfo_Properties.s1))));
                }
                targetNode.SetAttributeValue(PlacementInfo_Properties.s2, valid);
            }
            else
            {
                throw new NotImplementedException("version " + version + ": " + GetType().Name);
            }
            return targetNode;
        }

        public bool Load(XElement node)
        {
            // The version is taken from V, falling back to v. Without either, Load reports
            // NotDefined and returns false without reading anything.
            int? version = node.GetEnumAttributeValue(PlacementInfo_Properties.V);
            if (!version.HasValue)
            {
                version = node.GetEnumAttributeValue(PlacementInfo_Properties.v);
            }
            if (version.HasValue)
            {
                switch (version.Value)
                {
                    case (int)SerializerVersion.V1:
                        // Child elements are matched to the enum case-sensitively. Loading does
                        // not clear the range list, so loading into an instance that already holds
                        // entries appends to them, and a second s0 element replaces the first
                        // calculator info.
                        foreach (XElement element in node.Elements())
                        {
                            if (!Enum.TryParse(element.Name.LocalName, out PlacementInfo_Properties key))
                            {
                                node.Warning(element.Name.LocalName, WarningType.InvalidProperty);
                                continue;
                            }

                            switch (key)
                            {
                                case PlacementInfo_Properties.s0:
                                    gradingLineCalculatorInfo = new GradingLineCalculatorInfo();
                                    gradingLineCalculatorInfo.Load(element);
                                    break;

                                case PlacementInfo_Properties.s1:
                                    KnittingRangePlacementData rangePlacementData = new KnittingRangePlacementData(null);
                                    rangePlacementData.Load(element);
                                    knittingRangePlacementData.Add(rangePlacementData);
                                    break;

                                default:
                                    // Reached when a name such as s2, V or v appears as an
                                    // element.
                                    node.Warning(key.ToString());
                                    break;
                            }
                        }

                        foreach (XAttribute attribute in node.Attributes())
                        {
                            // Attributes are matched case-insensitively, and unknown names are
                            // skipped without a warning, unlike unknown child elements.
                            if (!Enum.TryParse(attribute.Name.LocalName, true, out PlacementInfo_Properties key))
                            {
                                continue;
                            }

                            switch (key)
                            {
                                case PlacementInfo_Properties.v:
                                case PlacementInfo_Properties.V:
                                continue;

                                case PlacementInfo_Properties.s2:
                                // A value that fails to parse reports an error, but loading
                                // continues and still returns true.
                                if (!attribute.Value.TryParse(out valid))
                                {
                                    node.Error(attribute.Name.LocalName, ErrorType.ReleaseSpecific);
                                }
                                break;

                                default:
                                node.Warning(attribute.ToString(), WarningType.InvalidProperty);
                                break;
                            }
                        }
                        break;

                    // Any version other than V1 reads nothing yet still returns true.
                    default:
                        break;
                }
            }
            else
            {
                node.Error(node.Name.ToString(), ErrorType.NotDefined);
                return false;
            }
            return true;
        }
    }
}
