/*
 * Holds five kinds of control data that are stored as XML attributes: a set of Key16 keys, two
 * signed byte values, a flag and an integer. Each class writes itself into a target element in
 * Save, based on the version the schema reports, and reads it back in Load. Load records bad or
 * unknown attributes as errors or warnings on node.Document rather than failing. Parse fills the
 * same fields from plain text. Equality and hashing compare the stored value together with the
 * IsDefaultValue flag, and the value types can also be compared against a plain int.
 */
using System;
using System.Xml.Linq;
using System.Collections.Generic;
using System.Linq;
using Lanvemex;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using static Lanvemex.Components.Data.PatternData.FileReport;
using Lanvemex.Components.Data.PatternData.State;


namespace A
{
    // Key bag
    // Implementation: Map containing boolean keys index arrays. The field cug contains the position of the current keys array in the map.
    internal sealed class KeyBagData : ControlDataBase, IControlDataCycles, IControlDataCyclesRw
    {
        /// <summary>
        /// Shared by every KeyBagData instance, this table maps an index to a sorted key array.
        /// Instances keep only an index into it, so bags holding the same keys point at the same
        /// array. Add and Remove lock on this dictionary while they read and grow it.
        /// </summary>
        private static readonly Dictionary<int, Key16[]> ky;

        /// <summary>
        /// Index 0 is reserved for the empty set, so a fresh instance and a cleared one both point
        /// at a valid array.
        /// </summary>
        static KeyBagData()
        {
            ky = new Dictionary<int, Key16[]>();
            ky.Add(0, new Key16[0]); // init with default array of length 0
        }

        /// <summary>
        /// This instance's index into ky, where 0 means no keys. Changing the key set never edits
        /// an array in place; it only moves this index.
        /// </summary>
        private int cug = 0;

        public KeyBagData()
        {
        }

        public static bool operator ==(KeyBagData a, KeyBagData b)
        {
            if (ReferenceEquals(a, b)) return true;
            if ((object)a == null || (object)b == null) return false;

            // Equal indices mean the same array, so the Equals call returns true. Add and Remove
            // search for an equal sequence before storing a new one, so different indices hold
            // different key sequences and the result is false.
            if (a.cug == b.cug) return object.Equals(a.Keys, b.Keys);

            return false;
        }

        public static bool operator !=(KeyBagData a, KeyBagData b)
        {
            return !(a == b);
        }

        public IControlDataCyclesRw GetWriteable()
        {
            // Returns a Clone when IsWriteable is true and the instance itself otherwise.
            if (IsWriteable) return (IControlDataCyclesRw)Clone();

            return this;
        }

        public override ControlDataKind Kind => ControlDataKind.Cycles;

        /// <summary>
        /// Returns the shared array itself, so writing into it would change every bag pointing at
        /// the same index.
        /// </summary>
        public Key16[] Keys => ky[cug];

        public override XElement Save(IStorageSchema schema, XElement targetNode)
        {
            var version = schema.GetVersionInt(SchemaVersion.VisionKeyBagKeys);

            if (version == SchemaVersion.Deprecated) return null;

            // SchemaVersion.None and the key-bag version, which Load reads, are accepted for
            // saving. Any other version throws.
            if (version != SchemaVersion.None && version != SchemaVersion.VisionKeyBagKeys)
                throw new NotSupportedException(GetType().Name + " : Saving data objects with schema " + version);

            if (!IsDefaultValue)
            {
                base.SaveTemplateAttributes(version, targetNode);

                // Attribute names are KeyVarStem followed by a 1-based position in the sorted
                // array. With keys [a, b] the node gets KeyVarStem1 = a and KeyVarStem2 = b.
                var k = 1;
                var kk = Keys;

                for (var j = 0; j < kk.Length; ++j)
                {
                    var key = kk[j];
                    targetNode.SetAttributeValue($"{ControlDataBase.KeyVarStem}{k}", key);
                    ++k;
                }

            }

            // When nothing was written, null is returned so the caller can leave the element out.
            if (!targetNode.HasAttributes) return null;

            return targetNode;
        }

