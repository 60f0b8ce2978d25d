/*
 * Holds a signed racking value plus two instruction enums, max and relation, for a pattern control
 * entry, and carries them between memory, XML attributes and space-separated text. Each property
 * setter clears IsEmpty. Save writes the version into c0, then the template attributes, then all
 * three fields only when the instance is not empty; Load reads the version back through
 * ReadVersion(c0) before parsing those attributes. Parse and Load write the fields directly and so
 * leave IsEmpty alone. Equality and hashing use all three fields plus IsEmpty, while Equals on a
 * boxed int looks at the value alone.
 */
namespace Lanvemex.Components.Data.PatternData.State
{
    #region Using Directives

    using System;
    using System.Xml.Linq;
    using Lanvemex.Components.Data;
    using static Lanvemex.Components.Data.PatternData.FileReport;
    using static Lanvemex.Components.Data.PatternData.FileReport;
    using A;
    using Lanvemex.Vision;

    #endregion

    internal sealed class ControlDataRackingRearValue : ControlDataBase,
        IControlDataRackingRearValue, IControlDataRackingRearValueRw
    {
        #region Constants and Enums

        /// <summary>
        /// These are the XML attribute names. Save uses the long names value, rackingmaxinstruction
        /// and rackingrelationinstruction, while Load also accepts c1 and c2 for the two
        /// instructions. Matching ignores case, and unmatched names are skipped without a warning.
        /// </summary>
        private enum NestedElementNames
        {
            c0,
            value,
            c1,
            rackingmaxinstruction,
            c2,
            rackingrelationinstruction,
            v,
        }

        #endregion

        /// <summary>
        /// Range -128 to 127; read from the value attribute and from the first word of Parse text.
        /// </summary>
        private sbyte fValue;
        /// <summary>
        /// Both instruction fields start at their enum's zero value and are still written on every
        /// non-empty Save even if never set.
        /// </summary>
        private IControlDataEnums.RackingMax fRackingMaxInstruction;
        private IControlDataEnums.RackingRelation fRackingRelationInstruction;

        #region Constructors

        public ControlDataRackingRearValue()
        {
        }

        /// <summary>
        /// Sets only the value; both instructions keep their zero values.
        /// </summary>
        public ControlDataRackingRearValue(sbyte aValue) : base(false)
        {
            this.fValue = aValue;
        }

        #endregion

        #region IControlDataRackingRearValue

        public IControlDataRackingRearValueRw GetWriteable()
        {
            return this.IsWriteable
                ? (IControlDataRackingRearValueRw)LanvemexClone()
                : this;
        }

        public override ControlDataKind Kind => ControlDataKind.RackingRearValue;

        public sbyte Value
        {
            get => this.fValue;
            // Each of the three setters clears IsEmpty, so setting any single field makes the
            // whole instance non-default and makes Save write all three.
            set {
                this.fValue = value;
                IsEmpty = false;
            }
        }

        public IControlDataEnums.RackingMax RackingMaxInstruction
        {
            get => this.fRackingMaxInstruction;
            set {
                this.fRackingMaxInstruction = value;
                IsEmpty = false;
            }
        }

        public IControlDataEnums.RackingRelation RackingRelationInstruction
        {
            get => this.fRackingRelationInstruction;
            set {
                this.fRackingRelationInstruction = value;
                IsEmpty = false;
            }
        }

        public override XElement Save(IStorageSchema schema, XElement targetNode)
        {
            int nVersion = schema.GetVersion(StorageComponent.State);
            if (nVersion == 0)
                //do not save this contract
                return null;
            // c0 is written before the switch, so an empty instance, or one saved with a non-zero
            // version other than 1, still returns targetNode carrying the version.
            targetNode.SetAttributeValue(NestedElementNames.c0.ToString(), nVersion);
            switch (nVersion)
            {
                case 1:
                {
                    // Template attributes are written for empty instances too; only the three
                    // field attributes depend on IsEmpty.
                    SaveTemplateAttributes(nVersion, targetNode);
                    if (!this.IsEmpty)
                    {
                        targetNode.SetAttributeValue(NestedElementNames.value.ToString(),
                                                         this.fValue);
                        targetNode.SetAttributeValue(
                            NestedElementNames.rackingmaxinstruction.ToString(),
                            this.fRackingMaxInstruction);
                        targetNode.SetAttributeValue(
                            NestedElementNames.rackingrelationinstruction.ToString(),
                            this.fRackingRelationInstruction);
                    }

                    break;
                }
            }

            return targetNode;
        }

        public override bool Load(XElement node)
        {
            // A node without a version makes Load return false; any version other than 1 records a
            // warning and returns true with the fields unchanged.
            int? nVersion = node.ReadVersion(NestedElementNames.c0);
            if (!nVersion.HasValue)
                return false;
            switch (nVersion.GetValueOrDefault())
            {
                case 1:
                {
                    // The base load decides IsEmpty, and only a non-default instance reads its
                    // three fields.
                    LoadTemplateAttributes(nVersion.GetValueOrDefault(), node);
                    if (!this.IsEmpty)
                    {
                        //bug 18957 if this is Default, no need to load me
                        //load attributes from node, and put errors or warnings into context
                        //if there is extraneous attributes, put warnings into context
                        //if there is unacceptable attributes, put errors into context
                        foreach (var attr in node.Attributes())
                            if (Enum.TryParse(attr.Name.LocalName,
                                              ignoreCase: true,
                                              out NestedElementNames eNext))
                                switch (eNext)
                                {
                                    // c0 carries the version and is skipped here; only value is
                                    // parsed into the value.
                                    case NestedElementNames
                                        .c0:
                                        break;
                                        // SByteParser.TryParse takes the field by ref; a failed
                                        // parse records an error and the loop continues with the
                                        // next attribute.
                                        case NestedElementNames
                                            .value:
                                        if (!SByteParser.TryParse(attr.Value, ref this.fValue))
                                            FileReport.AddError(node.Name.LocalName, attr.Name.LocalName, ErrorType.PropertyXmlAttributeInvalid, false);
                                        break;
                                    // c1 shares this branch, so either name fills the same field;
                                    // if both are present, the one later in attribute order wins.
                                    case NestedElementNames
                                        .c1:
                                        case NestedElementNames
                                            .rackingmaxinstruction:
                                        if (!Enum.TryParse(attr.Value,
                                                           out this.fRackingMaxInstruction))
                                            FileReport.AddError(node.Name.LocalName, attr.Name.LocalName, ErrorType.PropertyXmlAttributeInvalid, false);
                                        break;
                                    // c2 shares this branch with rackingrelationinstruction in the
                                    // same way, with the later attribute winning.
                                    case NestedElementNames
                                        .c2:
                                        case NestedElementNames
                                            .rackingrelationinstruction:
                                        if (!Enum.TryParse(attr.Value,
                                                           out this.fRackingRelationInstruction))
                                            FileReport.AddError(node.Name.LocalName, attr.Name.LocalName, ErrorType.PropertyXmlAttributeInvalid, false);
                                        break;
                                    case NestedElementNames
                                        .v:
                                        break;
                                    default:
                                        FileReport.AddWarning(node.Name.LocalName, attr.Name.LocalName, WarningType.PropertyXmlAttributeUnknown);
                                        break;
                                }
                    }
                    else
                        break;
                    break;
                }
                default:
                    FileReport.AddWarning(node.Name.LocalName, TransactionClient.TemplateAttribute, WarningType.ReadingUnknownVersionField);
                    break;
            }

            return true;
        }


        #endregion

        #region ControlDataBase Overrides

        public override bool Parse(string text)
        {
            // The text is split on single spaces. The first word is the value, the optional second
            // the max instruction and the optional third the relation instruction; further words
            // are ignored. For example "5 1 2" sets value 5, max to the member numbered 1 and
            // relation to the member numbered 2.
            string[] wds = text.Split(' ');
            // Fields are assigned as each word parses. A failure on the second or third word
            // returns false with the earlier fields already changed and the failing enum field
            // reset to zero by Enum.TryParse. IsEmpty is not touched.
            if (!SByteParser.TryParse(wds[0], ref this.fValue))
                return false;
            if (wds.Length > 1)
                if (!Enum.TryParse(wds[1], out this.fRackingMaxInstruction))
                    return false;
            if (wds.Length > 2)
                if (!Enum.TryParse(wds[2],
                                   out this.fRackingRelationInstruction))
                    return false;
            return true;
        }

        #endregion

        #region Operators

        /// <summary>
        /// Equality operator. Efficiently compares two objects to determine if
        /// they are the same instance or have the same Values
        /// </summary>
        public static bool operator ==(ControlDataRackingRearValue a,
            ControlDataRackingRearValue b)
        {
            if (ReferenceEquals(a, b))
                return true;
            if (a is null || b is null)
                return false;

            // Equality needs all three fields and IsEmpty to match.
            if (a.fValue == b.fValue
                && a.fRackingMaxInstruction == b.fRackingMaxInstruction
                && a.fRackingRelationInstruction == b.fRackingRelationInstruction)
                return a.IsEmpty == b.IsEmpty;
            return false;
        }

        /// <summary>
        /// Inequality operator. Efficiently compares two objects to determine if
        /// they are NOT the same instance and have the same Values
        /// </summary>
        public static bool operator !=(ControlDataRackingRearValue a,
            ControlDataRackingRearValue b)
        {
            return !(a == b);
        }

        public override bool Equals(object obj)
        {
            var another = obj as ControlDataRackingRearValue;
            if (another == null)
            {
                // Only a boxed int reaches EqualsValue, so an empty and a non-empty instance can
                // both equal the same int.
                if (obj is int objValue)
                    return EqualsValue(objValue);
                return false;
            }

            return this == another;
        }

        /// <summary>
        /// An int is compared with the value only; both instructions and IsEmpty are ignored.
        /// </summary>
        public override bool EqualsValue(int compValue)
        {
            return compValue == this.fValue;
        }

        public override int GetHashCode()
        {
            // Packs the fields into one int: the value shifted left 12, the relation byte shifted
            // left 6, and the max byte in the low bits. For example, value 3, relation 2 and max 1
            // give 12288 | 128 | 1 = 12417. Empty instances all hash to -1.
            return this.IsEmpty
                ? -1
                : (this.fValue << 12) |
                  ((byte)this.fRackingRelationInstruction << 6) |
                  ((byte)this.fRackingMaxInstruction);
        }

        #endregion
    }
}
