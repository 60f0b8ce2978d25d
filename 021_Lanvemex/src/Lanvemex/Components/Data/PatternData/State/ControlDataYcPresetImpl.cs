/*
 * Holds one Y-C preset of the control section: an optional swing flag, a clamp action and a
 * clamp-open action each with a row offset, and a border position with a needle offset. The preset
 * has three forms: XML attributes written by Save and read by Load, a semicolon-separated text
 * read by Parse, and the fields changed through the properties, each of which calls NotifyModify.
 * Save leaves out every field that still holds its initial value, and Load overwrites only fields
 * whose attribute is present, so the field initializers also act as the file defaults. Equality
 * compares an offset only when the chosen action uses it.
 */
using System.Xml.Linq;
using static Lanvemex.Components.Data.PatternData.FileReport;

namespace Lanvemex.Components.Data.PatternData.State
{
    #region Y-C Preset
    internal sealed class ControlDataYcPresetImpl : A.ControlDataBase, IControlDataYcPresetRw
    {
        #region fields
        /// <summary>
        /// Null means the swing flag was never set; Save writes the attribute only when it has a
        /// value.
        /// </summary>
        private bool? isSwing = null;
        private IControlDataEnums.Clamp clampInstruction = IControlDataEnums.Clamp.Undefined;
        private IControlDataEnums.Clamp clampOpenInstruction = IControlDataEnums.Clamp.Undefined;
        /// <summary>
        /// Before is both the initial value and the one Save omits, so a file without the border
        /// attribute loads as Before.
        /// </summary>
        private IControlDataEnums.YCBorderPos yCBorderPosInstruction = IControlDataEnums.YCBorderPos.Before;
        private ushort clampOffsetRows = 0;
        private ushort clampOpenOffsetRows = 0;
        private ushort yCBorderPosOffsetNeedle = 0;
        #endregion fields

        #region LanvemexObject static functions

        public static bool operator ==(ControlDataYcPresetImpl a, ControlDataYcPresetImpl b)
        {
            // The right side is cast to object, so this is a reference comparison and not a
            // recursive call. It also returns true when both sides are null.
            if (a == (object)b)
                return true;

            // Reaching here means the references differ, so a single null side can never be equal.
            if ((object)a == null || (object)b == null)
                return false;

            bool ret = a.IsEmpty == b.IsEmpty;
            if (ret)
            {
                ret = a.isSwing == b.isSwing;
            }
            if (ret)
            {
                ret = a.clampInstruction == b.clampInstruction;
                if (ret)
                {
                    // A clamp offset counts only for Down and Pick. For example, two presets with
                    // Undefined clamp and offsets 3 and 5 are still equal, while two with Down and
                    // the same offsets are not.
                    switch (a.clampInstruction)
                    {
                        case IControlDataEnums.Clamp.Down:
                        case IControlDataEnums.Clamp.Pick:
                            ret = a.clampOffsetRows == b.clampOffsetRows;
                            break;
                    }
                }
            }

            if (ret)
            {
                ret = a.clampOpenInstruction == b.clampOpenInstruction;
                if (ret)
                {
                    // The clamp-open offset counts only for Down, so it is ignored for Pick here,
                    // unlike the clamp offset above.
                    switch (a.clampOpenInstruction)
                    {
                        case IControlDataEnums.Clamp.Down:
                            ret = a.clampOpenOffsetRows == b.clampOpenOffsetRows;
                            break;
                    }
                }
            }

            if (ret)
            {
                ret = a.yCBorderPosInstruction == b.yCBorderPosInstruction;
                if (ret)
                {
                    // The needle offset counts only when the border position is Before.
                    switch (a.yCBorderPosInstruction)
                    {
                        case IControlDataEnums.YCBorderPos.Before:
                            ret = a.yCBorderPosOffsetNeedle == b.yCBorderPosOffsetNeedle;
                            break;
                    }
                }
            }
            return ret;
        }