        public override bool Load(XElement node)
        {
            // A missing version means nothing was saved for this bag, so loading succeeds and the
            // current keys stay as they are.
            int? ver = node.GetAttributeValueAsInt();
            if (!ver.HasValue) return true;

            if (ver.Value == SchemaVersion.VisionKeyBagKeys)
            {
                LoadTemplateAttributes(ver.Value, node);

                // Load attributes
                if (!IsDefaultValue)
                {
                    foreach (var attribute in node.Attributes())
                    {
                        // Any attribute whose local name begins with KeyVarStem is taken as a key,
                        // whatever number follows. Each parsed key goes through Add, so duplicates
                        // collapse and the result is sorted in whatever order the attributes
                        // appear.
                        if (attribute.Name.LocalName.StartsWith(ControlDataBase.KeyVarStem))
                        {
                            if (Key16.TryParse(attribute.Value, out var result))
                                Add(result);
                            else
                            {
                                // A key that fails to parse is recorded on the document and
                                // skipped. The remaining attributes are still read and Load still
                                // returns true.
                                node.Document.AddError(attribute.Value, ErrorType.CorruptedAttributeValue, false);
                            }
                        }
                    }
                }
            }
            else
            {
                // Any other version is reported against "ver" and no keys are loaded.
                node.Document.AddError("ver", ErrorType.CorruptedAttributeValue, false);
            }

            return true;
        }

        public override bool Parse(string text)
        {
            // Tokens are split on single spaces, and each parsed key is added at once. If the
            // first token parses and the second does not, the method returns false with the first
            // key already in the bag, and later tokens are never read.
            var vals = text.Split(' ');

            foreach (var val in vals)
            {
                if (Key16.TryParse(val, out var x))
                    Add(x);
                else
                    return false;
            }

            return true;
        }


        [ThreadSafe]
        public void Add(Key16 key)
        {
            // Builds the new set as a copy of the current array plus the key, sorted. If an equal
            // sequence already exists in ky, the bag moves to its index; otherwise the copy is
            // stored under a new index. A key already present changes nothing and skips wr.
            lock (ky)
            {
                var tmp_keys = ky[cug].ToList();
                if (!tmp_keys.Contains(key))
                {
                    tmp_keys.Add(key);
                    tmp_keys.Sort();

                    // FirstOrDefault yields a pair with key 0 and a null value when nothing
                    // matches. The new list holds at least one key, so it can never match the
                    // empty array at index 0, which makes key 0 a usable not-found signal here.
                    var pos = ky.FirstOrDefault(x => tmp_keys.SequenceEqual(x.Value, Key16.Comparer));

                    if (pos.Key != 0) cug = pos.Key;
                    else
                    {
                        // The new index is Count + 1, and once added it equals the new Count,
                        // which cug then takes. With only the empty set stored (Count 1), the
                        // first new array goes under 2 and cug becomes 2. The next goes under 3,
                        // so index 1 is never used.
                        ky.Add(ky.Count + 1, tmp_keys.ToArray());
                        cug = ky.Count;
                    }

                    wr(true);
                }
            }
        }

        /// <summary>
        /// Points the bag back at the shared empty array; no array is removed from ky.
        /// </summary>
        public void Clear()
        {
            cug = 0;
        }

        public int Count()
        {
            return ky[cug].Length;
        }

        public bool Remove(Key16 key)
        {
            // Takes the same lock as Add, as both read and grow the shared table.
            lock (ky)
            {
                // Removing from a sorted copy keeps it sorted, so the same search as in Add finds
                // an existing equal set. Removing the last key leaves an empty list that matches
                // index 0, returning the bag to the empty set.
                var tmp_keys = ky[cug].ToList();
                if (tmp_keys.Contains(key))
                {
                    tmp_keys.Remove(key);

                    var pos = ky.FirstOrDefault(x => tmp_keys.SequenceEqual(x.Value, Key16.Comparer));

                    // A match is detected by a non-null value rather than a non-zero key, because
                    // an empty list can legitimately match index 0.
                    if (pos.Value != null) cug = pos.Key;
                    else
                    {
                        ky.Add(ky.Count + 1, tmp_keys.ToArray());
                        cug = ky.Count;
                    }

                    // True only when the key was present. An absent key leaves the index unchanged
                    // and yields false.
                    return true;
                }

                return false;
            }
        }

        public override bool Equals(object obj)
        {
            if (!(obj is KeyBagData cd)) return false;

            return this == cd;
        }

        public override bool EqualsValue(int a)
        {
            // Key sets cannot be compared with a number; any call throws NotSupportedException.
            throw new NotSupportedException();
        }

        public override int GetHashCode()
        {
            // Default bags hash to -1 and all others to their table index.
            if (IsDefaultValue) return -1;

            return cug;
        }

    }

