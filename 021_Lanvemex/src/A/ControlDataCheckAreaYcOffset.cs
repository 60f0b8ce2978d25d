/*
 * Keeps Yc offset entries for a check area in a dictionary keyed by CheckAreaYcOffsetKind, with at
 * most one entry per kind. Add is the single path that decides which kinds may be held together.
 * Load passes every parsed CheckAreaYcOffsetParam element through LoadParam and then Add, so data
 * read from a file obeys the same rules as data added in code. Save writes the template attributes
 * and then one param element per entry through SaveParam, whose attribute names LoadParam reads
 * back. Setting IsEmpty to true discards all entries, and LanvemexClone gives each copy its own
 * dictionary.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Vision;
using ControlDataKind = Lanvemex.Components.Data.PatternData.State.ControlDataKind;
using ErrorType = Lanvemex.Components.Data.PatternData.FileReport.ErrorType;
using WarningType = Lanvemex.Components.Data.PatternData.FileReport.WarningType;

namespace A
{
    internal sealed class ControlDataCheckAreaYcOffset : ControlDataBase, IControlDataCheckAreaYcOffset, IControlDataCheckAreaYcOffsetRw
    {
        /// <summary>
        /// Each entry is stored under its own CheckAreaYcOffsetKind, so a second entry of the same
        /// kind replaces the first instead of sitting beside it.
        /// </summary>
        private Dictionary<IControlDataEnums.CheckAreaYcOffsetKind, CheckAreaYcOffsetData> checkAreaYcOffsetDataDictionary = new Dictionary<IControlDataEnums.CheckAreaYcOffsetKind, CheckAreaYcOffsetData>();

        public ControlDataCheckAreaYcOffset()
        {

        }

        /// <summary>
        /// Two objects are equal when every kind in a is also in b with the same OffsetNeedles and both have
        /// the same empty flag. Kinds present only in b are not checked, so this is not symmetric
        /// when b has extra entries.
        /// </summary>
        public static bool operator ==(ControlDataCheckAreaYcOffset a, ControlDataCheckAreaYcOffset b)
        {
            if (ReferenceEquals(a, b))
                return true;
            if (ReferenceEquals(a, null) || ReferenceEquals(b, null))
                return false;
            // Only OffsetNeedles is compared; entries with the same kind and OffsetNeedles count as equal whatever
            // else they hold.
            if (a.checkAreaYcOffsetDataDictionary.All(x => b.checkAreaYcOffsetDataDictionary.ContainsKey(x.Key) && b.checkAreaYcOffsetDataDictionary[x.Key].OffsetNeedles == x.Value.OffsetNeedles))
            {
                return a.IsEmpty == b.IsEmpty;
            }
            return false;
        }

        public static bool operator !=(ControlDataCheckAreaYcOffset a, ControlDataCheckAreaYcOffset b)
        {
            return !(a == b);
        }

        public override IControlDataBaseRw LanvemexClone()
        {
            var result = (ControlDataCheckAreaYcOffset)MemberwiseClone();
            // MemberwiseClone alone would leave both objects sharing one dictionary, so an Add,
            // Remove or Clear on the copy would change the original. The new dictionary copies the
            // entries, which are value types (LoadParam returns them as a nullable), so the two
            // objects are fully separate.
            result.checkAreaYcOffsetDataDictionary = new Dictionary<IControlDataEnums.CheckAreaYcOffsetKind, CheckAreaYcOffsetData>(checkAreaYcOffsetDataDictionary);
            return result;
        }

        public override bool IsEmpty
        {
            get { return base.IsEmpty; }
            set
            {
                // The setter acts only when the value changes. Turning IsEmpty on discards every
                // entry. Turning it off leaves the dictionary as it is, so an object that is
                // marked empty and then non-empty holds no entries until Add is called.
                if (base.IsEmpty != value)
                {
                    base.IsEmpty = value;
                    if (base.IsEmpty)
                    {
                        checkAreaYcOffsetDataDictionary.Clear();
                    }
                }
            }
        }

        public IControlDataCheckAreaYcOffsetRw GetWriteable()
        {
            // When IsWriteable is true, this returns a separate copy from LanvemexClone, so
            // changes made through the returned interface leave this object alone. Otherwise it
            // returns this object itself.
            if (IsWriteable)
            {
                return (IControlDataCheckAreaYcOffsetRw)LanvemexClone();
            }
            return this;
        }

        public override Lanvemex.Components.Data.PatternData.State.ControlDataKind Kind
        {
            get
            {
                return Lanvemex.Components.Data.PatternData.State.ControlDataKind.CheckAreaYcOffset;
            }
        }

        public void Add(CheckAreaYcOffsetData checkAreaYcOffsetData)
        {
            // Rules by kind: Unknown discards all held entries, any kind other than Plus discards
            // the Minus entry, and Plus keeps everything. Example: holding Plus and Minus,
            // Add(Minus) swaps in the new Minus data and keeps Plus. Add(Unknown) then leaves
            // Unknown alone. A later Add(Plus) removes Unknown and leaves only Plus.
            if (checkAreaYcOffsetData.CheckAreaYcOffsetKind == IControlDataEnums.CheckAreaYcOffsetKind.Unknown)
            {
                checkAreaYcOffsetDataDictionary.Clear();
            }
            else if (checkAreaYcOffsetData.CheckAreaYcOffsetKind != IControlDataEnums.CheckAreaYcOffsetKind.Plus)
            {
                checkAreaYcOffsetDataDictionary.Remove(IControlDataEnums.CheckAreaYcOffsetKind.Minus);
            }
            // An entry of any other kind drops an Unknown one, so an Unknown entry is never held
            // beside another.
            checkAreaYcOffsetDataDictionary.Remove(IControlDataEnums.CheckAreaYcOffsetKind.Unknown);

            checkAreaYcOffsetDataDictionary[checkAreaYcOffsetData.CheckAreaYcOffsetKind] = checkAreaYcOffsetData;
            // The flag is cleared after storing. This never empties the dictionary, because the
            // setter clears entries only when IsEmpty turns true.
            IsEmpty = false;
        }

        public bool Remove(CheckAreaYcOffsetData checkAreaYcOffsetData)
        {
            // Entries are matched by kind only, so any data of the same kind removes the held
            // entry. Returns false when no entry of that kind is held.
            return checkAreaYcOffsetDataDictionary.Remove(checkAreaYcOffsetData.CheckAreaYcOffsetKind);
        }

        public IEnumerable<CheckAreaYcOffsetData> Values
        {
            // ToArray returns a snapshot, so a caller can Add or Remove while enumerating the
            // result without disturbing the enumeration.
            get { return checkAreaYcOffsetDataDictionary.Values.ToArray(); }
        }

        public override XElement Save(IStorageSchema schema, XElement targetNode)
        {
            // The schema gives the version for this kind. UNKNOWN writes nothing and returns null,
            // VERSION015 writes the data, and any other version throws InvalidDataException naming
            // the class and the version.
            switch ((PatternVersion)schema.GetVersion(Kind))
            {
                case PatternVersion.UNKNOWN:
                    return null;
                case PatternVersion.VERSION015:
                    {
                        // An empty object adds nothing to targetNode.
                        if (!IsEmpty)
                        {
                            // Template attributes go on the parent node here, and SaveParam writes
                            // them again on each param element.
                            base.SaveTemplateAttributes(schema.GetVersion(Kind), targetNode);
                            foreach (var checkAreaYcOffsetData in checkAreaYcOffsetDataDictionary.Values)
                            {
                                var paramNode = SaveParam(schema, new XElement("CheckAreaYcOffsetParam"), checkAreaYcOffsetData);
                                if (paramNode != null)
                                {
                                    targetNode.Add(paramNode);
                                }
                            }
                        }
                    }
                    break;
                default:
                    throw new InvalidDataException(string.Concat(GetType().Name, ": Unknown pattern data Version ", schema.GetVersion(Kind)));
            }
            // When targetNode ends up with no child elements, for example for an empty object or
            // one with no entries, the caller gets null instead of a bare node.
            if (!targetNode.HasElements)
            {
                return null;
            }
            return targetNode;
        }

        public override bool Load(XElement node)
        {
            // Returns false only when the node has no readable version. An unsupported version is
            // reported to FileReport as an uncorrectable error, but the method still returns true.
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
                        // IsEmpty is tested after LoadTemplateAttributes, so it reflects whatever
                        // that call read from the node. The params of an object that loads as
                        // empty are skipped.
                        if (!IsEmpty)
                        {
                            foreach (var currentNode in node.Elements())
                            {
                                switch (currentNode.Name.LocalName)
                                {
                                    case "CheckAreaYcOffsetParam":
                                        {
                                            var paramData = LoadParam(currentNode);
                                            if (paramData != null)
                                            {
                                                // Going through Add applies the kind rules in file
                                                // order. For example, a file that lists Plus and
                                                // then Unknown loads as Unknown alone.
                                                this.Add(paramData.Value);
                                            }
                                        }
                                        break;
                                    case "Comment":
                                    case "Version":
                                    case "SubVersion":
                                        break;
                                    default:
                                        // The warning is filed under the parent node's name, with
                                        // the unsupported child's name as the item.
                                        FileReport.AddWarning(node.Name.LocalName, currentNode.Name.LocalName, WarningType.UNSUPPORTED);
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
            throw new NotSupportedException();
        }

        public override bool Equals(object obj)
        {
            // Another instance is compared through operator ==. A boxed int goes to EqualsValue,
            // which throws NotSupportedException in this class, so Equals(5) throws instead of
            // returning false. Anything else gives false.
            var a = obj as ControlDataCheckAreaYcOffset;
            if (a == null)
            {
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
            throw new NotSupportedException("ControlData CheckAreaYcOffset: Not implemented");
        }

        public override int GetHashCode()
        {
            // An empty object always hashes to 0. Otherwise the base hash is used.
            if (IsEmpty)
                return 0;
            return base.GetHashCode();
        }

        /// <summary>
        /// Writes one entry as a param element, with the kind and OffsetNeedles as attributes.
        /// </summary>
        internal XElement SaveParam(IStorageSchema schema, XElement paramNode, CheckAreaYcOffsetData data)
        {
            switch ((PatternVersion)schema.GetVersion(Kind))
            {
                case PatternVersion.UNKNOWN:
                    return null;
                case PatternVersion.VERSION015:
                    {
                        base.SaveTemplateAttributes(schema.GetVersion(Kind), paramNode);
                        // The kind is written as its enum member name, which Enum.TryParse in
                        // LoadParam reads back. OffsetNeedles is written under the IsOffsetYc
                        // name, which LoadParam reads into a byte.
                        paramNode.SetAttributeValue("CheckAreaYcOffset", data.CheckAreaYcOffsetKind);
                        paramNode.SetAttributeValue("IsOffsetYc", data.OffsetNeedles);
                    }
                    break;
            }
            return paramNode;
        }

        internal CheckAreaYcOffsetData? LoadParam(XElement paramNode)
        {
            // Reads one param element back into an entry. A missing version gives null with no
            // report, and an unsupported version reports an error and gives null.
            int? version = paramNode.ReadVersion((Enum)null);
            if (!version.HasValue)
            {
                return null;
            }
            switch ((PatternVersion)version.Value)
            {
                case PatternVersion.VERSION015:
                    {
                        var type = IControlDataEnums.CheckAreaYcOffsetKind.Unknown;
                        var mode = default(byte);
                        // Counts the attributes that parsed. An XML element cannot repeat an
                        // attribute name, so a count of 2 means both the kind and the IsOffsetYc
                        // byte were read. Example: CheckAreaYcOffset="Plus" IsOffsetYc="300" fails
                        // byte.TryParse, reports an error, leaves the count at 1, and the element
                        // is dropped.
                        int expectedAttributes = 0;
                        foreach (var attr in paramNode.Attributes())
                        {
                            switch (attr.Name.LocalName)
                            {
                                case "CheckAreaYcOffset":
                                    {
                                        // This Enum.TryParse overload matches member names
                                        // case-sensitively and also accepts numeric strings.
                                        if (!Enum.TryParse(attr.Value, out type))
                                        {
                                            FileReport.AddError(paramNode.Name.LocalName, attr.Name.LocalName, ErrorType.UNCORRECTABLE, true);
                                            break;
                                        }
                                        expectedAttributes++;
                                        break;
                                    }
                                case "IsOffsetYc":
                                    {
                                        if (!byte.TryParse(attr.Value, out mode))
                                        {
                                            FileReport.AddError(paramNode.Name.LocalName, attr.Name.LocalName, ErrorType.UNCORRECTABLE, true);
                                            break;
                                        }
                                        expectedAttributes++;
                                        break;
                                    }
                                case "Comment":
                                    {
                                        break;
                                    }
                                default:
                                    {
                                        FileReport.AddWarning(paramNode.Name.LocalName, attr.Name.LocalName, WarningType.UNSUPPORTED);
                                    }
                                    break;
                            }
                        }
                        if (expectedAttributes == 2)
                            return new CheckAreaYcOffsetData(type, mode);
                        return null;
                    }
                default:
                    FileReport.AddError(paramNode.Name.LocalName, "ILLEGAL_VALUE", ErrorType.UNCORRECTABLE, true);
                    return null;
            }
        }
    }
}
