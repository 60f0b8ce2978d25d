namespace Lanvemex.Components.Data.PatternData.State
{
    #region Using Directives

    using System;
    using System.Xml.Linq;
    using static Lanvemex.Components.Data.PatternData.FileReport;
    using static Lanvemex.Components.Data.PatternData.FileReport;
    using A;
    using Lanvemex.Vision;

    #endregion

    /// <summary>
    /// Per-stitch control holding a signed racking offset for the extra right side; saved only
    /// under the racking additional data version.
    /// </summary>
    internal sealed class ControlDataRackingAdditionalRightValue : ControlDataBase,
        IControlDataRackingAdditionalRightValue, IControlDataRackingAdditionalRightValueRw
    {
        private sbyte fValue;

        #region Constructors

        public ControlDataRackingAdditionalRightValue()
        {
        }

        /// <summary>
        /// The value constructor passes noZZ to the base, unlike the parameterless one, which
        /// leaves base defaults untouched.
        /// </summary>
        public ControlDataRackingAdditionalRightValue(sbyte aValue) : base(false)
        {
            this.fValue = aValue;
        }

        #endregion

        #region Operators

        /// <summary>
        /// Equality operator. Efficiently compares two objects to determine if
        /// they are the same instance or have the same Values
        /// </summary>
        public static bool operator ==(ControlDataRackingAdditionalRightValue a,
            ControlDataRackingAdditionalRightValue b)
        {
            // Equality needs both the value and the IsEmpty flag to match, so a default and a
            // non-default holding the same value differ.
            if (ReferenceEquals(a, b))
                return true;
            if (a is null || b is null)
                return false;

            if (a.fValue == b.fValue)
                return a.IsEmpty == b.IsEmpty;

            return false;
        }

        /// <summary>
        /// Inequality operator. Efficiently compares two objects to determine if
        /// they are NOT the same instance and have the same Values
        /// </summary>
        public static bool operator !=(ControlDataRackingAdditionalRightValue a,
            ControlDataRackingAdditionalRightValue b)
        {
            return !(a == b);
        }

        #endregion

        #region IControlDataRackingAdditionalRightValue

        public IControlDataRackingAdditionalRightValueRw GetWriteable()
        {
            // A read-only instance is never changed in place; callers get a read-write clone and
            // must keep using the returned object.
            return this.IsWriteable
                ? (IControlDataRackingAdditionalRightValueRw)LanvemexClone()
                : this;
        }

        public override ControlDataKind Kind => ControlDataKind.RackingAdditionalRightValue;

        public sbyte Value
        {
            get => this.fValue;
            set {
                this.fValue = value;
                // Every setter re-checks the default state, so changing the value can move this
                // instance out of or into the default role.
                IsEmpty = false;
            }
        }

        public override XElement Save(IStorageSchema schema, XElement targetNode)
        {
            // V4_NULL means the schema excludes this contract, and nothing is written.
            int nVersion = schema.GetVersion(StorageComponent.State);
            if (nVersion == 0)
                //do not save this contract
                return null;
            switch (nVersion)
            {
                case 1:
                {
                    // A default instance writes no attributes, so the node stays empty and null is
                    // returned below instead of an empty element.
                    if (!this.IsEmpty)
                    {
                        SaveTemplateAttributes(nVersion, targetNode);
                        targetNode.SetAttributeValue(V.value, this.fValue);
                    }

                    break;
                }
                default:
                    // Any saving version other than the one handled here is treated as a
                    // programming error and throws.
                    throw new NotSupportedException(string.Format("{0}.Save(): Unknown schema \"{1}\".", this.GetType().Name, nVersion));
            }

            return !targetNode.HasAttributes ? null : targetNode;
        }

        public override bool Load(XElement node)
        {
            int? nVersion = node.ReadVersion((Enum)null);
            // Without a schemaversion attribute the node is not recognised and false is returned;
            // every other path returns true, even when errors were reported.
            if (!nVersion.HasValue)
                return false;
            switch (nVersion.GetValueOrDefault())
            {
                case 1:
                {
                    // The base load runs first because it sets IsEmpty, which decides whether
                    // the attributes are read at all.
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
                                    // A value that will not parse as sbyte is reported as an
                                    // error, and loading carries on with the remaining attributes.
                                    if (!SByteParser.TryParse(attr.Value, ref this.fValue))
                                        FileReport.AddError(node.Name.LocalName, attr.Name.LocalName, ErrorType.PropertyXmlAttributeInvalid, false);
                                    break;
                                // Version and comment attributes belong to the base contract and
                                // are skipped quietly; any other name gives a warning.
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
                    // Unknown versions are reported with suchAllowed, so a newer file still loads
                    // and this instance keeps its current values.
                    FileReport.AddWarning(node.Name.LocalName, TransactionClient.TemplateAttribute, WarningType.ReadingUnknownVersionField);
                    break;
            }

            return true;
        }

        #endregion

        #region ControlDataBase Overrides

        public override bool Parse(string text)
        {
            return SByteParser.TryParse(text, ref this.fValue);
        }

        #endregion

        #region Object Overrides

        public override bool Equals(object obj)
        {
            var another = obj as ControlDataRackingAdditionalRightValue;
            if (another == null)
            {
                // A boxed int is compared with the raw value only, ignoring IsEmpty, so it does
                // not follow the rule used by the == operator.
                if (obj is int objValue)
                    return EqualsValue(objValue);
                return false;
            }

            return this == another;
        }

        public override bool EqualsValue(int compValue)
        {
            return compValue == this.fValue;
        }

        public override int GetHashCode()
        {
            // Every default instance hashes to -1, and a non-default one hashes to its sbyte
            // value, for example -3 or 5.
            return this.IsEmpty
                ? -1
                : this.fValue;
        }

        #endregion
    }
}