    // Hold down front
    internal sealed class HoldDownFrontData : ControlDataBase, IControlDataHoldDownFront, IControlDataHoldDownFrontRw
    {
        /// <summary>
        /// Signed byte, so stored values range from -128 to 127.
        /// </summary>
        private sbyte _value;

        public HoldDownFrontData() { }
        /// <summary>
        /// Passes true to the base constructor, whereas the parameterless constructor uses the
        /// base's own default.
        /// </summary>
        public HoldDownFrontData(sbyte value) : base(true)
        {
            _value = value;
        }

        public static bool operator ==(HoldDownFrontData a, HoldDownFrontData b)
        {
            if (ReferenceEquals(a, b)) return true;
            if ((object)a == null || (object)b == null) return false;

            // Values must match and both items must share the same IsDefaultValue flag, so a
            // default item and a set item holding the same number compare unequal.
            if (a._value == b._value) return a.IsDefaultValue == b.IsDefaultValue;

            return false;
        }

        public static bool operator !=(HoldDownFrontData a, HoldDownFrontData b)
        {
            return !(a == b);
        }

        public IControlDataHoldDownFrontRw GetWriteable()
        {
            if (IsWriteable) return (IControlDataHoldDownFrontRw)Clone();

            return this;
        }

        public override ControlDataKind Kind => ControlDataKind.HoldDownFront;

        public sbyte Value
        {
            get => _value;
            set
            {
                _value = value;
                wr(true);
            }
        }

        public override XElement Save(IStorageSchema schema, XElement targetNode)
        {
            var version = schema.GetVersionInt(SchemaVersion.HoldDownFrontValue);

            if (version == SchemaVersion.Deprecated) return null;

            // The Version attribute is written for every version except Deprecated, even when the
            // data itself is not. A node saved under another version therefore still carries its
            // number, and Load reports it.
            targetNode.SetAttributeValue(nameof(Tags.Version), version);

            if (version == SchemaVersion.HoldDownFrontValue)
            {
                base.SaveTemplateAttributes(version, targetNode);

                if (!IsDefaultValue)
                {
                    targetNode.SetAttributeValue(nameof(Tags.value), _value);
                }
            }

            // The node is returned even when only the Version attribute was written.
            return targetNode;
        }

        private enum Tags { Version, value, v }

        public override bool Load(XElement node)
        {
            int? ver = node.GetAttributeValueAsInt(Tags.Version);
            if (!ver.HasValue) return true;

            if (ver.Value == SchemaVersion.HoldDownFrontValue)
            {
                LoadTemplateAttributes(ver.Value, node);
                // Load attributes
                if (!IsDefaultValue)
                {
                    foreach (var attribute in node.Attributes())
                    {
                        // Names are matched to Tags ignoring case, so "Value" and "VALUE" are both
                        // handled. Names matching no Tags member are passed over without any
                        // message.
                        if (Enum.TryParse<Tags>(attribute.Name.LocalName, true, out var tag))
                        {
                            switch (tag)
                            {
                                case Tags.Version:
                                case Tags.value:
                                {
                                    // sbyte.TryParse sets _value to 0 on failure. For example,
                                    // "200" lies outside -128..127, so it leaves 0 and is reported
                                    // as a corrupted attribute with the flag true.
                                    if (sbyte.TryParse(attribute.Value, out _value)) continue;
                                    node.Document.AddError(attribute.Name.LocalName,
                                                             ErrorType.CorruptedXmlAttributeName, true);
                                    continue;
                                }
                                // The v attribute is recognised and skipped.
                                case Tags.v:
                                    continue;
                            }

                            node.Document.AddWarning(attribute.Name.LocalName,
                                                       WarningType.UnusedXmlAttribute);
                        }
                    }
                }
            }
            else
            {
                node.Document.AddError("ver", ErrorType.CorruptedAttributeValue,false);
            }

            return true;
        }

        public override bool Parse(string text)
        {
            // Writes straight into _value, so a failed parse leaves it at 0.
            return sbyte.TryParse(text, out _value);
        }

        public override bool Equals(object obj)
        {
            if (!(obj is HoldDownFrontData cd))
            {
                // A plain int is also accepted, so the item can be compared against a number
                // through EqualsValue.
                if (obj is int i) return EqualsValue(i);
                return false;
            }

            return this == cd;
        }

