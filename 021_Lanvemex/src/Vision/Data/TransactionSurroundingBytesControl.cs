/*
 * Holds a transfer-surrounding instruction plus one byte value, and moves them between memory, XML
 * attributes and a short text form. Save and Load both go through a version index, and layout 0 is
 * the only one either of them handles. Each writes or reads the instruction and byte only when the
 * object is not ReadOnly. Writes through the properties call NotifyModify, while Load and Parse
 * assign the fields directly. Equality, the hash and GetWriteable all depend on ReadOnly, so two
 * objects with the same data but a different ReadOnly flag compare unequal.
 */
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using static Lanvemex.Components.Data.PatternData.FileReport;
using Lanvemex.Components.Data.PatternData.State;
using System;
using System.Xml.Linq;
using A;

namespace Vision.Data
{
    /// <summary>Implements <see cref="IControlDataTransferSurrounding"/>.</summary>
    internal sealed class TransactionSurroundingBytesControl : ControlDataBase, IControlDataTransferSurrounding, IControlDataTransferSurroundingRw
    {
        #region Storage schema

        /// <summary>
        /// Load turns attribute local names into these members case-sensitively, so c0 and
        /// transfersurroundinginstruction fill the same field, as do c1 and value; Save writes only
        /// the v, transfersurroundinginstruction and value members.
        /// </summary>
        private enum ElementAttribute
        {
            c0 = 0,
            transfersurroundinginstruction = 1,
            c1 = 2,
            value = 3,
            v = 4,
        }

        #endregion

        /// <summary>[0]</summary>
        private IControlDataEnums.TransferSurrounding transferSurroundingInstruction = IControlDataEnums.TransferSurrounding.Skip;
        /// <summary>c1</summary>
        private byte value = 0;

        /// <summary>Create an instance of control data.</summary>
        public TransactionSurroundingBytesControl() { }
        /// <summary>Create an instance of control data.</summary>
        /// <param name="value"><seealso cref="Value"/></param>
        public TransactionSurroundingBytesControl(byte value) : base(false)
        {
            // Going through the property rather than the field calls NotifyModify, while the byte
            // is stored straight into its field.
            this.TransferSurroundingInstruction = IControlDataEnums.TransferSurrounding.UseValue;
            this.value = value;
        }

        #region Static methods

        public static bool operator ==(TransactionSurroundingBytesControl x, TransactionSurroundingBytesControl y)
        {
            // If both are null, or both are same instance, return true.
            if (ReferenceEquals(x, y))
                return true;
            // If one is null, but not both, return false.
            if (x is null || y is null)
                return false;
            // ReadOnly takes part in the comparison, so a read-only instance never equals a
            // writable one even when instruction and value match.
            return x.transferSurroundingInstruction == y.transferSurroundingInstruction
                && x.ReadOnly == y.ReadOnly
                && x.value == y.value;
        }
        public static bool operator !=(TransactionSurroundingBytesControl x, TransactionSurroundingBytesControl y)
        {
            return !(x == y);
        }

        #endregion

        #region IControlDataTransferSurrounding

        /// <summary>
        /// A read-only instance is never handed out for writing: the caller gets the Clone result
        /// instead. A writable instance returns itself, so edits through the returned interface
        /// change this object.
        /// </summary>
        public IControlDataTransferSurroundingRw GetWriteable()
        {
            return ReadOnly ? (IControlDataTransferSurroundingRw)Clone() : this;
        }

        #endregion

        #region IControlDataBase

        public override ControlDataKind Kind => ControlDataKind.TransferSurrounding;

        public IControlDataEnums.TransferSurrounding TransferSurroundingInstruction
        {
            get { return this.transferSurroundingInstruction; }
            set { this.transferSurroundingInstruction = value; NotifyModify(); }
        }

        public byte Value
        {
            get { return this.value; }
            set { this.value = value; NotifyModify(); }
        }

        #endregion

        #region IControlData

        /// <summary>Fill the Xml attributes of <paramref name="targetNode"/>.</summary>
        /// <param name="schema">Current version.</param>
        /// <param name="targetNode">Xml node to fill.</param>
        /// <returns>Return the <paramref name="targetNode"/> if <paramref name="schema"/> is available.
        /// <br />Otherwise, return <c>null</c>.</returns>
        public override XElement Save(IStorageSchema schema, XElement targetNode)
        {
            // GetVersionIndex maps the schema to a layout index for this data; -1 means the schema
            // has none, and then null is returned with targetNode untouched.
            var ver = PublicDefinations.PublicDefinations.GetVersionIndex(schema, StorageSchema.Common.PatternSchema.PatternXrefYcs);
            if (ver != -1)
            {
                // The version is written first, for every index, so Load can pick the layout; any
                // index other than 0 leaves v as the only attribute this method adds.
                targetNode.SetAttributeValue(ElementAttribute.v, ver);
                switch (ver)
                {
                    case 0:
                        base.Save(0, targetNode);
                        // A read-only instance saves only what base.Save writes, so its
                        // instruction and byte are not stored.
                        if (!ReadOnly)
                        {
                            targetNode.SetAttributeValue(ElementAttribute.transfersurroundinginstruction, this.transferSurroundingInstruction);
                            targetNode.SetAttributeValue(ElementAttribute.value, this.value);
                        }
                        break;
                }
                return targetNode;
            }
            return null;
        }

