namespace Lanvemex.Components.Data.PatternData.State
{
    #region Using Directives

    using System.Xml.Linq;
    using static Lanvemex.Components.Data.PatternData.FileReport;
    using static Lanvemex.Components.Data.PatternData.FileReport;
    using A;
    using Lanvemex.Vision;

    #endregion

    /// <summary>
    /// Per-stitch control holding a Key16 racking correction key; only the numeric Key takes part
    /// in equality and hashing.
    /// </summary>
    internal sealed class ControlDataRackingCorrection : ControlDataBase,
        IControlDataRackingCorrection, IControlDataRackingCorrectionRw
    {
        private Key16 fKey;

        #region Constructors

        public ControlDataRackingCorrection()
        {
        }

        /// <summary>
        /// The key constructor passes noZZ to the base, unlike the parameterless one.
        /// </summary>
        public ControlDataRackingCorrection(Key16 aControl) : base(false)
        {
            this.fKey = aControl;
        }

        #endregion

        #region IControlDataRackingCorrection

        public IControlDataRackingCorrectionRw GetWriteable()
        {
            // A read-only instance returns a read-write clone; callers must keep the returned
            // object, because the original is left unchanged.
            return this.IsWriteable
                ? (IControlDataRackingCorrectionRw)LanvemexClone()
                : this;
        }


        public override ControlDataKind Kind => ControlDataKind.RackingCorrection;

        public Key16 Key
        {
            get => this.fKey;
            set {
                this.fKey = value;
                // Setting the key re-checks whether this instance should replace the default.
                IsEmpty = false;
            }
        }

        public override XElement Save(IStorageSchema schema, XElement targetNode)
        {
            // V4_NULL excludes this contract from the file, so nothing is written.
            int nVersion = schema.GetVersion(StorageComponent.State);
            if (nVersion == 0)
                //do not save this contract
                return null;
            switch (nVersion)
            {
                case 1:
                {
                    // A default instance writes no attributes and ends up as a null node, so an
                    // absent node means the default on load.
                    if (!this.IsEmpty)
                    {
                        SaveTemplateAttributes(nVersion, targetNode);
                        targetNode.SetAttributeValue(V.value, this.fKey);
                    }

                    break;
                }
                default:
                    // Any unhandled saving version throws rather than writing a node the loader
                    // cannot read.
                    throw new System.NotSupportedException(string.Format("{0}.Save(): Unknown schema \"{1}\".", this.GetType().Name, nVersion));
            }

            return !targetNode.HasAttributes ? null : targetNode;
        }

        public override bool Load(XElement node)
        {
            int? nVersion = node.ReadVersion((System.Enum)null);
            // A missing schemaversion returns false; a known version returns true even after
            // attribute errors have been reported.
            if (!nVersion.HasValue)
                return false;
            switch (nVersion.GetValueOrDefault())
            {
                case 1:
                {
                    // The base load sets IsEmpty first, and the key attributes are read only
                    // when the instance is not default.
                    LoadTemplateAttributes(nVersion.GetValueOrDefault(), node);
                    if (!this.IsEmpty)
                    {
                        //bug 18957 if this is Default, no need to load me
                        //load attributes from node, and put errors or warnings into context
                        //if there is extraneous attributes, put warnings into context
                        //if there is unacceptable attributes, put errors into context
                        foreach (var attr in node.Attributes())
                            switch (attr.Name.LocalName)
                            {
                                case V.value:
                                    // If the key fails to parse it is reported as an error, and
                                    // the other attributes are still processed.
                                    if (!Key16.TryParse(attr.Value, out this.fKey))
                                        FileReport.AddError(node.Name.LocalName, attr.Name.LocalName, ErrorType.PropertyXmlAttributeInvalid, false);
                                    break;
                                case V.v:
                                case V.schemaversion:
                                case V.comment:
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
                    // An unknown version is reported but allowed, and the current key is kept.
                    FileReport.AddWarning(node.Name.LocalName, TransactionClient.TemplateAttribute, WarningType.ReadingUnknownVersionField);
                    break;
            }

            return true;
        }

        #endregion

        #region ControlDataBase Overrides

        public override bool Parse(string text)
        {
            return Key16.TryParse(text, out this.fKey);
        }

        #endregion

        #region Operators

        /// <summary>
        /// Equality operator. Efficiently compares two objects to determine if
        /// they are the same instance or have the same Values
        /// </summary>
        public static bool operator ==(ControlDataRackingCorrection a,
            ControlDataRackingCorrection b)
        {
            if (ReferenceEquals(a, b))
                return true;
            if (a is null || b is null)
                return false;

            // Two instances are equal only when their Key values match and both are default or
            // both are not.
            if (a.fKey.Key == b.fKey.Key)
                return a.IsEmpty == b.IsEmpty;

            return false;
        }

        /// <summary>
        /// Inequality operator. Efficiently compares two objects to determine if
        /// they are NOT the same instance and have the same Values
        /// </summary>
        public static bool operator !=(ControlDataRackingCorrection a,
            ControlDataRackingCorrection b)
        {
            return !(a == b);
        }

        public override bool Equals(object obj)
        {
            var another = obj as ControlDataRackingCorrection;
            if (another == null)
            {
                // A boxed int matches on Key alone, without checking IsEmpty.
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
            // Default instances all hash to -1, and others hash to Key, which stays consistent
            // with ==.
            return this.IsEmpty
                ? -1
                : this.fKey.Key;
        }

        #endregion
    }
}
