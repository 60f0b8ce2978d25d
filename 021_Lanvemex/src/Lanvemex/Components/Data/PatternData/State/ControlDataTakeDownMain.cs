/*
 * Holds a TakeDownMain instruction and a 16-bit value as one take-down control-data entry. Setting
 * either property clears IsEmpty, while Load and Parse write the fields directly. At storage
 * version 1 Save and Load use the fixed attribute names "tdinstr" and "value". Save throws for
 * other nonzero versions, while Load logs unknown versions and bad values to FileReport and still
 * returns true. Key exposes the stored value only while the instruction is Off, equality compares
 * both fields plus IsEmpty, and a boxed int is compared with the value alone.
 */
using System;
using Lanvemex.Components.Data.PatternData;
using static Lanvemex.Components.Data.PatternData.FileReport;
using static Lanvemex.Components.Data.PatternData.State.IControlDataEnums;
using A;
using Lanvemex.Vision;

namespace Lanvemex.Components.Data.PatternData.State
{
    internal sealed class ControlDataTakeDownMain : ControlDataBase, IControlDataTakeDownMain, IControlDataTakeDownMainRw
    {
        private TakeDownMain tdinstruction;
        private ushort value;

        #region construction

        public ControlDataTakeDownMain() { }

        /// <summary>
        /// Sets only the instruction; value keeps its default of 0, and IsEmpty is left to the base
        /// constructor called with false.
        /// </summary>
        public ControlDataTakeDownMain(TakeDownMain tdmain) : base(false)
        {
            tdinstruction = tdmain;
        }

        #endregion // construction

        #region equal operator

        public static bool operator ==(ControlDataTakeDownMain a, ControlDataTakeDownMain b)
        {
            var refA = (object)a;
            var refB = (object)b;
            if (ReferenceEquals(refA, refB))
                return true;

            if ((refA == null) || (refB == null))
                return false;

            // Both fields and IsEmpty must match; the object casts keep the null checks from
            // recursing.
            if (a.tdinstruction == b.tdinstruction && a.value == b.value)
                return a.IsEmpty == b.IsEmpty;

            return false;
        }

        public static bool operator !=(ControlDataTakeDownMain a, ControlDataTakeDownMain b)
        {
            return (a == b) == false;
        }

        #endregion // equal operator

        #region IControlDataTakeDownMainRw Members

        /// <summary>
        /// Returns a cast clone when IsWriteable is true and this same instance otherwise.
        /// </summary>
        public IControlDataTakeDownMainRw GetWriteable()
        {
            if (IsWriteable)
                return (IControlDataTakeDownMainRw)LanvemexClone();
            else return this;
        }

        #endregion // IControlDataTakeDownMainRw Members

        #region IControlDataTakeDownMain Members

        public override ControlDataKind Kind => ControlDataKind.TakeDownMain;

		public TakeDownMain TakeDownMainInstruction
		{
			get => tdinstruction;
			set
            {
                tdinstruction = value;
                IsEmpty = false;
            }
		}

		public ushort Value
		{
			get => value;
			set
            {
                this.value = value;
                IsEmpty = false;
            }
		}

		/// <summary>
		/// Only the Off instruction exposes value as the key; e.g. Off with value 300 gives 300,
		/// while any other instruction gives Key16.Empty's key even when value is 300.
		/// </summary>
		public Key16 Key => new Key16 { Key = tdinstruction != TakeDownMain.Off ? Key16.Empty.Key : this.value };

		#endregion // IControlDataTakeDownMain Members

		#region io

