/*
 * Pairs an MA instruction value with an FKey16 key in one control-data item, and the setters keep
 * the two in step. A non-zero key forces the instruction to MA. Any instruction other than MA
 * resets the key to IQR.J(). Save and Load work like the other versioned items: v is written
 * first, then template attributes, then both values for version 5. m0 and m1 are accepted as older
 * names. Parse reads "key|instruction". Equality uses FIB.J, the Key of EIB.J and TJB.J, while
 * EqualsValue matches an int against the key's number.
 */
namespace Lanvemex.Vision.CommandData
{
    using Lanvemex;
    using Lanvemex.Components.Data;
    using Lanvemex.Components.Data.PatternData;
    using static Lanvemex.Components.Data.PatternData.FileReport;
    using Lanvemex.Components.Data.PatternData.State;
    using System;
    using System.Xml.Linq;
    using A;

    internal sealed class ControlDataMa : ControlDataBase, IControlDataMa, IControlDataBase, IDataContract, ILanvemexCloneable<IControlDataBase>, IControlDataMaRw, IControlDataBaseRw, ILanvemexCloneable<IControlDataBaseRw>
    {
        private IControlDataEnums.MA maInstruction;
        /// <summary>
        /// Starts as IQR.J(), the same value the MaInstruction setter puts back when the
        /// instruction is not MA.
        /// </summary>
        private FKey16 key = IQR.J();

        /// <summary>
        /// Leaves the instruction at the enum's zero value and uses the base's parameterless
        /// constructor.
        /// </summary>
        public ControlDataMa()
        {
        }

        public ControlDataMa(IControlDataEnums.MA iV) : base(false)
        {
            this.maInstruction = iV;
        }

        /// <summary>
        /// Sets the instruction to MA before handing the key to ZIB.J.
        /// </summary>
        public ControlDataMa(FKey16 w5h) : base(false)
        {
            this.maInstruction = IControlDataEnums.MA.MA;
            ZIB.J(this, w5h);
        }

        public static bool operator ==(ControlDataMa left, ControlDataMa right)
        {
            if (ReferenceEquals(left, right))
            {
                return true;
            }
            if (ReferenceEquals(left, null) || ReferenceEquals(right, null))
            {
                return false;
            }
            // Compares the results of FIB.J and EIB.J(...).Key for each side rather than reading
            // the fields, plus the TJB.J result.
            return FIB.J(left) == FIB.J(right) && EIB.J(left).Key == EIB.J(right).Key && TJB.J(left) == TJB.J(right);
        }

        public static bool operator !=(ControlDataMa left, ControlDataMa right)
        {
            return !(left == right);
        }

        public IControlDataMaRw GetWriteable()
        {
            if (this.IsWriteable)
            {
                return (IControlDataMaRw)MDB.J(this);
            }
            return this;
        }

        public override ControlDataKind Kind
        {
            get
            {
                return ControlDataKind.MA;
            }
        }

        public IControlDataEnums.MA MaInstruction
        {
            get
            {
                return this.maInstruction;
            }
            set
            {
                // Choosing any instruction other than MA discards the current key. Setting MA
                // keeps it.
                if (value != IControlDataEnums.MA.MA)
                {
                    this.key = IQR.J();
                }
                this.maInstruction = value;
                ZJB.WH(this, false);
            }
        }

        public FKey16 Key
        {
            get
            {
                return this.key;
            }
            set
            {
                // A key whose Key is 0 leaves the instruction unchanged; any other key switches it
                // to MA.
                if (value.Key != 0)
                {
                    this.maInstruction = IControlDataEnums.MA.MA;
                }
                this.key = value;
                ZJB.WH(this, false);
            }
        }

        public override XElement Save(IStorageSchema schema, XElement targetNode)
        {
            int num = ZZQ.J(schema, UOV.Ma);
            if (num != -1)
            {
                // The version is stamped before the version check, so for versions other than 5
                // the node holds only v and is still returned.
                EIA.J(targetNode, AttributeName.v, num);
                if (num == 5)
                {
                    // Template attributes are written even when TJB.J is true; only the
                    // instruction and key are then left out.
                    base.SaveTemplateAttributes(num, targetNode);
                    if (!TJB.J(this))
                    {
                        EIA.J(targetNode, AttributeName.mainstruction, this.maInstruction);
                        EIA.J(targetNode, AttributeName.key, this.key);
                    }
                }
                return targetNode;
            }
            return null;
        }