        public override bool EqualsValue(int a)
        {
            // Compared numerically with the int, so a stored -3 matches EqualsValue(-3).
            return _value == a;
        }

        public override int GetHashCode()
        {
            // Default items all hash to 0 and others to their value. A set item holding 0
            // therefore shares a hash with a default item but compares unequal.
            if (IsDefaultValue) return 0;

            return _value;
        }
    }

    // Hold down rear
    internal sealed class HoldDownRearData : ControlDataBase, IControlDataHoldDownRear, IControlDataHoldDownRearRw
    {
        /// <summary>
        /// Signed byte holding -128 to 127, handled exactly like the front value.
        /// </summary>
        private sbyte _value;

        public HoldDownRearData() { }
        public HoldDownRearData(sbyte value) : base(true)
        {
            _value = value;
        }

        public static bool operator ==(HoldDownRearData a, HoldDownRearData b)
        {
            if (ReferenceEquals(a, b)) return true;
            if ((object)a == null || (object)b == null) return false;

            // Same rule as the front type: the numbers and the IsDefaultValue flags must both
            // match.
            if (a._value == b._value) return a.IsDefaultValue == b.IsDefaultValue;

            return false;
        }

        public static bool operator !=(HoldDownRearData a, HoldDownRearData b)
        {
            return !(a == b);
        }

        public IControlDataHoldDownRearRw GetWriteable()
        {
            if (IsWriteable) return (IControlDataHoldDownRearRw)Clone();

            return this;
        }

        public override ControlDataKind Kind => ControlDataKind.HoldDownRear;

        public sbyte Value
        {
            get => _value;
            set
            {
                _value = value;
                wr(true);
            }
        }

        public override XElement Save(IStorageSchema schema, XElement targetNode)
        {
            var version = schema.GetVersionInt(SchemaVersion.HoldDownRearValue);

            if (version == SchemaVersion.Deprecated) return null;

            // As in the front type, the version is written before it is checked, so any
            // non-Deprecated version leaves at least this attribute.
            targetNode.SetAttributeValue(nameof(Tags.Version), version);

            if (version == SchemaVersion.HoldDownRearValue)
            {
                base.SaveTemplateAttributes(version, targetNode);

                if (!IsDefaultValue)
                {
                    targetNode.SetAttributeValue(nameof(Tags.value), _value);
                }
            }

            return targetNode;
        }

        private enum Tags { Version, value, v }

        public override bool Load(XElement node)
        {
            int? ver = node.GetAttributeValueAsInt(Tags.Version);
            if (!ver.HasValue) return true;

            if (ver.Value == SchemaVersion.HoldDownRearValue)
            {
                LoadTemplateAttributes(ver.Value, node);
                // Load attributes
                if (!IsDefaultValue)
                {
                    foreach (var attribute in node.Attributes())
                    {
                        // Attribute names are matched to Tags case-insensitively; unknown names
                        // are skipped silently.
                        if (Enum.TryParse<Tags>(attribute.Name.LocalName, true, out var tag))
                        {
                            switch (tag)
                            {
                                case Tags.Version:
                                case Tags.value:
                                {
                                    // A value outside the signed byte range fails, resets _value
                                    // to 0 and is reported with the flag true.
                                    if (sbyte.TryParse(attribute.Value, out _value)) continue;
                                    node.Document.AddError(attribute.Name.LocalName,
                                                             ErrorType.CorruptedXmlAttributeName, true);
                                    continue;
                                }
                                case Tags.v:
                                    continue;
                            }

                            node.Document.AddWarning(attribute.Name.LocalName,
                                                       WarningType.UnusedXmlAttribute);
                        }
                    }
                }
            }
            else
            {
                node.Document.AddError("ver", ErrorType.CorruptedAttributeValue, false);
            }

            return true;
        }

        public override bool Parse(string text)
        {
            return sbyte.TryParse(text, out _value);
        }

        public override bool Equals(object obj)
        {
            if (!(obj is HoldDownRearData cd))
            {
                // A plain int is also accepted, so the item can be compared against a number
                // through EqualsValue.
                if (obj is int i) return EqualsValue(i);
                return false;
            }

            return this == cd;
        }

        public override bool EqualsValue(int a)
        {
            return _value == a;
        }

        public override int GetHashCode()
        {
            // Default items hash to 0 and set items to their signed value.
            if (IsDefaultValue) return 0;

            return _value;
        }
    }