		/// <summary>
		/// Version 0 returns null, version 1 writes only for a non-empty entry, and other versions
		/// throw NotSupportedException.
		/// </summary>
		public override System.Xml.Linq.XElement Save(IStorageSchema schema, System.Xml.Linq.XElement targetNode)
        {
			const string attrTD = "tdinstr";
			const string attrValue = "value";

			var kind = schema.GetVersion(StorageComponent.State);
            if (kind == 0)
                return null;

            if (kind == 1)
            {
                if (!IsEmpty) // not disabled, save instruction
                {
                    SaveTemplateAttributes(kind, targetNode);

                    targetNode.SetAttributeValue(attrTD, tdinstruction);
                    targetNode.SetAttributeValue(attrValue, value);
                }
            }
            else
            {
                throw new NotSupportedException(GetType() + ".  Unhandled storage schema encountered when saving 'kind': " + kind);
            }

            // Returns null when the node ends with no attributes, e.g. an empty entry at version 1
            // on a node that had none.
            if (!targetNode.HasAttributes)
                return null;
            else return targetNode;
        }

        public override bool Load(System.Xml.Linq.XElement node)
        {
            const string attrTD = "tdinstr";
            const string attrValue = "value";
            const string attrV = "v";
            const string attrKind = "kind";
            const string attrDisabled = "disabled";

            int? kind = node.ReadVersion((Enum)null);
            if (kind == null)
                return false;

            if (kind.Value == 1)
            {
                LoadTemplateAttributes(kind.Value, node);
                // IsEmpty is read after LoadTemplateAttributes, so the template attributes decide
                // whether the fields are read.
                if (!IsEmpty) // not disabled, load instructions
                {
                    foreach (var attribute in node.Attributes())
                    {
                        var attrName = attribute.Name.LocalName;
                        // Names are compared case-sensitively: tdinstr and value are read, v, kind
                        // and disabled are passed over, and anything else gets a warning.
                        if (attrName == attrTD)
                        {
                            // A parse failure is logged and the loop continues with the other
                            // attributes.
                            if (EnumParser<TakeDownMain>.TryParse(attribute.Value, out tdinstruction) == false)
                            {
                                FileReport.AddError(node.Name.LocalName, attrName, FileReport.ErrorType.UnexpectedValueType, false);
                            }
                        }
                        else if (attrName == attrValue)
                        {
                            if (SUInt16.TryParse(attribute.Value, ref value) == false)
                            {
                                FileReport.AddError(node.Name.LocalName, attrName, FileReport.ErrorType.UnexpectedValueType, false);
                            }
                        }
                        else if (attrName != attrV && attrName != attrKind && attrName != attrDisabled)
                        {
                            FileReport.AddWarning(node.Name.LocalName, attrName, FileReport.WarningType.IgnoringAttribute);
                        }
                    }
                }
            }
            else
            {
                FileReport.AddError(node.Name.LocalName, "kind", FileReport.ErrorType.UnknownNode, false);
            }
            return true;
        }

        /// <summary>
        /// Expects the value first and an optional instruction second, split on single spaces; e.g.
        /// "120 Off" sets 120 and Off, while "120" changes only value. value is stored before the
        /// instruction is parsed, so a bad second token returns false with value already changed
        /// and, through Enum.TryParse, the instruction reset to its default. Two spaces in a row
        /// give an empty second token, which Enum.TryParse rejects.
        /// </summary>
        public override bool Parse(string text)
        {
            var args = text.Split(" ".ToCharArray());
            if (SUInt16.TryParse(args[0], ref value) == false)
            {
                return false;
            }
            if (args.Length > 1)
            {
                if (Enum.TryParse<TakeDownMain>(args[1], out tdinstruction) == false)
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
            var other = obj as ControlDataTakeDownMain;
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
            // Compares only value; the instruction and IsEmpty play no part.
            return g == this.value;
        }

        public override int GetHashCode()
        {
            // The cast binds before |, so the instruction's byte value is OR-ed into value; e.g.
            // an instruction of 1 with value 4 hashes to 5, the same as 0 with value 5, while
            // entries equal under == always hash alike.
            return IsEmpty ? 0 : (byte)tdinstruction|value;
        }

        #endregion // equality
    }
}