        /// <summary>Parse the Xml attributes of <paramref name="node"/>.</summary>
        /// <param name="node">Xml node to parse.</param>
        /// <returns>If succeeded, return <c>true</c>.
        /// <br />Otherwise, return <c>false</c>.</returns>
        public override bool Load(XElement node)
        {
            // A node without a readable version makes Load fail; this is the only path that
            // returns false.
            int? ver = PublicDefinations.PublicDefinations.ExtractVersion(node, ElementAttribute.v);
            if (ver is null)
            {
                return false;
            }
            switch (ver.Value)
            {
                case 0:
                    base.RecordVersion(ver.Value, node);
                    if (!ReadOnly)
                    {
                        foreach (var att in node.Attributes())
                        {
                            // Matching is case-sensitive, and a name that fits no ElementAttribute
                            // member is passed over without any report.
                            if (Enum.TryParse<ElementAttribute>(att.Name.LocalName, false, out var r))
                            {
                                switch (r)
                                {
                                    case ElementAttribute.v:
                                        // Do nothing.
                                        break;
                                    case ElementAttribute.c0:
                                    case ElementAttribute.transfersurroundinginstruction:
                                        // On a failed parse Enum.TryParse still writes the out
                                        // field and sets it to the enum's zero value; the problem
                                        // goes into the document's file report and the loop
                                        // carries on.
                                        if (!Enum.TryParse<IControlDataEnums.TransferSurrounding>(att.Value, out this.transferSurroundingInstruction))
                                        {
                                            node.Document.AddFileReport(node.Name.LocalName, att.Name.LocalName, ErrorType.TransferSurroundingInstruction, !CheckAllErrorThenStop);
                                        }
                                        break;
                                    case ElementAttribute.c1:
                                    case ElementAttribute.value:
                                        // byte.TryParse rejects text outside 0 to 255, such as
                                        // "256" or "-1", and then leaves the field at 0.
                                        if (!byte.TryParse(att.Value, out this.value))
                                        {
                                            node.Document.AddFileReport(node.Name.LocalName, att.Name.LocalName, ErrorType.Value, !CheckAllErrorThenStop);
                                        }
                                        break;
                                    default:
                                        node.Document.AddFileReport(node.Name.LocalName, att.Name.LocalName);
                                        break;
                                }
                            }
                        }
                    }
                    return true;
                default:
                    // An unknown version is reported but still returns true, and no attribute is
                    // read.
                    node.Document.AddFileReport(node.Name.LocalName, "", Lanvemex.Components.Data.PatternData.FileReport.ErrorType.Version, !CheckAllErrorThenStop);
                    return true;
            }
        }

        #endregion



        /// <summary>Parse the text.
        /// <br />Format = Value[,TransferSurroundingInstruction]</summary>
        /// <param name="text">Text to parse.</param>
        public override bool Parse(string text)
        {
            // Only the first two comma-separated parts are read: "12,UseValue" sets the byte to 12
            // and the instruction to UseValue, "12" keeps the current instruction, and
            // "12,UseValue,x" ignores the x.
            var parts = text.Split(',');
            // On failure, nothing is changed before false is returned.
            if (!byte.TryParse(parts[0], out var parsedValue))
            {
                return false;
            }
            // Starting from the current instruction is what makes the second part optional.
            var parsedInstruction = this.transferSurroundingInstruction;
            if (parts.Length > 1)
            {
                if (!Enum.TryParse(parts[1], out parsedInstruction))
                {
                    return false;
                }
            }
            this.value = parsedValue;
            this.transferSurroundingInstruction = parsedInstruction;
            return true;
        }

        #region Overrides

        public override bool Equals(object obj)
        {
            // Another instance of this class is compared with ==, a boxed int is handed on as an
            // int, and anything else, null included, is unequal.
            var v1 = obj as TransactionSurroundingBytesControl;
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
        /// <summary>
        /// Only the byte is compared; the instruction and ReadOnly are ignored, so instances with
        /// different instructions can match the same int.
        /// </summary>
        public override bool EqualsValue(int v)
        {
            return v == this.value;
        }

        public override int GetHashCode()
        {
            // All read-only instances hash to 0. Otherwise the instruction's low byte sits above
            // the value byte: an instruction numbered 1 with value 42 gives 256 + 42 = 298.
            // Objects that are == share ReadOnly, instruction and value, so they always hash
            // alike.
            if (ReadOnly)
                return 0;
            else
                return ((byte)this.transferSurroundingInstruction << 8) | this.value;
        }

        #endregion
    }
}