    // Intarsia binding 
    internal sealed class IntarsiaBindingData : ControlDataBase, IControlDataIntarsiaBinding, IControlDataIntarsiaBindingRw
    {
        private bool _value;

        /// <summary>
        /// Both constructors pass true to the base. This one starts with the flag off.
        /// </summary>
        public IntarsiaBindingData() : base(true)
        {
            _value = false;
        }

        public IntarsiaBindingData(bool value) : base(true)
        {
            _value = value;
        }

        public static bool operator ==(IntarsiaBindingData a, IntarsiaBindingData b)
        {
            if (ReferenceEquals(a, b)) return true;
            if ((object)a == null || (object)b == null) return false;

            // Flags and IsDefaultValue must both match for two items to be equal.
            if (a._value == b._value) return a.IsDefaultValue == b.IsDefaultValue;

            return false;
        }

        public static bool operator !=(IntarsiaBindingData a, IntarsiaBindingData b)
        {
            return !(a == b);
        }

        public IControlDataIntarsiaBindingRw GetWriteable()
        {
            if (IsWriteable) return (IControlDataIntarsiaBindingRw)Clone();

            return this;
        }

        public override ControlDataKind Kind => ControlDataKind.IntarsiaBinding;

        public bool IsIntarsiaBinding
        {
            get => _value;
            set
            {
                _value = value;
                wr(true);
            }
        }

        public override XElement Save(IStorageSchema schema, XElement targetNode)
        {
            var version = schema.GetVersionInt(SchemaVersion.IntarsiaBindingValue);

            if (version == SchemaVersion.Deprecated) return null;

            // Only this type's own version is saved. Any other version except Deprecated throws
            // NotSupportedException.
            if (version == SchemaVersion.IntarsiaBindingValue)
            {
                // Template attributes and the value are written only for a non-default item;
                // otherwise the node may stay empty and null is returned below.
                if (!IsDefaultValue)
                {
                    base.SaveTemplateAttributes(version, targetNode);

                    targetNode.SetAttributeValue(nameof(Tags.value), _value);
                }
            }
            else
            {
                throw new NotSupportedException(GetType().Name + " : Saving data objects with schema " + version);
            }

            if (!targetNode.HasAttributes) return null;

            return targetNode;
        }

        private enum Tags { Version, value, t, lpid }

        public override bool Load(XElement node)
        {
            int? ver = node.GetAttributeValueAsInt();
            if (!ver.HasValue) return true;

            if (ver.Value == SchemaVersion.IntarsiaBindingValue)
            {
                LoadTemplateAttributes(ver.Value, node);
                // Load attributes
                if (!IsDefaultValue)
                {
                    foreach (var attribute in node.Attributes())
                    {
                        var attrName = attribute.Name.LocalName;
                        // Names here are matched exactly, including case, unlike the hold-down
                        // types.
                        if (attrName == nameof(Tags.value))
                        {
                            // bool.TryParse accepts "true" or "false" in any letter case. On
                            // failure _value becomes false, an error is recorded, and the loop
                            // goes on to the next attribute.
                            if (bool.TryParse(attribute.Value, out _value))
                                continue;
                            else
                                node.Document.AddError(attribute.Name.LocalName, ErrorType.CorruptedAttributeValue, true);
                        }
                        else
                        {
                            // Version, t and lpid are known and skipped; any other attribute
                            // raises an UnusedXmlAttribute warning.
                            if (attrName == nameof(Tags.Version) || attrName == nameof(Tags.t) || attrName == nameof(Tags.lpid))
                            {
                                continue;
                            }
                            else
                            {
                                node.Document.AddWarning(attribute.Name.LocalName, WarningType.UnusedXmlAttribute);
                            }
                        }
                    }

                }
            }
            else
            {
                node.Document.AddError("ver", ErrorType.CorruptedAttributeValue, false);
            }

            return true;
        }

        public override bool Parse(string text)
        {
            // Accepts the same text as bool.TryParse; a failure leaves the flag false.
            return bool.TryParse(text, out _value);
        }

        public override bool Equals(object obj)
        {
            if (!(obj is IntarsiaBindingData cd))
            {
                if (obj is int i) return EqualsValue(i);
                return false;
            }

            return this == cd;
        }

        public override bool EqualsValue(int a)
        {
            // True counts as 1 and false as 0, so EqualsValue(1) holds when the flag is set. Any
            // int other than 0 or 1 never matches.
            return a == (_value ? 1 : 0);
        }