        public static bool operator !=(ControlDataYcPresetImpl a, ControlDataYcPresetImpl b)
        {
            // Defined as the negation of ==, so both operators always agree, including for null
            // operands.
            return (a == b) == false;
        }
        #endregion LanvemexObject static functions

        #region IControlDataYcPresetRw functions

        /// <summary>
        /// When IsWriteable is true this returns a clone from LanvemexClone; otherwise it returns
        /// this instance itself.
        /// </summary>
        public IControlDataYcPresetRw GetWriteable()
        {
            if (IsWriteable)
            {
                return (IControlDataYcPresetRw)LanvemexClone();
            }
            return this;
        }

        public override ControlDataKind Kind
        {
            get { return ControlDataKind.YcPreset; }
        }

        public bool? IsSwing
        { 
            get { return isSwing; }
            // The setter stores the value without comparing it and without checking IsWriteable,
            // so assigning an unchanged value still calls NotifyModify.
            set
            {
                isSwing = value;
                NotifyModify();
            }
        }

        public IControlDataEnums.Clamp ClampInstruction
        {
            get { return clampInstruction; }
            set
            {
                clampInstruction = value;
                NotifyModify();
            }
        }

        public ushort ClampOffsetRows
        {
            get { return clampOffsetRows; }
            set
            {
                clampOffsetRows = value;
                NotifyModify();
            }
        }

        public IControlDataEnums.Clamp ClampOpenInstruction
        {
            get { return clampOpenInstruction; }
            set
            {
                clampOpenInstruction = value;
                NotifyModify();
            }
        }

        public ushort ClampOpenOffsetRows
        {
            get { return clampOpenOffsetRows; }
            set
            {
                clampOpenOffsetRows = value;
                NotifyModify();
            }
        }

        public IControlDataEnums.YCBorderPos YcBorderPos
        {
            get { return yCBorderPosInstruction; }
            set
            {
                yCBorderPosInstruction = value;
                NotifyModify();
            }
        }

        public ushort YcBorderPosOffsetNeedle
        {
            get { return yCBorderPosOffsetNeedle; }
            set
            {
                yCBorderPosOffsetNeedle = value;
                NotifyModify();
            }
        }
        #endregion IControlDataYcPresetRw functions

        #region save-load-parse

        public override XElement Save(IStorageSchema schema, XElement targetNode)
        {
            // Only version 1 of the State storage component is known. Any other version throws
            // before anything is written to the node.
            switch (schema.GetVersion(StorageComponent.State))
            {
                case 1:
                    // An empty preset writes nothing, not even the template attributes, so the
                    // node keeps whatever attributes it already had.
                    if (!IsEmpty)
                    {
                        base.SaveTemplateAttributes(schema.GetVersion(StorageComponent.State), targetNode);
                        if (isSwing.HasValue)
                        {
                            targetNode.SetAttributeValue(ConstsV1.Control.IsSwing, isSwing);
                        }
                        if (clampInstruction != IControlDataEnums.Clamp.Undefined)
                        {
                            targetNode.SetAttributeValue(ConstsV1.Control.ClampAction, clampInstruction);
                        }
                        // Zero offsets are omitted like the other defaults, so an offset of 0 and
                        // a missing attribute load the same way.
                        if (clampOffsetRows != 0)
                        {
                            targetNode.SetAttributeValue(ConstsV1.Control.ClampOffsetRow, clampOffsetRows);
                        }
                        if (clampOpenInstruction != IControlDataEnums.Clamp.Undefined)
                        {
                            targetNode.SetAttributeValue(ConstsV1.Control.ClampOpenAction, clampOpenInstruction);
                        }
                        if (clampOpenOffsetRows != 0)
                        {
                            targetNode.SetAttributeValue(ConstsV1.Control.ClampOpenOffsetRow, clampOpenOffsetRows);
                        }
                        if (yCBorderPosInstruction != IControlDataEnums.YCBorderPos.Before)
                        {
                            targetNode.SetAttributeValue(ConstsV1.Control.BorderAction, yCBorderPosInstruction);
                        }
                        if (yCBorderPosOffsetNeedle != 0)
                        {
                            targetNode.SetAttributeValue(ConstsV1.Control.BorderOffsetNeedle, yCBorderPosOffsetNeedle);
                        }
                    }
                    break;
                default:
                    throw UnknownSchemaExceptionFor(schema.GetVersion(StorageComponent.State));
            }
            // Returns null when the node holds no attribute, so the caller can leave it out.
            return targetNode.HasAttributes ? targetNode : null;
        }

