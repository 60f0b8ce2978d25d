namespace Lanvemex.Components.Data.PatternData.State
{
    #region Using Directives

    using System;
    using System.Xml.Linq;
    using static Lanvemex.Components.Data.PatternData.FileReport;
    using A;
    using Lanvemex.Vision;

    #endregion

    /// <summary>
    /// Per-stitch control holding a Key16 for reclaiming on the rear, with the ReclaimingRear
    /// kind, built as its sibling, the front reclaiming kind, is.
    /// </summary>
    internal sealed class ControlDataReclaimingRear : ControlDataBase,
        IControlDataReclaimingRear, IControlDataReclaimingRearRw
    {
        private Key16 fKey;

        #region Constructors

        public ControlDataReclaimingRear()
        {
        }

        /// <summary>
        /// The key constructor passes noZZ to the base, unlike the parameterless one.
        /// </summary>
        public ControlDataReclaimingRear(Key16 aControl) : base(false)
        {
            this.fKey = aControl;
        }

        #endregion

        #region IControlDataReclaimingRear

        public IControlDataReclaimingRearRw GetWriteable()
        {
            // A read-only instance returns a read-write clone; callers must use the returned
            // object.
            return this.IsWriteable
                ? (IControlDataReclaimingRearRw)LanvemexClone()
                : this;
        }

        public override ControlDataKind Kind => ControlDataKind.ReclaimingRear;

        public Key16 Key
        {
            get => this.fKey;
            set {
                this.fKey = value;
                // Setting the key re-checks whether this instance should replace the default.
                IsEmpty = false;
            }
        }

        #endregion

        #region Operators

        /// <summary>
        /// Equality operator. Efficiently compares two objects to determine if
        /// they are the same instance or have the same Values
        /// </summary>
        public static bool operator ==(ControlDataReclaimingRear a,
            ControlDataReclaimingRear b)
        {
            if (ReferenceEquals(a, b))
                return true;
            if (a is null || b is null)
                return false;

            // Equality needs Key and the IsEmpty flag to match.
            if (a.fKey.Key == b.fKey.Key)
                return a.IsEmpty == b.IsEmpty;

            return false;
        }

        /// <summary>
        /// Inequality operator. Efficiently compares two objects to determine if
        /// they are NOT the same instance and have the same Values
        /// </summary>
        public static bool operator !=(ControlDataReclaimingRear a,
            ControlDataReclaimingRear b)
        {
            return !(a == b);
        }

        #endregion

        #region Object Overrides

        public override XElement Save(IStorageSchema schema, XElement targetNode)
        {
            int nVersion = schema.GetVersion(StorageComponent.State);
            // V4_NULL excludes this contract, so nothing is saved.
            if (nVersion == 0)
                //do not save this contract
                return null;
            switch (nVersion)
            {
                case 1:
                {
                    // A default instance writes nothing, so an empty node comes back as null.
                    if (!this.IsEmpty)
                    {
                        SaveTemplateAttributes(nVersion, targetNode);
                        targetNode.SetAttributeValue(V.value, this.fKey);
                    }

                    break;
                }
                default:
                    // Any other saving version throws.
                    throw new NotSupportedException(string.Format("{0}.Save(): Unknown schema \"{1}\".", this.GetType().Name, nVersion));
            }

            return !targetNode.HasAttributes ? null : targetNode;
        }

        public override bool Load(XElement node)
        {
            int? nVersion = node.ReadVersion((Enum)null);
            // A missing schemaversion gives false; known and unknown versions both give true.
            if (!nVersion.HasValue)
                return false;
            switch (nVersion.GetValueOrDefault())
            {
                case 1:
                {
                    // The base load sets IsEmpty first; the key is read only when the instance
                    // is not default.
                    LoadTemplateAttributes(nVersion.GetValueOrDefault(), node);
                    if (!this.IsEmpty)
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
                    else
                        break;
                    break;
                }
                default:
                    // An unknown version is reported but allowed, and the key is left unchanged.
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

        public override bool Equals(object obj)
        {
            var another = obj as ControlDataReclaimingRear;
            if (another == null)
            {
                // A boxed int matches on Key alone, ignoring IsEmpty.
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
            return this.IsEmpty
                ? -1
                : this.fKey.Key;
        }

        #endregion
    }
}