        public override int GetHashCode()
        {
            // Default items hash to -1, and set items to 1 or 0 according to the flag.
            if (IsDefaultValue) return -1;

            return _value ? 1 : 0;
        }
    }

    // Jacquard number
    internal sealed class JacquardNumberData : ControlDataBase, IControlDataJacquardNumber, IControlDataJacquardNumberRw
    {
        private int _value;

        public JacquardNumberData() { }
        /// <summary>
        /// Passes true to the base, unlike the parameterless constructor.
        /// </summary>
        public JacquardNumberData(int value) : base(true)
        {
            _value = value;
        }

        public IControlDataJacquardNumberRw GetWriteable()
        {
            if (IsWriteable) return (IControlDataJacquardNumberRw)Clone();

            return this;
        }

        public override ControlDataKind Kind => ControlDataKind.JacquardNumber;


        public int Number
        {
            get => _value;
            set
            {
                _value = value;
                wr(true);
            }
        }

        public static bool operator ==(JacquardNumberData a, JacquardNumberData b)
        {
            if (ReferenceEquals(a, b)) return true;
            if ((object)a == null || (object)b == null) return false;

            // Numbers and IsDefaultValue flags must both match.
            if (a._value == b._value) return a.IsDefaultValue == b.IsDefaultValue;

            return false;
        }

        public static bool operator !=(JacquardNumberData a, JacquardNumberData b)
        {
            return !(a == b);
        }

        public override XElement Save(IStorageSchema schema, XElement targetNode)
        {
            var version = schema.GetVersionInt(SchemaVersion.JqNbValue);

            if( version == SchemaVersion.Deprecated ) return null;

            // Only this type's own version is saved; other non-Deprecated versions throw. A
            // default item writes nothing, and null is returned below.
            if (version == SchemaVersion.JqNbValue)
            {
                if (!IsDefaultValue)
                {
                    base.SaveTemplateAttributes(version, targetNode);

                    targetNode.SetAttributeValue(nameof(Tags.value), _value);
                }
            }
            else
            {
                throw new NotSupportedException(GetType().Name + " : Saving data objects with schema " + version);
            }

            if (!targetNode.HasAttributes) return null;

            return targetNode;
        }

        private enum Tags { Version, value, t, lpid }

        public override bool Load(XElement node)
        {
            int? ver = node.GetAttributeValueAsInt();
            if (!ver.HasValue) return true;

            if (ver.Value == SchemaVersion.JqNbValue)
            {
                LoadTemplateAttributes(ver.Value, node);
                // Load attributes
                if (!IsDefaultValue)
                {
                    foreach (var attribute in node.Attributes())
                    {
                        var attrName = attribute.Name.LocalName;
                        if (attrName == nameof(Tags.value))
                        {
                            // int.TryParse leaves _value at 0 on failure, and the error is
                            // recorded with the flag true. Reading then continues with the next
                            // attribute.
                            if (int.TryParse(attribute.Value, out _value))
                                continue;
                            else
                                node.Document.AddError(attribute.Name.LocalName, ErrorType.CorruptedAttributeValue, true);
                        }
                        else
                        {
                            // Version, t and lpid are expected and skipped; any other name is
                            // warned about as unused.
                            if (attrName == nameof(Tags.Version) || attrName == nameof(Tags.t) || attrName == nameof(Tags.lpid))
                            {
                                continue;
                            }
                            else
                            {
                                node.Document.AddWarning(attribute.Name.LocalName, WarningType.UnusedXmlAttribute);
                            }
                        }
                    }

                }

            }
            else
            {
                node.Document.AddError("ver", ErrorType.CorruptedAttributeValue, false);
            }

            return true;
        }

        public override bool Parse(string text)
        {
            // Accepts any text int.TryParse does; a failure leaves the number at 0.
            return int.TryParse(text, out _value);
        }

        public override bool Equals(object obj)
        {
            if (!(obj is JacquardNumberData cd))
            {
                if (obj is int i) return EqualsValue(i);
                return false;
            }
            return this == cd;
        }

        public override bool EqualsValue(int a)
        {
            // A plain int matches when it equals the stored number.
            return a == _value;
        }

        public override int GetHashCode()
        {
            // Default items hash to -1 and others to their number, so a set item holding -1 shares
            // a hash with a default one.
            if (IsDefaultValue) return -1;

            return _value;
        }
    }

}
