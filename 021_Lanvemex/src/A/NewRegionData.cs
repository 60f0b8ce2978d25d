/*
 * Keeps a region's width, height, color, knitting technology, filling knitting element,
 * comb-and-clamp data and start data. Each property setter compares the new value with the current
 * one and, only when it differs, stores it and raises Changed. Save writes a version 1 node that
 * leaves out default values and nests the comb-and-clamp and start data as child elements. Load
 * reads such a node back by writing the fields directly, so it raises no Changed events.
 */
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Config;
using Lanvemex.Components.Data.PatternData.Start;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Infrastructure;
using System;
using System.Xml.Linq;
using ErrorType = Lanvemex.Components.Data.PatternData.FileReport.ErrorType;
using WarningType = Lanvemex.Components.Data.PatternData.FileReport.WarningType;

namespace A
{
    internal sealed class NewRegionData : INewRegionData, IDataContract, IModifyEnqueue
    {
        /// <summary>
        /// Created once in the constructor with this instance passed in, and readonly, unlike the
        /// comb-and-clamp data, which has a setter.
        /// </summary>
        private readonly IStartDataRef startDataRef;
        private Lanvemex.Components.Data.Key16 color;
        private ICombAndClampDataRw combAndClampData;
        private UnionKeyOrId fillingKnittingElement;
        private int height;
        private int width;
        private KnittingTechnology knittingTechnology;
        private readonly WeakEvent changed = new WeakEvent();

        public NewRegionData()
        {
            // Load later calls combAndClampData.Load, so this field has to be non-null by then.
            DAB.J(this, new CombAndClampData());
            startDataRef = new Lanvemex.Cms.Cofa.StartData(this);
        }

        public event EventHandler<EventArgs<NewRegionDataProperties>> Changed
        {
            add => TNR.J(changed, value);
            remove => XNR.J(changed, value);
        }

        public Lanvemex.Components.Data.Key16 Color
        {
            get => color;
            set
            {
                // Colors are compared by Key alone, so a value differing only outside Key is
                // ignored and raises nothing.
                if (color.Key == value.Key)
                    return;
                color = value;
                RaiseChanged(NewRegionDataProperties.Color);
            }
        }

        public ICombAndClampDataRw CombAndClampDataRw
        {
            get => combAndClampData;
            set
            {
                // Interface operands make this a reference comparison: assigning the same instance
                // is a no-op, while an equal but separate instance is stored and raises Changed.
                if (combAndClampData == value)
                    return;
                combAndClampData = value;
                RaiseChanged(NewRegionDataProperties.CombAndClampDataRw);
            }
        }

        public UnionKeyOrId FillingKnittingElement
        {
            get => fillingKnittingElement;
            set
            {
                if (!EKE.J(fillingKnittingElement, value))
                    return;
                fillingKnittingElement = value;
                RaiseChanged(NewRegionDataProperties.FillingKnittingElement);
            }
        }

        public int Height
        {
            get => height;
            set
            {
                if (height == value)
                    return;
                height = value;
                RaiseChanged(NewRegionDataProperties.Height);
            }
        }

        public int Width
        {
            get => width;
            set
            {
                if (width == value)
                    return;
                width = value;
                RaiseChanged(NewRegionDataProperties.Width);
            }
        }

        public bool IsEmpty
        {
            get
            {
                // Either dimension at zero makes the region empty, e.g. 12 wide by 0 high;
                // negative sizes do not count as empty.
                return width == 0 || height == 0;
            }
        }

        public KnittingTechnology KnittingTechnology
        {
            get => knittingTechnology;
            set
            {
                if (knittingTechnology == value)
                    return;
                knittingTechnology = value;
                RaiseChanged(NewRegionDataProperties.KnittingTechnology);
            }
        }

        public IStartDataRef StartDataRef => startDataRef;

        public void SetModified()
        {
        }

        private void RaiseChanged(NewRegionDataProperties property)
        {
            NNR.J(changed, new object[] { this, JAB.J(property) });
        }