        public override bool Load(XElement node)
        {
            // A missing v gives false. A version other than 5 is reported, but Load still returns
            // true.
            int? num = EIA.J(node, AttributeName.v);
            if (!num.HasValue)
            {
                return false;
            }
            if (num.Value == 5)
            {
                base.LoadTemplateAttributes(num.Value, node);
                // Load writes the fields directly, so the setters' pairing of key and instruction
                // is not applied and ZJB.WH is not called.
                if (!TJB.J(this))
                {
                    foreach (XAttribute current in node.Attributes())
                    {
                        AttributeName field;
                        // Attribute names are matched without regard to case. Names that are not
                        // AttributeName members are skipped with no warning.
                        if (Enum.TryParse<AttributeName>(current.Name.LocalName, true, out field))
                        {
                            switch (field)
                            {
                                case AttributeName.v:
                                    continue;

                                case AttributeName.m1:
                                case AttributeName.key:
                                    // m1 and key both fill the key. A value FQR.J cannot parse is
                                    // reported, and the loop continues.
                                    if (FQR.J(current.Value, out this.key))
                                    {
                                        continue;
                                    }
                                    TCY.J(node.Name.LocalName, current.Name.LocalName, ErrorType.InvalidValue, false);
                                    continue;

                                case AttributeName.m0:
                                case AttributeName.mainstruction:
                                    // m0 and mainstruction both fill the instruction. This parse
                                    // is case-sensitive, and on failure it leaves the enum's zero
                                    // value in the field.
                                    if (Enum.TryParse<IControlDataEnums.MA>(current.Value, out this.maInstruction))
                                    {
                                        continue;
                                    }
                                    TCY.J(node.Name.LocalName, current.Name.LocalName, ErrorType.InvalidValue, false);
                                    continue;
                            }
                            EZQ.J(node.Name.LocalName, current.Name.LocalName, WarningType.UnknownAttribute);
                        }
                    }
                }
            }
            else
            {
                TCY.J(node.Name.LocalName, "The version is not specified.", ErrorType.UnsupportedVersion, false);
            }
            return true;
        }

        public override bool Parse(string text)
        {
            // Needs exactly two parts. "a|b" is accepted, while "a" or "a|b|c" returns false
            // before any field is touched.
            string[] array = text.Split("|".ToCharArray());
            if (array.Length != 2)
            {
                return false;
            }
            // The key is parsed first. If it succeeds but the instruction fails, the key has
            // already been replaced and the instruction falls to its zero value.
            if (FQR.J(array[0], out this.key))
            {
                return Enum.TryParse<IControlDataEnums.MA>(array[1], out this.maInstruction);
            }
            return false;
        }

        public override bool Equals(object obj)
        {
            ControlDataMa other = obj as ControlDataMa;
            if (other == null)
            {
                int? nullable = obj as int?;
                if (nullable == null)
                {
                    return false;
                }
                // A boxed int is checked through EqualsValue; other types that are not this class
                // give false.
                return this.EqualsValue(nullable.Value);
            }
            return this == other;
        }

        public override bool EqualsValue(int c)
        {
            // Only the key's number is compared; the instruction plays no part.
            return c == this.key.Key;
        }

        public override int GetHashCode()
        {
            // Gives 0 when TJB.J is true.
            if (TJB.J(this))
            {
                return 0;
            }
            // Packs the key above the instruction's low byte. For example, a key of 3 with an
            // instruction valued 1 gives 3 << 8 | 1 = 769.
            return this.key.Key << 8 | (byte) this.maInstruction;
        }

        /// <summary>
        /// Attribute names Load accepts. m0 is an alias of mainstruction and m1 of key.
        /// </summary>
        private enum AttributeName
        {
            m0,
            mainstruction,
            m1,
            key,
            v
        }
    }
}
