namespace Lanvemex.Components.Data.PatternData.State
{
    #region Using Directives

    using System;
    using System.Xml.Linq;
    using static Lanvemex.Components.Data.PatternData.FileReport;
    using Lanvemex.Components.Data.PatternData.State;
    using A;

    #endregion

    /// <summary>
    /// Per-stitch control holding the rear racking type enum, stored under short attribute names
    /// that are matched by NestedElementNames.
    /// </summary>
    internal sealed class ControlDataRackingRearType : ControlDataBase,
        IControlDataRackingRearType, IControlDataRackingRearTypeRw
    {
        #region Constants and Enums

        /// <summary>
        /// The member names are the XML attribute names; renaming one changes the file format.
        /// </summary>
        private enum NestedElementNames
        {
            c0,
            value,
            v,
        }

        #endregion

        private IControlDataEnums.RackingType fType;

        #region Constructors

        /// <summary>
        /// There is only a parameterless constructor, so fType starts at the enum's zero value
        /// until it is set or loaded.
        /// </summary>
        public ControlDataRackingRearType()
        {
        }

        #endregion

        #region Operators

        /// <summary>
        /// Equality operator. Efficiently compares two objects to determine if
        /// they are the same instance or have the same Values
        /// </summary>
        public static bool operator ==(ControlDataRackingRearType a,
            ControlDataRackingRearType b)
        {
            if (ReferenceEquals(a, b))
                return true;
            if (a is null || b is null)
                return false;

            // Instances are equal when the type and the IsDefault flag both match.
            if (a.fType == b.fType)
                return a.IsDefault == b.IsDefault;

            return false;
        }

        /// <summary>
        /// Inequality operator. Efficiently compares two objects to determine if
        /// they are NOT the same instance and have the same Values
        /// </summary>
        public static bool operator !=(ControlDataRackingRearType a,
            ControlDataRackingRearType b)
        {
            return !(a == b);
        }

        #endregion

        #region IControlDataRackingRearType

        public IControlDataRackingRearTypeRw GetWriteable()
        {
            return this.IsReadOnly
                ? (IControlDataRackingRearTypeRw)CloneReadWrite()
                : this;
        }

        public override ControlDataKind Kind => ControlDataKind.RackingRearType;

        public IControlDataEnums.RackingType RackingType
        {
            get => this.fType;
            set {
                this.fType = value;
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
            // The version is written as attribute c0 before the switch, so even an unhandled
            // version leaves a non-empty node; this method never returns null after this point.
            targetNode.SafeSetAttributeValue(NestedElementNames.c0, nVersion);
            switch (nVersion)
            {
                case DataVersionBundles.V4_2_RackingFeatures:
                {
                    base.Save(nVersion, targetNode);
                    // A default instance keeps only the version and base attributes and does not
                    // write value.
                    if (!this.IsDefault)
                        targetNode.SafeSetAttributeValue(NestedElementNames.value,
                                                         this.fType);
                    break;
                }
            }

            return targetNode;
        }

        public override bool Load(XElement node)
        {
            // Load reads the version from c0, matching Save; a node without it is rejected with
            // false.
            int? nVersion = node.SafeGetAttributeValue(NestedElementNames.c0);
            if (!nVersion.SafeHasValueT())
                return false;
            switch (nVersion.GetValueOrDefaultT())
            {
                case DataVersionBundles.V4_2_RackingFeatures:
                {
                    base.Load(nVersion.GetValueOrDefaultT(), node);
                    // The type is read only for non-default instances, which keeps it consistent
                    // with Save skipping value for defaults.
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
                                    // Attribute names are matched ignoring case through the enum;
                                    // a name not in the enum is skipped without a warning.
                                    case NestedElementNames
                                        .c0:
                                    case NestedElementNames
                                        .value:
                                        if (!Enum.TryParse(attr.Value,
                                                           out this.fType))
                                            attr.ReportError(node
                                                .GetFileContext(DR.InstanceData));
                                        break;
                                    case NestedElementNames.v:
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
            return Enum.TryParse(text, out this.fType);
        }

        #endregion

        #region Object Overrides

        public override bool Equals(object obj)
        {
            var another = obj as ControlDataRackingRearType;
            if (another == null)
            {
                if (obj is int objValue)
                    return EqualsValue(objValue);
                return false;
            }

            return this == another;
        }

        public override bool EqualsValue(int compValue)
        {
            // An int is compared with the type cast to byte, ignoring IsDefault.
            return compValue == (byte)this.fType;
        }

        public override int GetHashCode()
        {
            // Default instances hash to -1; otherwise the hash is the enum's byte value.
            return this.IsDefault
                ? -1
                : (byte)this.fType;
        }

        #endregion
    }
}
