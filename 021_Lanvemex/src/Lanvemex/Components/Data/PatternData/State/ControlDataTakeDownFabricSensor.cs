/*
 * Holds one TakeDownFabricSensor instruction as a control-data entry. Save writes the storage
 * version into "v", then at version 1 the template attributes and, for a non-empty entry, the
 * instruction under "tdinstr". Load reads the instruction from either "tdinstr" or
 * "takedownfabricsensorinstruction", with names matched against the nested AttrKind enum without
 * regard to case. Equality needs matching instruction and IsEmpty. A boxed int is compared with
 * the instruction cast to byte.
 */
using System;
using Lanvemex.Components.Data.PatternData;
using static Lanvemex.Components.Data.PatternData.FileReport;
using A;
using Lanvemex.Vision;

namespace Lanvemex.Components.Data.PatternData.State
{
    internal sealed class ControlDataTakeDownFabricSensor : ControlDataBase, IControlDataTakeDownFabricSensor, IControlDataTakeDownFabricSensorRw
    {
        private IControlDataEnums.TakeDownFabricSensor tdinstruction;

        #region construction

        public ControlDataTakeDownFabricSensor() { }

        /// <summary>
        /// Sets the field, not the property, so IsEmpty is left to the base constructor called with
        /// false.
        /// </summary>
        public ControlDataTakeDownFabricSensor(IControlDataEnums.TakeDownFabricSensor tdinstr) : base(false)
        {
            tdinstruction = tdinstr;
        }

        #endregion // construction

        #region equal operator

        /// <summary>
        /// Object casts keep the null checks from recursing into this operator; then instruction
        /// and IsEmpty must both match.
        /// </summary>
        public static bool operator ==(ControlDataTakeDownFabricSensor a, ControlDataTakeDownFabricSensor b)
        {
            var refA = (object)a;
            var refB = (object)b;
            if (ReferenceEquals(refA, refB))
                return true;

            if ((refA == null) || (refB == null))
                return false;

            if (a.tdinstruction == b.tdinstruction)
                return a.IsEmpty == b.IsEmpty;

            return false;
        }

        public static bool operator !=(ControlDataTakeDownFabricSensor a, ControlDataTakeDownFabricSensor b)
        {
            return (a == b) == false;
        }

        #endregion // equal operator

        #region IControlDataTakeDownFabricSensorRw Members

        /// <summary>
        /// Returns a cast clone when IsWriteable is true and this same instance otherwise.
        /// </summary>
        public IControlDataTakeDownFabricSensorRw GetWriteable()
        {
            if (IsWriteable)
                return (IControlDataTakeDownFabricSensorRw)LanvemexClone();
            else return this;
        }

        #endregion // IControlDataTakeDownFabricSensorRw Members

        #region IControlDataTakeDownFabricSensor Members

        public override ControlDataKind Kind => ControlDataKind.TakeDownFabricSensor;

        public IControlDataEnums.TakeDownFabricSensor TakeDownFabricSensorInstruction
        {
            get => tdinstruction;
            // Any assignment marks the entry as not empty.
            set
            {
                tdinstruction = value;
                IsEmpty = false;
            }
        }

        #endregion // IControlDataTakeDownFabricSensor Members

        #region io

        /// <summary>
        /// Version 0 returns null; any other version returns the node, with the instruction written
        /// only at version 1 for a non-empty entry.
        /// </summary>
        public override System.Xml.Linq.XElement Save(IStorageSchema schema, System.Xml.Linq.XElement targetNode)
        {
            var kind = schema.GetVersion(StorageComponent.State);
            if (kind == 0)
                return null;

            // The version is written before the kind check, so any kind other than 0 returns
            // a node.
            targetNode.SetAttributeValue(AttrKind.v.ToString(), kind);
            if (kind == 1)
            {
                SaveTemplateAttributes(kind, targetNode);

                if (!IsEmpty) // not disabled, save instruction
                    targetNode.SetAttributeValue(AttrKind.tdinstr.ToString(), tdinstruction);
            }

            return targetNode;
        }

        public override bool Load(System.Xml.Linq.XElement node)
        {
            int? kind = node.ReadVersion(AttrKind.v);
            if (kind == null)
                return false;

            if (kind.Value == 1)
            {
                LoadTemplateAttributes(kind.Value, node);
                // IsEmpty is read after LoadTemplateAttributes, so the template attributes decide
                // whether the instruction is read.
                if (!IsEmpty) // not disabled, load instructions
                {
                    foreach (var attribute in node.Attributes())
                    {
                        var attrName = attribute.Name.LocalName;
                        AttrKind attrKind;
                        // Names outside AttrKind fail TryParse and are skipped with no warning.
                        if (Enum.TryParse<AttrKind>(attrName, ignoreCase: true, result: out attrKind))
                        {
                            switch (attrKind)
                            {
                                default:
                                    FileReport.AddWarning(node.Name.LocalName, attrName, FileReport.WarningType.IgnoringAttribute);
                                    break;
                                // The short and long names write the same field, so a later one in
                                // attribute order overrides an earlier one.
                                case AttrKind.tdinstr:
                                case AttrKind.takedownfabricsensorinstruction:
                                    // This Enum.TryParse overload is case-sensitive for the value
                                    // and also accepts numeric text, even a number with no named
                                    // member; on failure it sets the field to the enum's default
                                    // before the error is logged.
                                    if (Enum.TryParse(attribute.Value, out tdinstruction) == false)
                                    {
                                        FileReport.AddError(node.Name.LocalName, attrName, FileReport.ErrorType.UnexpectedValueType, false);
                                    }
                                    break;
                                // The version was already read by ReadVersion.
                                case AttrKind.v:
                                    break;
                            }
                        }
                    }
                }
            }
            else
            {
                // Unknown versions are logged, but the method still returns true.
                FileReport.AddError(node.Name.LocalName, "kind", FileReport.ErrorType.UnknownNode, false);
            }
            return true;
        }

        public override bool Parse(string text)
        {
            // Same Enum.TryParse rules as in Load; a failure leaves the default instruction in the
            // field, and IsEmpty is not changed either way.
            return Enum.TryParse(text, out tdinstruction);
        }

        #endregion // io

        #region equality

        public override bool Equals(object obj)
        {
            var other = obj as ControlDataTakeDownFabricSensor;
            if (other == null)
            {
                var g = obj as int?;
                if (g.HasValue)
                    return EqualsValue(g.Value);
                return false;
            }

            return this == other;
        }

        public override bool EqualsValue(int g)
        {
            // Compares the instruction's byte value only, ignoring IsEmpty.
            return g == (byte)this.tdinstruction;
        }

        public override int GetHashCode()
        {
            // Empty entries hash to 0, others to the instruction's byte value, which equal entries
            // share.
            return IsEmpty ? 0 : ((byte)tdinstruction);
        }

        #endregion // equality

        /// <summary>
        /// The second name is an alias that Load accepts; Save writes only tdinstr.
        /// </summary>
        private enum AttrKind
        {
            tdinstr = 0,
            takedownfabricsensorinstruction = 1,
            v = 2,
        }
    }
}