        public XElement Save(IStorageSchema schema, XElement targetNode)
        {
            // A schema version of 0 skips the region and returns null; only version 1 can be
            // written, and any other version throws.
            int version = ZZQ.J(schema, UOV.NewRegionData);
            if (version != 0)
            {
                if (version == 1)
                {
                    // Values at their defaults (AllNeedles, color key 0, zero width or height) are
                    // omitted; Load leaves a field untouched when its attribute is absent, so a
                    // round trip restores them only into an instance still holding those defaults.
                    if (knittingTechnology != KnittingTechnology.AllNeedles)
                        targetNode.SetAttributeValue("KnittingTechnology", knittingTechnology);
                    if (!JCT.J(ref fillingKnittingElement))
                        targetNode.SetAttributeValue("FillingKnittingElement", fillingKnittingElement);
                    if (color.Key != 0)
                        targetNode.SetAttributeValue("Color", color);
                    if (width != 0)
                        targetNode.SetAttributeValue("Width", width);
                    if (height != 0)
                        targetNode.SetAttributeValue("Height", height);
                    if (combAndClampData != null)
                        targetNode.Add(combAndClampData.Save(schema, new XElement("CombAndClampDataRw")));
                    // Whether the start data child is written depends on the JCT.J check of the
                    // key VCT.J takes from it, the same check used for the filling knitting
                    // element above.
                    UnionKeyOrId startKey = VCT.J(startDataRef);
                    if (!JCT.J(ref startKey))
                        targetNode.Add(startDataRef.Save(schema, new XElement("StartDataRef")));
                    // CZL.J is evaluated again below, after SchemaVersion may have been added, to
                    // decide whether the node or null is returned.
                    if (SUI.J(targetNode) || CZL.J(targetNode))
                        targetNode.SetAttributeValue("SchemaVersion", version);
                }
                else
                {
                    throw new ArgumentOutOfRangeException(GetType().Name + " is not a valid value for " + version);
                }
                return !CZL.J(targetNode) ? null : targetNode;
            }
            return null;
        }

        public bool Load(XElement node)
        {
            // Load passes null to EIA.J where Save uses a schema entry; a node for which EIA.J
            // yields no version fails the load.
            int? version = EIA.J(node, null);
            if (!version.HasValue)
                return false;
            if (version.Value == 1)
            {
                foreach (XAttribute attribute in node.Attributes())
                {
                    string localName = attribute.Name.LocalName;
                    // Attribute names are matched exactly and case-sensitively, and each value is
                    // parsed straight into its field, bypassing the setters.
                    switch (localName)
                    {
                        case "KnittingTechnology":
                            // A failed TryParse still overwrites the out field with its default:
                            // Width="abc" leaves width at 0 and IsEmpty true, and the failure is
                            // only reported.
                            if (!Enum.TryParse<KnittingTechnology>(attribute.Value, out knittingTechnology))
                                TCY.J(node.Name.LocalName, attribute.Name.LocalName, ErrorType.InvalidAttributeValue, false);
                            break;
                        case "FillingKnittingElement":
                            if (!AJQ.J(attribute.Value, out fillingKnittingElement))
                                TCY.J(node.Name.LocalName, attribute.Name.LocalName, ErrorType.InvalidAttributeValue, false);
                            break;
                        case "Color":
                            if (!KZQ.J(attribute.Value, out color))
                                TCY.J(node.Name.LocalName, attribute.Name.LocalName, ErrorType.InvalidAttributeValue, false);
                            break;
                        case "Width":
                            if (!int.TryParse(attribute.Value, out width))
                                TCY.J(node.Name.LocalName, attribute.Name.LocalName, ErrorType.InvalidAttributeValue, false);
                            break;
                        case "Height":
                            if (!int.TryParse(attribute.Value, out height))
                                TCY.J(node.Name.LocalName, attribute.Name.LocalName, ErrorType.InvalidAttributeValue, false);
                            break;
                        case "SchemaVersion":
                            // SchemaVersion, which Save writes, is accepted here rather than
                            // reported as unknown.
                            break;
                        default:
                            EZQ.J(node.Name.LocalName, attribute.Name.LocalName, WarningType.UnknownAttribute);
                            break;
                    }
                }
                foreach (XElement element in node.Elements())
                {
                    string localName = element.Name.LocalName;
                    if (localName == "CombAndClampDataRw")
                    {
                        // A failing child load returns false at once; attributes parsed above stay
                        // applied.
                        if (!combAndClampData.Load(element))
                            return false;
                    }
                    else if (localName == "StartDataRef")
                    {
                        if (!startDataRef.Load(element))
                            return false;
                    }
                    else
                        EZQ.J(node.Name.LocalName, element.Name.LocalName, WarningType.UnknownElement);
                }
            }
            else
                TCY.J(node.Name.LocalName, "SchemaVersion", ErrorType.UnsupportedSchemaVersion, false);
            // An unsupported version is reported but still returns true, with every field left as
            // it was.
            return true;
        }
    }
}