        public override bool Load(XElement node)
        {
            // A plain bool buffer is used because GetBoolean takes a bool by ref, while the field
            // is nullable.
            bool _isSwing = false;
            int version;
            // When the node has no readable version, no fields change and Load still returns true.
            if (node.GetNumeric(ConstsV1.Control.Version, out version))
            {
                switch (version)
                {
                    case 1:
                        // Template attributes are read before IsEmpty is tested. When the preset
                        // is empty, no further attributes are read.
                        LoadTemplateAttributes(version, node);
                        if (!IsEmpty)
                        {
                            // Fields are not reset first. An attribute missing from the node
                            // leaves the current value, which is the initial default only on a
                            // fresh instance.
                            foreach (XAttribute attr in node.Attributes())
                            {
                                switch (attr.Name.LocalName)
                                {
                                    case ConstsV1.Control.IsSwing:
                                        if (!attr.Value.GetBoolean(ref _isSwing))
                                        {
                                            node.SetError(attr.Name.LocalName, ErrorType.FileFormat);
                                        }
                                        else
                                        {
                                            isSwing = _isSwing;
                                        }
                                        break;
                                    case ConstsV1.Control.ClampAction:
                                        // When enum parsing fails, an attribute that IsOff accepts
                                        // maps to Undefined. Any other value records a file-format
                                        // error on the node, and loading goes on with the next
                                        // attribute.
                                        if (!attr.Value.GetEnumValue(out clampInstruction))
                                        {
                                            if (attr.IsOff())
                                            {
                                                clampInstruction = IControlDataEnums.Clamp.Undefined;
                                            }
                                            else
                                            {
                                                node.SetError(ConstsV1.Control.ClampAction, ErrorType.FileFormat);
                                            }
                                        }
                                        break;
                                    case ConstsV1.Control.ClampOffsetRow:
                                        if (!attr.Value.GetNumeric(ref clampOffsetRows))
                                        {
                                            node.SetError(ConstsV1.Control.ClampOffsetRow, ErrorType.FileFormat);
                                        }
                                        break;
                                    case ConstsV1.Control.ClampOpenAction:
                                        if (!attr.Value.GetEnumValue(out clampOpenInstruction))
                                        {
                                            if (attr.IsOff())
                                            {
                                                clampOpenInstruction = IControlDataEnums.Clamp.Undefined;
                                            }
                                            else
                                            {
                                                node.SetError(ConstsV1.Control.ClampOpenAction, ErrorType.FileFormat);
                                            }
                                        }
                                        break;
                                    case ConstsV1.Control.ClampOpenOffsetRow:
                                        if (!attr.Value.GetNumeric(ref clampOpenOffsetRows))
                                        {
                                            node.SetError(ConstsV1.Control.ClampOpenOffsetRow, ErrorType.FileFormat);
                                        }
                                        break;
                                    // Unlike the clamp actions, the border action has no off
                                    // fallback, so any unparsable value is recorded as an error.
                                    case ConstsV1.Control.BorderAction:
                                        if (!attr.Value.GetEnumValue(out yCBorderPosInstruction))
                                        {
                                            node.SetError(ConstsV1.Control.BorderAction, ErrorType.FileFormat);
                                        }
                                        break;
                                    case ConstsV1.Control.BorderOffsetNeedle:
                                        if (!attr.Value.GetNumeric(ref yCBorderPosOffsetNeedle))
                                        {
                                            node.SetError(ConstsV1.Control.BorderOffsetNeedle, ErrorType.FileFormat);
                                        }
                                        break;
                                    // These names are accepted without a warning and without
                                    // changing any field here.
                                    case ConstsV1.Control.Version:
                                        break;
                                    case ConstsV1.Common.Comment:
                                        break;
                                    case ConstsV1.Common.EngineeringReference:
                                        break;
                                    // An unknown attribute only adds a warning, and the rest of
                                    // the attributes are still read.
                                    default:
                                        node.SetWarning(attr.Name.LocalName, WarningType.UnknownAttribute);
                                        break;
                                }
                            }
                        }
                        break;
                    default:
                        // An unsupported version is recorded as an error, but the method still
                        // returns true.
                        node.SetError(ConstsV1.Control.Version, ErrorType.Unsupported);
                        break;
                }
            }
            // Load reports every problem through SetError or SetWarning on the node; its return
            // value is always true.
            return true;
        }

