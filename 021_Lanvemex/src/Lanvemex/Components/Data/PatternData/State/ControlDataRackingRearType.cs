/*
 * Holds one racking type for a pattern control entry and moves it between memory, XML attributes
 * and text. Setting RackingType clears IsEmpty. Save writes the schema version into the c0
 * attribute, then the template attributes and the type, and Load reads the version back through
 * ReadVersion(c0) before filling the type. Parse fills the field from plain text without touching
 * IsEmpty. Equality, hashing and EqualsValue all work from the type's byte value, and all but
 * EqualsValue also use IsEmpty.
 */
namespace Lanvemex.Components.Data.PatternData.State
{
    #region Using Directives

    using System;
    using System.Xml.Linq;
    using static Lanvemex.Components.Data.PatternData.FileReport;
    using Lanvemex.Components.Data.PatternData.State;
    using A;
    using Lanvemex.Vision;

    #endregion

    internal sealed class ControlDataRackingRearType : ControlDataBase,
        IControlDataRackingRearType, IControlDataRackingRearTypeRw
    {
        #region Constants and Enums

        /// <summary>
        /// Member names double as XML attribute names: Save writes them with ToString, and Load
        /// maps attribute names back with a case-insensitive Enum.TryParse, so names outside this
        /// list are passed over without a warning.
        /// </summary>
        private enum NestedElementNames
        {
            c0,
            value,
            v,
        }

        #endregion

        /// <summary>
        /// Holds the enum's zero value until the setter, Load or Parse assigns it; only the setter
        /// also clears IsEmpty.
        /// </summary>
        private IControlDataEnums.RackingType fType;

        #region Constructors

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

            // Instances are equal when the type and the IsEmpty flag both match.
            if (a.fType == b.fType)
                return a.IsEmpty == b.IsEmpty;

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
            // When IsWriteable is true the caller gets a copy from LanvemexClone cast to the Rw
            // interface; otherwise it gets this instance itself.
            return this.IsWriteable
                ? (IControlDataRackingRearTypeRw)LanvemexClone()
                : this;
        }

        public override ControlDataKind Kind => ControlDataKind.RackingRearType;

        public IControlDataEnums.RackingType RackingType
        {
            get => this.fType;
            // Any assignment, even of the current value, marks the instance non-default, which
            // changes the result of == and GetHashCode.
            set {
                this.fType = value;
                IsEmpty = false;
            }
        }

        public override XElement Save(IStorageSchema schema, XElement targetNode)
        {
            int nVersion = schema.GetVersion(StorageComponent.State);
            if (nVersion == 0)
                //do not save this contract
                return null;
            // The version is written before the switch, so it is present even for a default
            // instance and for a version other than 1; in those cases targetNode is returned
            // without a value attribute.
            targetNode.SetAttributeValue(NestedElementNames.c0.ToString(), nVersion);
            switch (nVersion)
            {
                case 1:
                {
                    // Unlike the Key16-based classes in this folder, template attributes are
                    // written whether or not the instance is empty, and the method returns
                    // targetNode rather than null once the version is non-zero.
                    SaveTemplateAttributes(nVersion, targetNode);
                    if (!this.IsEmpty)
                        targetNode.SetAttributeValue(NestedElementNames.value.ToString(),
                                                         this.fType);
                    break;
                }
            }

            return targetNode;
        }

        public override bool Load(XElement node)
        {
            // A missing version makes Load return false; a version other than 1 only adds a
            // warning and still returns true with the type left as it was.
            int? nVersion = node.ReadVersion(NestedElementNames.c0);
            if (!nVersion.HasValue)
                return false;
            switch (nVersion.GetValueOrDefault())
            {
                case 1:
                {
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
                                    case NestedElementNames
                                        .c0:
                                        break;
                                    // Enum.TryParse takes a member name or a number; on failure an
                                    // error is recorded and the loop goes on with the remaining
                                    // attributes.
                                    case NestedElementNames
                                        .value:
                                        if (!Enum.TryParse(attr.Value,
                                                           out this.fType))
                                            FileReport.AddError(node.Name.LocalName, attr.Name.LocalName, ErrorType.PropertyXmlAttributeInvalid, false);
                                        break;
                                    case NestedElementNames.v:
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
                    FileReport.AddWarning(node.Name.LocalName, NestedElementNames.c0.ToString(), WarningType.ReadingUnknownVersionField);
                    break;
            }

            return true;
        }

        #endregion

        #region ControlDataBase Overrides

        public override bool Parse(string text)
        {
            // Writes the field directly, so IsEmpty keeps its old value; on failure Enum.TryParse
            // leaves fType at zero.
            return Enum.TryParse(text, out this.fType);
        }

        #endregion

        #region Object Overrides

        public override bool Equals(object obj)
        {
            var another = obj as ControlDataRackingRearType;
            if (another == null)
            {
                // Only a boxed int goes to EqualsValue; any other type, including a boxed byte or
                // the enum itself, compares unequal.
                if (obj is int objValue)
                    return EqualsValue(objValue);
                return false;
            }

            return this == another;
        }

        public override bool EqualsValue(int compValue)
        {
            // An int is compared with the type cast to byte, ignoring IsEmpty.
            return compValue == (byte)this.fType;
        }

        public override int GetHashCode()
        {
            // Empty instances share -1, which no non-empty one can produce because a byte cast
            // lies in 0 to 255; a type whose byte value is 2 hashes to 2.
            return this.IsEmpty
                ? -1
                : (byte)this.fType;
        }

        #endregion
    }
}
