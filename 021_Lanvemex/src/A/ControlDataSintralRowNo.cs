/*
 * Holds one integer row number for the SintralRowNo kind, together with the empty flag from the
 * base class. The number is set through the Number setter, which also marks the object non-empty.
 * It can also come from Parse, or from Load, which reads the SintralRowNo attribute that Save
 * writes. Equality, EqualsValue and GetHashCode all go by the number, and comparing two instances
 * also compares IsEmpty.
 */
using System;
using System.IO;
using System.Xml.Linq;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Vision;
using ErrorType = Lanvemex.Components.Data.PatternData.FileReport.ErrorType;
using WarningType = Lanvemex.Components.Data.PatternData.FileReport.WarningType;

namespace A
{
    internal sealed class ControlDataSintralRowNo : ControlDataBase, IControlDataSintralRowNo, IControlDataSintralRowNoRw
    {
        /// <summary>
        /// Stays at 0 when the default constructor is used.
        /// </summary>
        private int number;

        public ControlDataSintralRowNo()
        {

        }

        public ControlDataSintralRowNo(int number) : base(false)
        {
            this.number = number;
        }

        public IControlDataSintralRowNoRw GetWriteable()
        {
            // When IsWriteable is true, this returns a separate copy from LanvemexClone. Otherwise
            // it returns this object itself.
            if (IsWriteable)
            {
                return (IControlDataSintralRowNoRw)LanvemexClone();
            }
            return this;
        }

        public override Lanvemex.Components.Data.PatternData.State.ControlDataKind Kind
        {
            get
            {
                return Lanvemex.Components.Data.PatternData.State.ControlDataKind.SintralRowNo;
            }
        }

        public int Number
        {

            get
            {
                return number;
            }

            set
            {
                number = value;
                // Any assignment clears the empty flag, even one of 0 or of the value already
                // held.
                IsEmpty = false;
            }
        }

        public static bool operator ==(ControlDataSintralRowNo a, ControlDataSintralRowNo b)
        {
            if (ReferenceEquals(a, b))
                return true;
            if (ReferenceEquals(a, null) || ReferenceEquals(b, null))
                return false;
            // Two instances are equal only when both the number and IsEmpty match. Two empty
            // instances with different numbers therefore compare unequal.
            if (a.number == b.number)
            {
                return a.IsEmpty == b.IsEmpty;
            }
            return false;
        }

        public static bool operator !=(ControlDataSintralRowNo a, ControlDataSintralRowNo b)
        {
            return !(a == b);
        }

        public override XElement Save(IStorageSchema schema, XElement targetNode)
        {
            switch ((PatternVersion)schema.GetVersion(Kind))
            {
                case PatternVersion.UNKNOWN:
                    return null;
                case PatternVersion.VERSION015:
                    {
                        if (!IsEmpty)
                        {
                            base.SaveTemplateAttributes(schema.GetVersion(Kind), targetNode);
                            // The number is written as a decimal attribute on targetNode itself,
                            // not as a child element. An empty object writes nothing.
                            targetNode.SetAttributeValue("SintralRowNo", this.number);
                        }
                    }
                    break;
                default:
                    throw new InvalidDataException(string.Concat(GetType().Name, ": Unknown pattern data Version ", schema.GetVersion(Kind)));
            }
            if (!targetNode.HasElements)
            {
                return null;
            }
            return targetNode;
        }

        public override bool Load(XElement node)
        {
            int? version = node.ReadVersion((Enum)null);
            if (!version.HasValue)
            {
                return false;
            }
            switch ((PatternVersion)version.Value)
            {
                case PatternVersion.VERSION015:
                    {
                        LoadTemplateAttributes(version.Value, node);
                        if (!IsEmpty)
                        {
                            foreach (var attr in node.Attributes())
                            {
                                switch (attr.Name.LocalName)
                                {
                                    case "SintralRowNo":
                                        {
                                            // int.TryParse writes straight into the field and sets
                                            // it to 0 on failure. So "12a" reports an error and
                                            // leaves number at 0. IsEmpty is not touched, because
                                            // the property setter is bypassed.
                                            if (!int.TryParse(attr.Value, out this.number))
                                            {
                                                FileReport.AddError(node.Name.LocalName, attr.Name.LocalName, ErrorType.UNCORRECTABLE, true);
                                            }
                                        }
                                        break;
                                    case "Comment":
                                    case "Version":
                                    case "SubVersion":
                                        break;
                                    default:
                                        FileReport.AddWarning(node.Name.LocalName, attr.Name.LocalName, WarningType.UNSUPPORTED);
                                        break;
                                }
                            }
                        }
                        break;
                    }
                default:
                    {
                        FileReport.AddError(node.Name.LocalName, "ILLEGAL_VALUE", ErrorType.UNCORRECTABLE, true);
                    }
                    break;
            }
            return true;
        }

        public override bool Parse(string text)
        {
            // Works like the Load path: "42" gives 42 and true, while "x" gives 0 and false.
            // IsEmpty is not changed either way.
            return int.TryParse(text, out this.number);
        }

        public override bool Equals(object obj)
        {
            var a = obj as ControlDataSintralRowNo;
            if (a == null)
            {
                // A boxed int is compared with the number only, ignoring IsEmpty. For example, an
                // empty instance holding 0 equals 0.
                int? other = obj as int?;
                if (other.HasValue)
                {
                    return EqualsValue(other.Value);
                }
                return false;
            }
            return this == a;
        }

        public override bool EqualsValue(int a)
        {
            return a == this.number;
        }

        public override int GetHashCode()
        {
            // Empty instances hash to 0, and otherwise the number is the hash. Equal instances
            // share both number and flag, so they always hash alike.
            if (IsEmpty)
                return 0;
            return this.number;
        }
    }
}
