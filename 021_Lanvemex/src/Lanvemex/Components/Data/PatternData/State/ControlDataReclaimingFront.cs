namespace Lanvemex.Components.Data.PatternData.State
{
    #region Using Directives

    using System;
    using System.Xml.Linq;
    using static Lanvemex.Components.Data.PatternData.FileReport;
    using static Lanvemex.Components.Data.PatternData.FileReport;
    using A;

    #endregion

    /// <summary>
    /// Per-stitch control holding a Key16 for reclaiming on the front, with the
    /// RackingReclaimingFront kind.
    /// </summary>
    internal sealed class ControlDataReclaimingFront : ControlDataBase,
        IControlDataReclaimingFront, IControlDataReclaimingFrontRw
    {
        private Key16 fKey;

        #region Constructors

        public ControlDataReclaimingFront()
        {
        }

        /// <summary>
        /// The key constructor passes noZZ to the base, unlike the parameterless one.
        /// </summary>
        public ControlDataReclaimingFront(Key16 aControl) : base(noZZ: true)
        {
            this.fKey = aControl;
        }

        #endregion

        #region IControlDataReclaimingFront

        public IControlDataReclaimingFrontRw GetWriteable()
        {
            // A read-only instance returns a read-write clone; callers must use the returned
            // object.
            return this.IsReadOnly
                ? (IControlDataReclaimingFrontRw)CloneReadWrite()
                : this;
        }

        public override ControlDataKind Kind => ControlDataKind.RackingReclaimingFront;

        public Key16 Key
        {
            get => this.fKey;
            set {
                this.fKey = value;
                // Setting the key re-checks whether this instance should replace the default.
                CheckWhetherReplaceDefaultWithThis();
            }
        }

        #endregion

        #region Operators

        /// <summary>
        /// Equality operator. Efficiently compares two objects to determine if
        /// they are the same instance or have the same Values
        /// </summary>
        public static bool operator ==(ControlDataReclaimingFront a,
            ControlDataReclaimingFront b)
        {
            if (ReferenceEquals(a, b))
                return true;
            if (a is null || b is null)
                return false;

            // Equality needs Key and the IsDefault flag to match.
            if (a.fKey.Key == b.fKey.Key)
                return a.IsDefault == b.IsDefault;

            return false;
        }

        /// <summary>
        /// Inequality operator. Efficiently compares two objects to determine if
        /// they are NOT the same instance and have the same Values
        /// </summary>
        public static bool operator !=(ControlDataReclaimingFront a,
            ControlDataReclaimingFront b)
        {
            return !(a == b);
        }

        #endregion

        #region Object Overrides

        public override XElement Save(IStorageSchema schema, XElement targetNode)
        {
            int nVersion = schema.GetSavingVersion(DataVersionBundles
                .BundledControlDataContracts);
            // V4_NULL excludes this contract, so nothing is saved.
            if (nVersion == DataVersionBundles.V4_NULL)
                //do not save this contract
                return null;
            switch (nVersion)
            {
                case DataVersionBundles.V4_2_RackingFeatures:
                {
                    // A default instance writes nothing, so an empty node comes back as null.
                    if (!this.IsDefault)
                    {
                        base.Save(nVersion, targetNode);
                        targetNode.SafeSetAttributeValue(V.value, this.fKey);
                    }

                    break;
                }
                default:
                    // Any other saving version throws.
                    throw InstancingUtility.CreateUnexpectedVersionException(
                        this.GetType().Name, nVersion);
            }

            return targetNode.SafeIsEmpty() ? null : targetNode;
        }

        public override bool Load(XElement node)
        {
            int? nVersion = node.SafeGetAttributeValue(
                v: AttributeNames.schemaversion,
                defaultValue: null);
            // A missing schemaversion gives false; known and unknown versions both give true.
            if (!nVersion.SafeHasValueT())
                return false;
            switch (nVersion.GetValueOrDefaultT())
            {
                case DataVersionBundles.V4_2_RackingFeatures:
                {
                    // The base load sets IsDefault first; the key is read only when the instance
                    // is not default.
                    base.Load(nVersion.GetValueOrDefaultT(), node);
                    if (!this.IsDefault)
                        //bug 18957 if this is Default, no need to load me
                        //load attributes from node, and put errors or warnings into context
                        //if there is extraneous attributes, put warnings into context
                        //if there is unacceptable attributes, put errors into context
                        foreach (var attr in node.Attributes())
                            switch (attr.Name.LocalName)
                            {
                                case V.value:
                                    // A key that fails to parse is reported as an error, and the
                                    // remaining attributes are still read.
                                    if (!attr.Value.BBSCS(out this.fKey))
                                        attr.ReportError(node
                                            .GetFileContext(DR.InstanceData));
                                    break;
                                case V.v:
                                case V.schemaversion:
                                case V.comment:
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
                    // An unknown version is reported but allowed, and the key is left unchanged.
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
            return text.BBSCS(out this.fKey);
        }

        public override bool Equals(object obj)
        {
            var another = obj as ControlDataReclaimingFront;
            if (another == null)
            {
                // A boxed int matches on Key alone, ignoring IsDefault.
                if (obj is int objValue)
                    return EqualsValue(objValue);
                return false;
            }

            return this == another;
        }

        public override bool EqualsValue(int compValue)
        {
            return compValue == this.fKey.Key;
        }

        public override int GetHashCode()
        {
            // Default instances hash to -1; others hash to Key.
            return this.IsDefault
                ? -1
                : this.fKey.Key;
        }

        #endregion
    }
}
