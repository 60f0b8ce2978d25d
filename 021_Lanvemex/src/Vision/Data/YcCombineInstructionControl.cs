/*
 * Wraps one YcCombine instruction, which defaults to Off, and moves it between memory, an XML
 * attribute named c0 and text. For layout 0, Save writes c0 only when the object is writable, and
 * it throws for any other layout index. It returns the node only if the node then has attributes.
 * Load reads c0 back and reports any attribute it does not recognise. Equality and the hash
 * include ReadOnly, while EqualsValue compares only the instruction's byte value.
 */
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using static Lanvemex.Components.Data.PatternData.FileReport;
using Lanvemex.Components.Data.PatternData.State;
using System;
using System.ComponentModel;
using System.Xml.Linq;
using A;

namespace Vision.Data
{
    /// <summary>Implements <see cref="IControlDataYcCombine"/> interface.</summary>
    internal sealed class YcCombineInstructionControl : ControlDataBase, IControlDataYcCombine, IControlDataYcCombineRw
    {
        /// <summary>[0]</summary>
        private IControlDataEnums.YcCombine ycCombineInstruction = IControlDataEnums.YcCombine.Off;

        /// <summary>Create an instance of control data.</summary>
        public YcCombineInstructionControl() { }

        /// <summary>Create an instance of control data.</summary>
        /// <param name="ycCombineInstruction"><seealso cref="YCCombineInstruction"/></param>
        public YcCombineInstructionControl(IControlDataEnums.YcCombine ycCombineInstruction) : base(false)
        {
            // The field is set directly, so construction makes no NotifyModify call.
            this.ycCombineInstruction = ycCombineInstruction;
        }

        #region Static methods

        public static bool operator ==(YcCombineInstructionControl x, YcCombineInstructionControl y)
        {
            // If both are null, or both are same instance, return true.
            if (ReferenceEquals(x, y))
                return true;
            // If one is null, but not both, return false.
            if (x is null || y is null)
                return false;
            // Read-only and writable instances never compare equal, even when they hold the same
            // instruction.
            return x.ycCombineInstruction == y.ycCombineInstruction
                && x.ReadOnly == y.ReadOnly;
        }
        public static bool operator !=(YcCombineInstructionControl x, YcCombineInstructionControl y)
        {
            return !(x == y);
        }

        #endregion

        #region IControlDataYcCombine

        public IControlDataYcCombineRw GetWriteable()
        {
            // A read-only instance hands out its Clone result for writing; a writable one returns
            // itself, so edits through the result change this object.
            return ReadOnly ? (IControlDataYcCombineRw)Clone() : this;
        }

        #endregion

        #region IControlDataBase

        public override ControlDataKind Kind => ControlDataKind.YcCombine;

        public IControlDataEnums.YcCombine YCCombineInstruction { get { return this.ycCombineInstruction; } set { this.ycCombineInstruction = value; NotifyModify(); } }

        #endregion

        #region IControlData

        /// <summary>Fill the Xml attributes of <paramref name="targetNode"/>.</summary>
        /// <param name="schema">Current version.</param>
        /// <param name="targetNode">Xml node to fill.</param>
        /// <returns>Return the <paramref name="targetNode"/> if <paramref name="schema"/> is available.
        /// <br />Otherwise, return <c>null</c>.</returns>
        /// <exception cref="System.NotSupportedException"></exception>
        public override XElement Save(IStorageSchema schema, XElement targetNode)
        {
            // An index of -1 means the schema has no layout for this data, and null comes back
            // with targetNode untouched.
            var ver = PublicDefinations.PublicDefinations.GetVersionIndex(schema, StorageSchema.Common.PatternSchema.PatternXrefYcs);
            if (ver != -1)
            {
                switch (ver)
                {
                    case 0:
                        // For a read-only instance nothing is written here, not even what
                        // base.Save would add.
                        if (!ReadOnly)
                        {
                            base.Save(0, targetNode);
                            targetNode.SetAttributeValue("c0", this.ycCombineInstruction);
                        }
                        break;
                    default:
                        // Load reports an unknown version and carries on, but saving to an unknown
                        // layout stops with an exception.
                        throw new NotSupportedException(GetType().Name + ": the storage schema is not supported. v" + ver);
                }
                // Every attribute on targetNode counts, including any it carried before the call,
                // so a read-only instance saved into an empty element yields null.
                if (targetNode.HasAttributes)
                    return targetNode;
                else
                    return null;
            }
            return null;
        }

        /// <summary>Parse the Xml attributes of <paramref name="node"/>.</summary>
        /// <param name="node">Xml node to parse.</param>
        /// <returns>If succeeded, return <c>true</c>.
        /// <br />Otherwise, return <c>false</c>.</returns>
        public override bool Load(XElement node)
        {
            // A missing or unreadable version is the only case in which Load returns false.
            int? version = node.ExtractVersion();
            if (version is null)
            {
                return false;
            }
            switch(version.Value)
            {
                case 0:
                    base.RecordVersion(0, node);
                    if (!ReadOnly)
                    {
                        foreach (var att in node.Attributes())
                        {
                            // Names are matched exactly, so "c0" is read but "C0" is reported as
                            // unknown.
                            switch (att.Name.LocalName)
                            {
                                case "c0":
                                    // Enum.TryParse writes the field even on failure and leaves it
                                    // at the enum's zero value. It also accepts numeric text such
                                    // as "1" and casts it, even when no member has that value.
                                    if (!Enum.TryParse(att.Value, out this.ycCombineInstruction))
                                    {
                                        node.Document.AddFileReport(node.Name.LocalName, att.Name.LocalName, Lanvemex.Components.Data.PatternData.FileReport.ErrorType.YcCombineInstruction, !CheckAllErrorThenStop);
                                    }
                                    break;
                                case "V":
                                case "ROnly":
                                case "BaseVersion":
                                    // Do nothing.
                                    break;
                                default:
                                    node.Document.AddFileReport(node.Name.LocalName, att.Name.LocalName);
                                    break;
                            }
                        }
                    }
                    return true;
                default:
                    // Unknown versions are reported yet return true, and no attribute is read.
                    node.Document.AddFileReport(node.Name.LocalName, "", Lanvemex.Components.Data.PatternData.FileReport.ErrorType.Version, !CheckAllErrorThenStop);
                    return true;
            }
        }

        #endregion

        /// <summary>Parse the text.
        /// <br />Format = YcCombine</summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public override bool Parse(string text)
        {
            // Case-sensitive, and like Load it assigns the zero value when the text does not
            // parse, so a failed Parse still changes the instruction.
            return Enum.TryParse(text, out this.ycCombineInstruction);
        }

        #region Overrides

        public override bool Equals(object obj)
        {
            // Another instance is compared with ==, a boxed int is handed on as an int, and
            // anything else, null included, is unequal.
            var v1 = obj as YcCombineInstructionControl;
            if (v1 == null)
            {
                var v2 = obj as int?;
                if (v2 != null)
                {
                    return Equals(v2.Value);
                }
                return false;
            }
            else
            {
                return this == v1;
            }
        }
        public override bool EqualsValue(int v)
        {
            // Only the low byte of the instruction is compared, and ReadOnly is ignored.
            return v == (byte)this.ycCombineInstruction;
        }

        public override int GetHashCode()
        {
            // Read-only instances hash to 0 and writable ones to the instruction's byte, so pairs
            // that are == always hash alike.
            if (ReadOnly)
                return 0;
            else
                return (byte)this.ycCombineInstruction;
        }

        #endregion
    }
}
