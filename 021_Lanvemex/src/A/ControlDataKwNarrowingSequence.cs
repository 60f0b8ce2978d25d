/*
 * Holds one KwNarrowingSequence enum value as a control-data item, with the IsEmpty flag from
 * ControlDataBase telling whether a value counts. The property setter stores the value and clears
 * IsEmpty, while Parse and Load write the field directly. Save writes the value as the
 * "Pus_KwNarrowingSequence" attribute only under the MachineBuild schema version. Load reads it
 * back only after the base class has restored the template attributes and left the item non-empty.
 * Equality, hashing and comparison with a plain int are all derived from the enum value, and
 * IsEmpty also counts when two instances are compared.
 */
namespace A
{
    using Lanvemex;
    using Lanvemex.Components.Data.PatternData;
    using static Lanvemex.Components.Data.PatternData.FileReport;
    using Lanvemex.Components.Data.PatternData.State;
    using System;
    using System.Xml.Linq;

    internal sealed class ControlDataKwNarrowingSequence : ControlDataBase, IControlDataKwNarrowingSequence, IControlDataBase, IDataContract, ILanvemexCloneable<IControlDataBase>, IControlDataKwNarrowingSequenceRw, IControlDataBaseRw, ILanvemexCloneable<IControlDataBaseRw>
    {
        /// <summary>
        /// Only meaningful while IsEmpty is false; an empty item can still hold any value here,
        /// including the default left by a failed parse.
        /// </summary>
        private IControlDataEnums.KwNarrowingSequence narrowingSequence;

        public ControlDataKwNarrowingSequence() { }

        /// <summary>
        /// Passes true to the base constructor and stores the value directly, without going through
        /// the property setter.
        /// </summary>
        public ControlDataKwNarrowingSequence(IControlDataEnums.KwNarrowingSequence instructionState) : base(true)
        {
            this.narrowingSequence = instructionState;
        }

        /// <summary>
        /// Two instances are equal when they are the same reference, or when both are non-null with
        /// the same enum value and the same IsEmpty flag; null against non-null is never equal. Two
        /// empty items holding different values therefore compare unequal.
        /// </summary>
        public static bool operator ==(ControlDataKwNarrowingSequence a, ControlDataKwNarrowingSequence b)
        {
            if (ReferenceEquals(a, b))
            {
                return true;
            }
            if (ReferenceEquals(a, null) || ReferenceEquals(b, null))
            {
                return false;
            }
            if (a.narrowingSequence == b.narrowingSequence)
            {
                return a.IsEmpty == b.IsEmpty;
            }
            return false;
        }

        public static bool operator !=(ControlDataKwNarrowingSequence a, ControlDataKwNarrowingSequence b) { return (a == b) == false; }

        public IControlDataKwNarrowingSequenceRw GetWriteable()
        {
            if (this.IsWriteable)
            {
                return (IControlDataKwNarrowingSequenceRw) this.LanvemexClone();
            }
            return this;
        }

        public override ControlDataKind Kind { get { return ControlDataKind.KwNarrowingSequence; } }

        /// <summary>
        /// Any assignment, even of the value already stored, marks the item as non-empty.
        /// </summary>
        public IControlDataEnums.KwNarrowingSequence KwNarrowingSequenceInstruction
        {
            get { return this.narrowingSequence; }
            set
            {
                this.narrowingSequence = value;
                base.IsEmpty = false;
            }
        }

        public override XElement Save(IStorageSchema schema, XElement targetNode)
        {
            // The ProMaster version picks the layout: MachineExe writes nothing and returns null,
            // MachineBuild writes attributes, and any other version throws.
            int num = schema.GetVersion(UOV.ProMaster);
            if (num != StorageSchemaType.MachineExe)
            {
                if (num == StorageSchemaType.MachineBuild)
                {
                    // An empty item adds no attributes of its own, so the result depends only on
                    // attributes the node already carried.
                    if (!this.IsEmpty)
                    {
                        base.SaveTemplateAttributes(num, targetNode);
                        targetNode.SetAttributeValue("Pus_KwNarrowingSequence", this.narrowingSequence);
                    }
                }
                else
                {
                    throw new NotSupportedException(this.GetType().Name + " does not support storage schema version " + num);
                }
                // Returns null instead of a bare element, so the caller can tell that nothing was
                // written.
                if (targetNode.HasAttributes)
                {
                    return targetNode;
                }
                return null;
            }
            return null;
        }

        public override bool Load(XElement node)
        {
            // If no version can be read, the node is ignored and nothing is reported.
            int? nullable = node.GetIntAttribute(null);
            if (nullable.HasValue)
            {
                switch (nullable.Value)
                {
                    case StorageSchemaType.MachineBuild:
                        this.LoadTemplateAttributes(nullable.Value, node);
                        // If the template attributes leave the item empty, the stored value is not
                        // read.
                        if (this.IsEmpty)
                        {
                            return false;
                        }
                        
                        foreach (var attribute in node.Attributes())
                        {
                            switch (attribute.Name.LocalName)
                            {
                                // Base or bookkeeping attributes are skipped without a warning.
                                case "IsEmpty":
                                case "SchemaType":
                                case "Comment":
                                    {
                                        break;
                                    }

                                case "Pus_KwNarrowingSequence":
                                    {
                                        // This Enum.TryParse overload is case-sensitive and also
                                        // accepts numeric text. On failure it sets the field to
                                        // the enum's default, and that value stays while the error
                                        // is recorded.
                                        if (Enum.TryParse<IControlDataEnums.KwNarrowingSequence>(attribute.Value, out this.narrowingSequence))
                                        {
                                            break;
                                        }
                                        FileReport.AddError(node.Name.LocalName, attribute.Name.LocalName, ErrorType.Overwrite, false);
                                        break;
                                    }

                                default:
                                    {
                                        // An unknown attribute only adds a warning, and the loop
                                        // goes on with the remaining attributes.
                                        FileReport.AddWarning(node.Name.LocalName, attribute.Name.LocalName, WarningType.Unknown);
                                        break;
                                    }
                            }
                        }
                        break;
                    default:
                        // Any version other than MachineBuild is reported under the "SchemaType"
                        // name, and none of the node's attributes are read.
                        FileReport.AddError(node.Name.LocalName, "SchemaType", ErrorType.Overwrite, false);
                        break;
                }
            }
            return false;
        }

        public override bool Parse(string text)
        {
            // Unlike the property setter, this leaves IsEmpty as it was.
            return Enum.TryParse<IControlDataEnums.KwNarrowingSequence>(text, out this.narrowingSequence);
        }

        public override bool Equals(object obj)
        {
            // An object of another type compares unequal unless it is a boxed int, which is
            // matched against the enum value with IsEmpty ignored.
            ControlDataKwNarrowingSequence a = obj as ControlDataKwNarrowingSequence;
            if (a == null)
            {
                int? nullable = obj as int?;
                if (nullable.HasValue)
                {
                    return this.EqualsValue(nullable.Value);
                }
                return false;
            }
            return this == a;
        }

        public override bool EqualsValue(int text)
        {
            // The enum value is narrowed to a byte before the comparison, so a member valued 300
            // would compare as 44.
            return text == (byte) this.narrowingSequence;
        }

        public override int GetHashCode()
        {
            // Every empty item hashes to 0, whatever it stores. Otherwise the hash is the byte of
            // the enum value, so a value of 3 hashes to 3.
            if (this.IsEmpty)
            {
                return 0;
            }
            return (byte) this.narrowingSequence;
        }
    }
}