        public override bool Parse(string text)
        {
            // The entries are positional:
            // swing;clamp;clampOffset;clampOpen;clampOpenOffset;border;borderOffset. For example,
            // "true;Down;2" sets the swing flag to true, the clamp to Down and the clamp offset to
            // 2, and leaves the other four fields unchanged. Entries after the seventh are
            // ignored.
            string[] texts = text.Split(';');
            bool _isSwing = false;
            // Only the first entry is required. If it is not a boolean, Parse fails before any
            // field changes.
            if (!texts[0].GetBoolean(ref _isSwing))
            {
                return false;
            }
            isSwing = _isSwing;
            if (texts.Length > 1)
            {
                // A failing entry returns false at once, but fields set from earlier entries keep
                // their new values.
                if (!System.Enum.TryParse(texts[1], out clampInstruction))
                {
                    return false;
                }
            }
            if (texts.Length > 2)
            {
                if (!texts[2].GetNumeric(ref clampOffsetRows))
                {
                    return false;
                }
            }
            if (texts.Length > 3)
            {
                if (!System.Enum.TryParse(texts[3], out clampOpenInstruction))
                {
                    return false;
                }
            }
            if (texts.Length > 4)
            {
                if (!texts[4].GetNumeric(ref clampOpenOffsetRows))
                {
                    return false;
                }
            }
            if (texts.Length > 5)
            {
                if (!System.Enum.TryParse(texts[5], out yCBorderPosInstruction))
                {
                    return false;
                }
            }
            if (texts.Length > 6)
            {
                if (!texts[6].GetNumeric(ref yCBorderPosOffsetNeedle))
                {
                    return false;
                }
            }
            return true;
        }
        #endregion save-load-parse

        #region not implemented functions

        #region equality

        public override bool Equals(object obj)
        {
            ControlDataYcPresetImpl other = obj as ControlDataYcPresetImpl;
            // A boxed int is treated as a hash code and passed to EqualsValue(int), which always
            // throws.
            if (other == null)
            {
                int? hash = obj as int?;
                if (hash != null)
                {
                    return EqualsValue(hash.Value);
                }
                return false;
            }

            // This defers to the operator above, so Equals follows the same field-by-field rule.
            return this == other;
        }

        /// <summary>
        /// This always throws, so Equals also throws whenever it is given a boxed int.
        /// </summary>
        public override bool EqualsValue(int otherHashCode)
        {
            throw new Lanvemex.LanvemexNotImplementedException(ProtocolText.ALP_PatternData_ControlSection_ControlDataYcPresetImpl_IsEveryPropValueImplemented);
        }

        public override int GetHashCode()
        {
            // All empty presets hash to 0. Other presets take the base hash, which does not read
            // the preset fields shown here.
            if (IsEmpty)
                return 0;

            return base.GetHashCode();
        }
        #endregion equality

        #endregion // not implemented functions
    }
    #endregion Y-C Preset
}
