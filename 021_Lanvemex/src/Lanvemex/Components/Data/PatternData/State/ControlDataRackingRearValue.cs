namespace Lanvemex.Components.Data.PatternData.State
{
    #region Using Directives

    using System;
    using System.Xml.Linq;
    using Lanvemex.Components.Data;
    using static Lanvemex.Components.Data.PatternData.FileReport;
    using static Lanvemex.Components.Data.PatternData.FileReport;
    using A;

    #endregion

    /// <summary>
    /// Per-stitch control holding the rear racking value together with its max and relation
    /// instructions; all three are saved, compared and hashed together.
    /// </summary>
    internal sealed class ControlDataRackingRearValue : ControlDataBase,
        IControlDataRackingRearValue, IControlDataRackingRearValueRw
    {
        #region Constants and Enums

        /// <summary>
        /// The member names are the attribute names; c0 carries the version, and c1 and c2 are also
        /// accepted when loading.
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

        private sbyte fValue;
        private IControlDataEnums.RackingMax fRackingMaxInstruction;
        private IControlDataEnums.RackingRelation fRackingRelationInstruction;

        #region Constructors

        public ControlDataRackingRearValue()
        {
        }

        /// <summary>
        /// The value constructor sets only the sbyte and passes noZZ; both instructions start at
        /// their enum zero values.
        /// </summary>
        public ControlDataRackingRearValue(sbyte aValue) : base(noZZ: true)
        {
            this.fValue = aValue;
        }

        #endregion

        #region IControlDataRackingRearValue

        public IControlDataRackingRearValueRw GetWriteable()
        {
            return this.IsReadOnly
                ? (IControlDataRackingRearValueRw)CloneReadWrite()
                : this;
        }

        public override ControlDataKind Kind => ControlDataKind.RackingRearValue;

        public sbyte Value
        {
            get => this.fValue;
            set {
                this.fValue = value;
                CheckWhetherReplaceDefaultWithThis();
            }
        }

        public IControlDataEnums.RackingMax RackingMaxInstruction
        {
            get => this.fRackingMaxInstruction;
            set {
                this.fRackingMaxInstruction = value;
                CheckWhetherReplaceDefaultWithThis();
            }
        }

        public IControlDataEnums.RackingRelation RackingRelationInstruction
        {
            get => this.fRackingRelationInstruction;
            set {
                this.fRackingRelationInstruction = value;
                CheckWhetherReplaceDefaultWithThis();
            }
        }

        public override XElement Save(IStorageSchema schema, XElement targetNode)
        {
            int nVersion = schema.GetSavingVersion(DataVersionBundles
                .BundledControlDataContracts);
            if (nVersion == DataVersionBundles.V4_NULL)
                //do not save this contract
                return null;
            // The version goes into c0 first, so the returned node always has at least that
            // attribute, even for a default instance.
            targetNode.SafeSetAttributeValue(NestedElementNames.c0, nVersion);
            switch (nVersion)
            {
                case DataVersionBundles.V4_2_RackingFeatures:
                {
                    base.Save(nVersion, targetNode);
                    // All three fields are written together and only when the instance is not
                    // default.
                    if (!this.IsDefault)
                    {
                        targetNode.SafeSetAttributeValue(NestedElementNames.value,
                                                         this.fValue);
                        targetNode.SafeSetAttributeValue(
                            NestedElementNames.rackingmaxinstruction,
                            this.fRackingMaxInstruction);
                        targetNode.SafeSetAttributeValue(
                            NestedElementNames.rackingrelationinstruction,
                            this.fRackingRelationInstruction);
                    }

                    break;
                }
            }

            return targetNode;
        }

        public override bool Load(XElement node)
        {
            int? nVersion = node.SafeGetAttributeValue(NestedElementNames.c0);
            if (!nVersion.SafeHasValueT())
                return false;
            switch (nVersion.GetValueOrDefaultT())
            {
                case DataVersionBundles.V4_2_RackingFeatures:
                {
                    // The base load decides IsDefault, and only a non-default instance reads its
                    // three fields.
                    base.Load(nVersion.GetValueOrDefaultT(), node);
                    if (!this.IsDefault)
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
                                    // c0 falls through to value here, so the value parse also runs
                                    // on the version attribute as well as on value.
                                    case NestedElementNames
                                        .c0:
                                        case NestedElementNames
                                            .value:
                                        if (!attr.Value.BBSCS(ref this.fValue))
                                            attr.ReportError(node
                                                .GetFileContext(DR.InstanceData));
                                        break;
                                    // c1 and rackingmaxinstruction both parse into the max
                                    // instruction; a failed parse is reported and loading
                                    // continues.
                                    case NestedElementNames
                                        .c1:
                                        case NestedElementNames
                                            .rackingmaxinstruction:
                                        if (!Enum.TryParse(attr.Value,
                                                           out this.fRackingMaxInstruction))
                                            attr.ReportError(node
                                                .GetFileContext(DR.InstanceData));
                                        break;
                                    // c2 and rackingrelationinstruction both parse into the
                                    // relation instruction.
                                    case NestedElementNames
                                        .c2:
                                        case NestedElementNames
                                            .rackingrelationinstruction:
                                        if (!Enum.TryParse(attr.Value,
                                                           out this.fRackingRelationInstruction))
                                            attr.ReportError(node
                                                .GetFileContext(DR.InstanceData));
                                        break;
                                    case NestedElementNames
                                        .v:
                                        break;
                                    default:
                                        attr.ReportWarning(node
                                            .GetFileContext(DR.InstanceData));
                                        break;
                                }
                    else
                        break;
                    break;
                }
                default:
                    node.ReportVersionNotInManifest(suchAllowed: true,
                        context: node.GetFileContext(DR.InstanceData));
                    break;
            }

            return true;
        }


        #endregion

        #region ControlDataBase Overrides

        public override bool Parse(string text)
        {
            // Text is split on single spaces in the form "value [max] [relation]", for example "-4
            // A B"; missing later words keep their current values.
            string[] wds = text.Split(' ');
            // An empty string still gives one word, so its value parse decides the result. A
            // failure returns false, and fields parsed before it stay changed.
            if (!wds[0].BBSCS(ref this.fValue))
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

            // Equality needs all three fields and IsDefault to match.
            if (a.fValue == b.fValue
                && a.fRackingMaxInstruction == b.fRackingMaxInstruction
                && a.fRackingRelationInstruction == b.fRackingRelationInstruction)
                return a.IsDefault == b.IsDefault;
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
                if (obj is int objValue)
                    return EqualsValue(objValue);
                return false;
            }

            return this == another;
        }

        /// <summary>
        /// An int is compared with the value only; both instructions and IsDefault are ignored.
        /// </summary>
        public override bool EqualsValue(int compValue)
        {
            return compValue == this.fValue;
        }

        public override int GetHashCode()
        {
            // The value is shifted left 12 and the relation left 6, and the max goes in the low
            // bits. For example value 2, relation 1 and max 3 give 8192|64|3 = 8259. A negative
            // value sign-extends into the high bits.
            return this.IsDefault
                ? -1
                : (this.fValue << 12) |
                  ((byte)this.fRackingRelationInstruction << 6) |
                  ((byte)this.fRackingMaxInstruction);
        }

        #endregion
    }
}
