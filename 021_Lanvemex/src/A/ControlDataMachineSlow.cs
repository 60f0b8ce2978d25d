/*
 * Holds one boolean IsSlow flag as a control-data item whose IsEmpty flag, kept in
 * ControlDataBase, says whether the flag counts. The property setter stores the flag and clears
 * IsEmpty, while Parse and Load write the field directly. Save emits "Pus_IsSlow" only under the
 * MachineBuild schema version and only for a non-empty item. Load restores the base template
 * attributes first, then reads the flag. Comparisons between instances weigh both the flag and
 * IsEmpty, and comparison with a plain int maps true to 1 and false to 0.
 */
namespace A
{
    using Lanvemex;
    using Lanvemex.Components.Data.PatternData;
    using static Lanvemex.Components.Data.PatternData.FileReport;
    using Lanvemex.Components.Data.PatternData.State;
    using System;
    using System.Xml.Linq;

    internal sealed class ControlDataMachineSlow : ControlDataBase, IControlDataMachineSlow, IControlDataBase, IDataContract, ILanvemexCloneable<IControlDataBase>, IControlDataMachineSlowRw, IControlDataBaseRw, ILanvemexCloneable<IControlDataBaseRw>
    {
        /// <summary>
        /// This class has no IsEmpty override, so an empty item keeps whatever flag it last held.
        /// </summary>
        private bool isSlow;

        /// <summary>
        /// The only constructor; the flag starts false, and IsEmpty starts in whatever state the
        /// base class gives it.
        /// </summary>
        public ControlDataMachineSlow() { }

        public static bool operator ==(ControlDataMachineSlow a, ControlDataMachineSlow b)
        {
            if (ReferenceEquals(a, b))
            {
                return true;
            }
            if (ReferenceEquals(a, null) || ReferenceEquals(b, null))
            {
                return false;
            }
            // With a matching flag, IsEmpty must match too. A differing flag makes instances
            // unequal even when both are empty.
            if (a.isSlow == b.isSlow)
            {
                return a.IsEmpty == b.IsEmpty;
            }
            return false;
        }

        public static bool operator !=(ControlDataMachineSlow a, ControlDataMachineSlow b) { return (a == b) == false; }

        public IControlDataMachineSlowRw GetWriteable()
        {
            if (this.IsWriteable)
            {
                return (IControlDataMachineSlowRw) this.LanvemexClone();
            }
            return this;
        }

        public override ControlDataKind Kind { get { return ControlDataKind.MachineSlow; } }

        /// <summary>
        /// Every assignment marks the item non-empty, even a false written over false.
        /// </summary>
        public Boolean IsSlow
        {
            get { return this.isSlow; }
            set
            {
                this.isSlow = value;
                base.IsEmpty = false;
            }
        }

        public override XElement Save(IStorageSchema schema, XElement targetNode)
        {
            // MachineExe produces null, MachineBuild writes attributes, and other versions throw
            // NotSupportedException.
            int num = schema.GetVersion(UOV.ProMaster);
            if (num != StorageSchemaType.MachineExe)
            {
                if (num == StorageSchemaType.MachineBuild)
                {
                    // Nothing is written for an empty item, not even the template attributes.
                    if (!this.IsEmpty)
                    {
                        base.SaveTemplateAttributes(num, targetNode);
                        targetNode.SetAttributeValue("Pus_IsSlow", this.isSlow);
                    }
                }
                else
                {
                    throw new NotSupportedException(this.GetType().Name + " does not support storage schema version " + num);
                }
                // Null signals that the node gained no attributes, for example an empty item with
                // a fresh node.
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
            // A node with no readable version is skipped, and the method returns false without a
            // report.
            int? nullable = node.GetIntAttribute(null);
            if (nullable.HasValue)
            {
                switch (nullable.Value)
                {
                    case StorageSchemaType.MachineBuild:
                        this.LoadTemplateAttributes(nullable.Value, node);
                        // Empty after the template attributes: the method returns false and does
                        // not read the flag.
                        if (this.IsEmpty)
                        {
                            return false;
                        }
                        
                        foreach (var attribute in node.Attributes())
                        {
                            switch (attribute.Name.LocalName)
                            {
                                // Names owned by the base or bookkeeping data are passed over
                                // without a warning.
                                case "IsEmpty":
                                case "SchemaType":
                                case "Comment":
                                    {
                                        break;
                                    }

                                case "Pus_IsSlow":
                                    {
                                        // bool.TryParse ignores case. On failure it sets the flag
                                        // to false, and an Overwrite error is recorded.
                                        if (bool.TryParse(attribute.Value, out this.isSlow))
                                        {
                                            break;
                                        }
                                        FileReport.AddError(node.Name.LocalName, attribute.Name.LocalName, ErrorType.Overwrite, false);
                                        break;
                                    }

                                default:
                                    {
                                        // Unknown attributes are reported as warnings, and reading
                                        // goes on.
                                        FileReport.AddWarning(node.Name.LocalName, attribute.Name.LocalName, WarningType.Unknown);
                                        break;
                                    }
                            }
                        }
                        // A non-empty MachineBuild node yields true even if some attributes
                        // produced errors or warnings.
                        return true;
                    default:
                        // Any other version is recorded under "SchemaType", and the method returns
                        // false.
                        FileReport.AddError(node.Name.LocalName, "SchemaType", ErrorType.Overwrite, false);
                        break;
                }
            }
            return false;
        }

        public override bool Parse(string text)
        {
            // Writes the flag directly; IsEmpty is not changed here.
            return bool.TryParse(text, out this.isSlow);
        }

        public override bool Equals(object obj)
        {
            ControlDataMachineSlow a = obj as ControlDataMachineSlow;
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
            // Maps the flag to 1 or 0 for the comparison, so 5 never matches; IsEmpty is ignored.
            if (this.isSlow)
            {
                return text == 1;
            }
            return text == 0;
        }

        public override int GetHashCode()
        {
            // Empty gives 0, true gives 1, and false gives 2, keeping non-empty false apart from
            // empty.
            if (this.IsEmpty)
            {
                return 0;
            }
            if (this.isSlow)
            {
                return 1;
            }
            return 2;
        }
    }
}
