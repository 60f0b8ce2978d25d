/*
 * Holds one boolean flag, IsLockRearrangeRow, as a control-data item with an IsEmpty flag. Setting
 * IsEmpty to true resets the flag to false, and setting the flag clears IsEmpty. Save stamps every
 * node it handles with a version attribute keyed by the private YUD enum, then writes the template
 * attributes and, if non-empty, the flag. Load maps attribute names onto YUD members, ignoring
 * case, after the template attributes are restored. Equality, hashing and the int comparison treat
 * the flag as 1 for true and 0 for false, with hashing giving empty items a separate value.
 */
namespace A
{
    using Lanvemex;
    using Lanvemex.Components.Data.PatternData;
    using static Lanvemex.Components.Data.PatternData.FileReport;
    using Lanvemex.Components.Data.PatternData.State;
    using System;
    using System.Xml.Linq;

    internal sealed class ControlDataLockRearrangeRow : ControlDataBase, IControlDataLockRearrangeRow, IControlDataBase, IDataContract, ILanvemexCloneable<IControlDataBase>, IControlDataLockRearrangeRowRw, IControlDataBaseRw, ILanvemexCloneable<IControlDataBaseRw>
    {
        /// <summary>
        /// Stays false while the item is empty whenever emptiness was set through the overridden
        /// IsEmpty property.
        /// </summary>
        private bool isLockRearrangeRow;

        public ControlDataLockRearrangeRow() { }

        /// <summary>
        /// Passes true to the base constructor and sets the flag without touching IsEmpty through
        /// this class.
        /// </summary>
        public ControlDataLockRearrangeRow(Boolean IsLockRearrangeRow) : base(true) { this.isLockRearrangeRow = IsLockRearrangeRow; }

        /// <summary>
        /// Equal when both references are the same, or both are non-null with matching flag and
        /// matching IsEmpty; one null side is never equal.
        /// </summary>
        public static bool operator ==(ControlDataLockRearrangeRow a, ControlDataLockRearrangeRow b)
        {
            if (ReferenceEquals(a, b))
            {
                return true;
            }
            if (ReferenceEquals(a, null) || ReferenceEquals(b, null))
            {
                return false;
            }
            if (a.isLockRearrangeRow == b.isLockRearrangeRow)
            {
                return a.IsEmpty == b.IsEmpty;
            }
            return false;
        }

        public static bool operator !=(ControlDataLockRearrangeRow a, ControlDataLockRearrangeRow b) { return (a == b) == false; }

        public IControlDataLockRearrangeRowRw GetWriteable()
        {
            if (this.IsWriteable)
            {
                return (IControlDataLockRearrangeRowRw) this.LanvemexClone();
            }
            return this;
        }

        public override ControlDataKind Kind { get { return ControlDataKind.LockRearrangeRow; } }

        /// <summary>
        /// Emptying the item also resets the flag. Two instances emptied this way therefore compare
        /// equal, whatever flags they held before.
        /// </summary>
        public override bool IsEmpty { get { return base.IsEmpty; } set { if(value) { isLockRearrangeRow = false; }; base.IsEmpty = value; } }

        public Boolean IsLockRearrangeRow
        {
            get { return this.isLockRearrangeRow; }
            set
            {
                this.isLockRearrangeRow = value;
                base.IsEmpty = false;
            }
        }

        public override XElement Save(IStorageSchema schema, XElement targetNode)
        {
            int num = schema.GetVersion(UOV.ProMaster);
            if (num != StorageSchemaType.MachineExe)
            {
                // Written before the version check, so any version other than MachineExe leaves at
                // least this attribute on the node.
                targetNode.SetAttribute(YUD.v, num);
                if (num == StorageSchemaType.MachineBuild)
                {
                    base.SaveTemplateAttributes(num, targetNode);
                    // Template attributes are written even for an empty item; only the flag is
                    // left out.
                    if(!this.IsEmpty)
                    {
                        targetNode.SetAttribute(YUD.lockrearrangerow, this.isLockRearrangeRow);
                    }
                }
                // Unlike the enum-based classes, a non-MachineBuild version returns the node
                // carrying only the version attribute instead of throwing.
                return targetNode;
            }
            return null;
        }

        /// <summary>
        /// Attribute names are matched against these member names without regard to case. v carries
        /// the schema version, and both c0 and lockrearrangerow feed the flag.
        /// </summary>
        private enum YUD : int { c0, lockrearrangerow, v }
        public override bool Load(XElement node)
        {
            // The version is read from the attribute keyed by YUD.v, the same key Save writes.
            int? nullable = node.GetIntAttribute(YUD.v);
            if (nullable.HasValue)
            {
                switch (nullable.Value)
                {
                    case StorageSchemaType.MachineBuild:
                        this.LoadTemplateAttributes(nullable.Value, node);
                        // An empty item counts as loaded successfully, and its flag is not read.
                        if (this.IsEmpty)
                        {
                            return true;
                        }
                        
                        foreach (var attribute in node.Attributes())
                        {

                            YUD u;
                            // Names that are not YUD members, such as base attributes, fall
                            // through here without a warning.
                            if(Enum.TryParse(attribute.Name.LocalName, true, out u))
                            {
                                switch(u)
                                {
                                    case YUD.c0:
                                    case YUD.lockrearrangerow:
                                    {
                                        // bool.TryParse accepts "true" or "false" in any case. On
                                        // failure it sets the flag to false, and the error is
                                        // recorded.
                                        if (bool.TryParse(attribute.Value, out this.isLockRearrangeRow))
                                        {
                                            break;
                                        }
                                        FileReport.AddError(node.Name.LocalName, attribute.Name.LocalName, ErrorType.Overwrite, false);
                                        break;
                                    }

                                    // The version attribute has already been consumed above.
                                    case YUD.v:
                                    {
                                        break;
                                    }

                                    default:
                                    {
                                        FileReport.AddWarning(node.Name.LocalName, attribute.Name.LocalName, WarningType.Unknown);
                                        break;
                                    }
                                }
                            }
                        }
                        return true;
                    default:
                        // Unsupported versions are reported under "SchemaType", and the method
                        // then returns false.
                        FileReport.AddError(node.Name.LocalName, "SchemaType", ErrorType.Overwrite, false);
                        break;
                }
            }
            return false;
        }

        public override bool Parse(string text)
        {
            // Unlike the setter, leaves IsEmpty unchanged; text that fails to parse sets the flag
            // to false.
            return bool.TryParse(text, out this.isLockRearrangeRow);
        }


        public override bool Equals(object obj)
        {
            ControlDataLockRearrangeRow a = obj as ControlDataLockRearrangeRow;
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
            // A boxed int counts as a match only as 1 for true or 0 for false; 2 never matches,
            // and IsEmpty plays no part.
            if (isLockRearrangeRow)
            {
                return text == 1;
            }
            return text == 0;
        }

        public override int GetHashCode()
        {
            // Returns three distinct hashes: 0 for empty, 1 for true, and 2 for false, so a
            // non-empty false never shares a hash with an empty item.
            if(this.IsEmpty)
            {
                return 0;
            }
            if (isLockRearrangeRow)
            {
                return 1;
            }
            return 2;
        }
    }
}
