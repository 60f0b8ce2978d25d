/*
 * Holds a TakeDownMainOpen instruction and a one-byte closing delay time as one control-data
 * entry. Save writes the storage version into "v", then at version 1 the template attributes and,
 * for a non-empty entry, the instruction under "tdinstr" and the delay under "cur". Load also
 * accepts the longer names "takedownmainopeninstruction" and "closingdelaytime", matched
 * case-insensitively through the nested AttrKind enum. Parse reads the instruction first and the
 * delay second. Equality needs instruction, delay and IsEmpty to match.
 */
using System;
using Lanvemex.Components.Data.PatternData;
using static Lanvemex.Components.Data.PatternData.FileReport;
using static Lanvemex.Components.Data.PatternData.State.IControlDataEnums;
using A;
using Lanvemex.Vision;

namespace Lanvemex.Components.Data.PatternData.State
{
    internal sealed class ControlDataTakeDownMainOpen : ControlDataBase, IControlDataTakeDownMainOpen, IControlDataTakeDownMainOpenRw
    {
        private TakeDownMainOpen tdinstruction;
        /// <summary>
        /// Backing field of ClosingDelayTime.
        /// </summary>
        private byte cur;

        #region construction

        public ControlDataTakeDownMainOpen() { }

        /// <summary>
        /// Sets only the instruction; cur keeps its default of 0.
        /// </summary>
        public ControlDataTakeDownMainOpen(TakeDownMainOpen tdmain) : base(false)
        {
            tdinstruction = tdmain;
        }

        #endregion // construction

        #region equal operator

        public static bool operator ==(ControlDataTakeDownMainOpen a, ControlDataTakeDownMainOpen b)
        {
            var refA = (object)a;
            var refB = (object)b;
            if (ReferenceEquals(refA, refB))
                return true;

            if ((refA == null) || (refB == null))
                return false;

            // Object casts keep the null checks from recursing; then instruction, IsEmpty and
            // delay must all match.
            if (a.tdinstruction == b.tdinstruction && a.IsEmpty == b.IsEmpty && a.cur == b.cur)
                return true;

            return false;
        }

        public static bool operator !=(ControlDataTakeDownMainOpen a, ControlDataTakeDownMainOpen b)
        {
            return (a == b) == false;
        }

        #endregion // equal operator

        #region IControlDataTakeDownMainOpenRw Members

        /// <summary>
        /// Returns a cast clone when IsWriteable is true and this same instance otherwise.
        /// </summary>
        public IControlDataTakeDownMainOpenRw GetWriteable()
        {
            if (IsWriteable)
                return (IControlDataTakeDownMainOpenRw)LanvemexClone();
            else return this;
        }

        #endregion // IControlDataTakeDownMainOpenRw Members

        #region IControlDataTakeDownMainOpen Members

        public override ControlDataKind Kind => ControlDataKind.TakeDownMainOpen;

        public TakeDownMainOpen TakeDownMainOpenInstruction
        {
            get => tdinstruction;
            set
            {
                tdinstruction = value;
                IsEmpty = false;
            }
        }

        public byte ClosingDelayTime
        {
            get => cur;
            // Any assignment marks the entry as not empty.
            set
            {
                cur = value;
                IsEmpty = false;
            }
        }

        #endregion //  IControlDataTakeDownMainOpen Members

        #region io

        /// <summary>
        /// Version 0 returns null; every other version returns the node, with values written only
        /// at version 1 for a non-empty entry.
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
                {
                    targetNode.SetAttributeValue(AttrKind.tdinstr.ToString(), tdinstruction);
                    targetNode.SetAttributeValue(AttrKind.cur.ToString(), cur);
                }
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
                // whether the values are read.
                if (!IsEmpty) // not disabled, load instructions
                {
                    foreach (var attribute in node.Attributes())
                    {
                        var name = attribute.Name.LocalName;
                        AttrKind attrName;
                        // Names outside AttrKind fail TryParse and are skipped with no warning.
                        if (Enum.TryParse(name, ignoreCase: true, result: out attrName))
                        {
                            switch (attrName)
                            {
                                default:
                                    FileReport.AddWarning(node.Name.LocalName, name, FileReport.WarningType.IgnoringAttribute);
                                    break;
                                case AttrKind.tdinstr:
                                case AttrKind.takedownmainopeninstruction:
                                    // On failure Enum.TryParse leaves the default instruction in
                                    // the field; the error is logged and loading goes on.
                                    if (Enum.TryParse<TakeDownMainOpen>(attribute.Value, out tdinstruction) == false)
                                    {
                                        FileReport.AddError(node.Name.LocalName, name, FileReport.ErrorType.UnexpectedValueType, false);
                                    }
                                    break;
                                case AttrKind.cur:
                                case AttrKind.closingdelaytime:
                                    // Short and long names write the same field, so a later one in
                                    // attribute order overrides an earlier one.
                                    if (SUInt8.TryParse(attribute.Value, ref cur) == false)
                                    {
                                        FileReport.AddError(node.Name.LocalName, name, FileReport.ErrorType.UnexpectedValueType, false);
                                    }
                                    break;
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

        /// <summary>
        /// Reads the instruction from the first space-separated token and an optional delay from
        /// the second; e.g. an instruction name followed by "12" sets both, while the name alone
        /// leaves cur as it was. A bad second token returns false with the instruction already
        /// stored, and IsEmpty is never changed here.
        /// </summary>
        public override bool Parse(string text)
        {
            var args = text.Split(" ".ToCharArray());
            if (Enum.TryParse(args[0], out tdinstruction) == false)
            {
                return false;
            }
            if (args.Length > 1)
            {
                if (SUInt8.TryParse(args[1], ref cur) == false)
                {
                    return false;
                }
            }
            return true;
        }

        #endregion // io

        #region equality

        public override bool Equals(object obj)
        {
            var other = obj as ControlDataTakeDownMainOpen;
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
            // Compares only the instruction's byte value; the delay and IsEmpty are ignored.
            return g == (byte)this.tdinstruction;
        }

        public override int GetHashCode()
        {
            // Packs the delay above the instruction byte; e.g. cur 3 with an instruction byte of 2
            // gives (3 << 8) | 2 = 770, and empty entries give 0.
            return IsEmpty ? 0 : ((cur<<8)|(byte)tdinstruction);
        }

        #endregion // equality

        /// <summary>
        /// Member names double as XML attribute names; the long names are aliases that only Load
        /// accepts.
        /// </summary>
        private enum AttrKind
        {
            tdinstr = 0,
            takedownmainopeninstruction = 1,
            cur = 2,
            closingdelaytime = 3,
            v = 4,
        }
    }
}
