/*
 * Defines four control-data value types that share one pattern: a typed payload, a Kind tag, a
 * GetWriteable copy-on-write gate over ControlDataBase's read-only state, XML Save and Load for
 * the Draw_1_8x schema and version 999, and equality and hashing built on the payload. Setters
 * that change saved data call SetDirty so the base can track unsaved changes. Load reports bad or
 * unknown attributes to the owning document's load report instead of throwing. The row-range-marks
 * type interns its key arrays in one static dictionary shared by every instance and guarded by a
 * lock, so instances hold only an integer id.
 */
namespace A
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Linq;
    using Lanvemex;
    using Lanvemex.Components.Data;
    using Lanvemex.Components.Data.PatternData;
    using static Lanvemex.Components.Data.PatternData.FileReport;
    using Lanvemex.Components.Data.PatternData.State;
    /// <summary>
    /// Control data whose payload is a single Key16; its equality and hash come from the key's
    /// integer Key plus the empty state.
    /// </summary>
    internal sealed class ControlDataReclaimingRear : ControlDataBase, IControlDataReclaimingRear, IControlDataReclaimingRearRw, IDataContract
    {
        /// <summary>
        /// Saved as the "v" attribute; Load and Parse write into this field directly through the
        /// parser's out argument.
        /// </summary>
        private Key16 key;
        /// <summary>
        /// Leaves the key at its default and the base in the state its own parameterless
        /// constructor sets; Load then fills it.
        /// </summary>
        public ControlDataReclaimingRear()
        {
        }
        /// <summary>
        /// Builds a writeable instance that already carries a key.
        /// </summary>
        public ControlDataReclaimingRear(Key16 key)
            : base(wasReadonly: false)
        {
            this.key = key;
        }
        /// <summary>
        /// A read-only instance hands back a clone, so callers can edit the result without touching
        /// this shared copy; a writeable one returns itself, so edits land here.
        /// </summary>
        public IControlDataReclaimingRearRw GetWriteable()
        {
            if (base.IsReadOnly)
            {
                return (IControlDataReclaimingRearRw)this.Clone();
            }
            else
            {
                return this;
            }
        }
        public override ControlDataKind Kind
        {
            get
            {
                return ControlDataKind.ReclaimingRear;
            }
        }
        /// <summary>
        /// Setting the key marks the data dirty so it is saved again.
        /// </summary>
        public Key16 Key
        {
            set
            {
                this.key = value;
                this.SetDirty(true);
            }
            get
            {
                return this.key;
            }
        }
        /// <summary>
        /// Two instances are equal when their integer keys match and both are empty or both are
        /// not; anything else compared with null is unequal.
        /// </summary>
        public static bool operator ==(ControlDataReclaimingRear a, ControlDataReclaimingRear b)
        {
            if (ReferenceEquals(a, b))
                return true;
            if ((object)a == null || (object)b == null)
                return false;
            if (a.key.Key == b.key.Key)
                return a.IsEmpty == b.IsEmpty;
            return false;
        }
        public static bool operator !=(ControlDataReclaimingRear a, ControlDataReclaimingRear b)
        {
            return (a == b) == false;
        }
        /// <summary>
        /// Only Draw_1_8x is written; Undefined yields null and any other schema throws. An empty
        /// instance adds nothing, and then returns null unless the node already had attributes, so
        /// callers treat null as nothing to store.
        /// </summary>
        public override XElement Save(IStorageSchema schema, XElement targetNode)
        {
            switch (schema.PdSchema)
            {
                case PdSchema.Undefined:
                    return null;
                case PdSchema.Draw_1_8x:
                    if (this.IsEmpty == false)
                    {
                        base.SaveBasics(schema, targetNode);
                        targetNode.Add(new XAttribute("v", this.key));
                    }
                    if (targetNode.HasAttributes == false)
                        return null;
                    return targetNode;
                default:
                    throw new LanvemexControlDataException(string.Concat(this.GetType().Name, DCCEDDMLPPGCOKGMCNGOKCNG.DCAAHKJLJLAIBIJPPPCBPGBD, schema.PdSchema));
            }
        }
        /// <summary>
        /// Returns false only when the node has no schema version attribute; bad values and unknown
        /// versions are reported to the document and still return true.
        /// </summary>
        public override bool Load(XElement node)
        {
            var oversion = node.GetSchemaVersionAttribute();
            if (oversion.HasValue == false)
                return false;
            int schemaVersion = oversion.Value;
            // Version 999 is the only layout read; any other number is logged as an error and the
            // fields stay as they were.
            switch (schemaVersion)
            {
                case 999:
                    // LoadBasics runs first because it decides IsEmpty, which gates whether the
                    // value attributes are read at all.
                    base.LoadBasics(schemaVersion, node);
                    if (this.IsEmpty == false)
                    {
                        foreach (var attr in node.Attributes())
                        {
                            switch (attr.Name.ToString())
                            {
                                case "v":
                                    // The out argument writes into the field even when parsing
                                    // fails, so a bad value replaces the previous key as well as
                                    // logging an error.
                                    if (Key16TryParser.Parse(attr.Value, out this.key) == false)
                                        node.Document.LoadReport_AddError(node.Name, attr.Name, ErrorType.XmlInvalidValue, duringWorkingLoad: false);
                                    break;
                                // These names are skipped without a warning, so only names outside
                                // this list count as unknown.
                                case "c0":
                                case "w":
                                case "p":
                                    break;
                                default:
                                    node.Document.LoadReport_AddWarning(node.Name, attr.Name, WarningType.XmlUnknownItem);
                                    break;
                            }
                        }
                    }
                    break;
                default:
                    node.Document.LoadReport_AddError(node.Name, DCCEDDMLPPGCOKGMCNGOKCNG.HMADNEMHPOLBKMACPFDFJPNG, ErrorType.XmlMissingAttribute, duringWorkingLoad: false);
                    break;
            }
            return true;
        }
        /// <summary>
        /// Accepts the same text form as the "v" attribute; the result says whether the text
        /// parsed.
        /// </summary>
        public override bool Parse(string text)
        {
            return Key16TryParser.Parse(text, out key);
        }
        /// <summary>
        /// Besides another instance, a boxed int is accepted and compared with the key's integer
        /// value alone, ignoring IsEmpty; any other type is unequal.
        /// </summary>
        public override bool Equals(object obj)
        {
            ControlDataReclaimingRear data = obj as ControlDataReclaimingRear;
            if ((ControlDataReclaimingRear)data == null)
            {
                int? dataKey = obj as int?;
                if (dataKey != null)
                    return this.EqualsValue(dataKey.Value);
                else
                    return false;
            }
            return (ControlDataReclaimingRear)this == data;
        }
        public override bool EqualsValue(int otherKey)
        {
            return otherKey == key.Key;
        }
        /// <summary>
        /// Empty instances all hash to 1, and otherwise the key's integer is used, matching the
        /// fields the == operator compares.
        /// </summary>
        public override int GetHashCode()
        {
            if (this.IsEmpty)
                return 1;
            return key.Key;
        }
    }
    /// <summary>
    /// Control data holding a row number, with a selection flag that is neither saved, compared nor
    /// marked dirty.
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("ControlDataRowNumber (Number = {rowNo})")]
    internal sealed class ControlDataRowNumber : ControlDataBase, IControlDataRowNumber, IControlDataRowNumberRw, IDataContract
    {
        private int number;
        /// <summary>
        /// Changing this flag does not call SetDirty and is never written by Save.
        /// </summary>
        private bool isSelected;
        public ControlDataRowNumber()
        {
        }
        public ControlDataRowNumber(int number)
            : base(wasReadonly: false)
        {
            this.number = number;
        }
        /// <summary>
        /// Same copy-on-write gate as the other types: a clone when read-only, otherwise this
        /// instance.
        /// </summary>
        public IControlDataRowNumberRw GetWriteable()
        {
            if (base.IsReadOnly)
            {
                return (IControlDataRowNumberRw)this.Clone();
            }
            else
            {
                return this;
            }
        }
        public override ControlDataKind Kind
        {
            get
            {
                return ControlDataKind.RowNumber;
            }
        }
        public int Number
        {
            set
            {
                this.number = value;
                this.SetDirty(true);
            }
            get
            {
                return this.number;
            }
        }
        public bool IsSelected
        {
            set
            {
                this.isSelected = value;
            }
            get
            {
                return this.isSelected;
            }
        }
        /// <summary>
        /// Equal when numbers match and both share the same empty state; the selection flag plays
        /// no part.
        /// </summary>
        public static bool operator ==(ControlDataRowNumber a, ControlDataRowNumber b)
        {
            if (ReferenceEquals(a, b))
                return true;
            if ((object)a == null || (object)b == null)
                return false;
            if (a.number == b.number)
                return a.IsEmpty == b.IsEmpty;
            return false;
        }
        public static bool operator !=(ControlDataRowNumber a, ControlDataRowNumber b)
        {
            return (a == b) == false;
        }
        /// <summary>
        /// Writes the number as "v" for Draw_1_8x only, and returns null when the node ends up
        /// without attributes.
        /// </summary>
        public override XElement Save(IStorageSchema schema, XElement targetNode)
        {
            switch (schema.PdSchema)
            {
                case PdSchema.Undefined:
                    return null;
                case PdSchema.Draw_1_8x:
                    if (this.IsEmpty == false)
                    {
                        base.SaveBasics(schema, targetNode);
                        targetNode.Add(new XAttribute("v", this.number));
                    }
                    if (targetNode.HasAttributes == false)
                        return null;
                    return targetNode;
                default:
                    throw new LanvemexControlDataException(string.Concat(this.GetType().Name, DCCEDDMLPPGCOKGMCNGOKCNG.DCAAHKJLJLAIBIJPPPCBPGBD, schema.PdSchema));
            }
        }
        /// <summary>
        /// Text parsing is not offered for row numbers; callers get an exception instead of a false
        /// result.
        /// </summary>
        public override bool Parse(string text)
        {
            throw new LanvemexNotSupportedException();
        }
        /// <summary>
        /// Reads schema version 999 only; a missing version attribute returns false, while any
        /// parse problem is logged and still returns true.
        /// </summary>
        public override bool Load(XElement node)
        {
            var oversion = node.GetSchemaVersionAttribute();
            if (oversion.HasValue == false)
                return false;
            int schemaVersion = oversion.Value;
            switch (schemaVersion)
            {
                case 999:
                    base.LoadBasics(schemaVersion, node);
                    if (this.IsEmpty == false)
                    {
                        foreach (var attr in node.Attributes())
                        {
                            switch (attr.Name.ToString())
                            {
                                case "v":
                                    // Invalid text is logged as an error, and the method still
                                    // carries on with the remaining attributes.
                                    if (XmlHelper.ParseInt(attr.Value, ref this.number) == false)
                                        node.Document.LoadReport_AddError(node.Name, attr.Name, ErrorType.XmlInvalidValue, duringWorkingLoad: false);
                                    break;
                                case "c0":
                                case "w":
                                case "p":
                                    break;
                                default:
                                    node.Document.LoadReport_AddWarning(node.Name, attr.Name, WarningType.XmlUnknownItem);
                                    break;
                            }
                        }
                    }
                    break;
                default:
                    node.Document.LoadReport_AddError(node.Name, DCCEDDMLPPGCOKGMCNGOKCNG.HMADNEMHPOLBKMACPFDFJPNG, ErrorType.XmlMissingAttribute, duringWorkingLoad: false);
                    break;
            }
            return true;
        }
        /// <summary>
        /// A boxed int compares against the number alone, for example 7 equals an instance whose
        /// number is 7 whether or not it is empty.
        /// </summary>
        public override bool Equals(object obj)
        {
            ControlDataRowNumber data = obj as ControlDataRowNumber;
            if ((ControlDataRowNumber)data == null)
            {
                int? dataKey = obj as int?;
                if (dataKey != null)
                    return this.EqualsValue(dataKey.Value);
                else
                    return false;
            }
            return (ControlDataRowNumber)this == data;
        }
        public override bool EqualsValue(int otherKey)
        {
            return otherKey == number;
        }
        /// <summary>
        /// Empty instances hash to 0; otherwise the number itself serves as the hash.
        /// </summary>
        public override int GetHashCode()
        {
            if (this.IsEmpty)
                return 0;
            return this.number;
        }
    }
    /// <summary>
    /// Visual row number with an extra design-row flag that is saved and loaded but left out of
    /// equality.
    /// </summary>
    internal sealed class ControlDataRowNumberVisual : ControlDataBase, IControlDataRowNumberVisual, IControlDataRowNumberVisualRw, IDataContract
    {
        private int number;
        /// <summary>
        /// Saved as the "is" attribute, and only when true, so a missing attribute on load leaves
        /// it false on a fresh instance.
        /// </summary>
        private bool isDesignRow;
        public ControlDataRowNumberVisual()
        {
        }
        public ControlDataRowNumberVisual(int number)
            : base(wasReadonly: false)
        {
            this.number = number;
        }
        /// <summary>
        /// Only the number and the empty state decide equality; the design-row flag and Recalculate
        /// are ignored.
        /// </summary>
        public static bool operator ==(ControlDataRowNumberVisual a, ControlDataRowNumberVisual b)
        {
            if (ReferenceEquals(a, b))
                return true;
            if ((object)a == null || (object)b == null)
                return false;
            if (a.number == b.number)
                return a.IsEmpty == b.IsEmpty;
            return false;
        }
        public static bool operator !=(ControlDataRowNumberVisual a, ControlDataRowNumberVisual b)
        {
            return (a == b) == false;
        }
        /// <summary>
        /// Returns a clone when read-only so the original stays unchanged, or this instance when it
        /// is already writeable.
        /// </summary>
        public IControlDataRowNumberVisualRw GetWriteable()
        {
            if (base.IsReadOnly)
            {
                return (IControlDataRowNumberVisualRw)this.Clone();
            }
            else
            {
                return this;
            }
        }
        public override ControlDataKind Kind
        {
            get
            {
                return ControlDataKind.RowNumberVisual;
            }
        }
        /// <summary>
        /// Plain flag with no dirty marking, not saved and not compared.
        /// </summary>
        public bool Recalculate { get; set; }
        public int Number
        {
            set
            {
                this.number = value;
                this.SetDirty(true);
            }
            get
            {
                return this.number;
            }
        }
        /// <summary>
        /// Changing the flag marks the data dirty because it is part of what Save writes.
        /// </summary>
        public bool IsDesignRow
        {
            set
            {
                this.isDesignRow = value;
                this.SetDirty(true);
            }
            get
            {
                return this.isDesignRow;
            }
        }
        /// <summary>
        /// For Draw_1_8x writes "v" always and "is" only when the flag is set; for example, number
        /// 4 with the flag off gives just v="4".
        /// </summary>
        public override XElement Save(IStorageSchema schema, XElement targetNode)
        {
            switch (schema.PdSchema)
            {
                case PdSchema.Undefined:
                    return null;
                case PdSchema.Draw_1_8x:
                    if (this.IsEmpty == false)
                    {
                        base.SaveBasics(schema, targetNode);
                        targetNode.Add(new XAttribute("v", this.number));
                        if (this.isDesignRow)
                            targetNode.Add(new XAttribute("is", this.isDesignRow));
                    }
                    if (targetNode.HasAttributes == false)
                        return null;
                    return targetNode;
                default:
                    throw new LanvemexControlDataException(string.Concat(this.GetType().Name, DCCEDDMLPPGCOKGMCNGOKCNG.DCAAHKJLJLAIBIJPPPCBPGBD, schema.PdSchema));
            }
        }
        /// <summary>
        /// Mirrors Save: "v" fills the number and "is" fills the flag, while other known names are
        /// skipped silently.
        /// </summary>
        public override bool Load(XElement node)
        {
            var oversion = node.GetSchemaVersionAttribute();
            if (oversion.HasValue == false)
                return false;
            int schemaVersion = oversion.Value;
            switch (schemaVersion)
            {
                case 999:
                    base.LoadBasics(schemaVersion, node);
                    if (this.IsEmpty == false)
                    {
                        foreach (var attr in node.Attributes())
                        {
                            switch (attr.Name.ToString())
                            {
                                case "v":
                                    if (XmlHelper.ParseInt(attr.Value, ref this.number) == false)
                                        node.Document.LoadReport_AddError(node.Name, attr.Name, ErrorType.XmlInvalidValue, duringWorkingLoad: false);
                                    break;
                                case "is":
                                    if (XmlHelper.ParseBool(attr.Value, ref this.isDesignRow) == false)
                                        node.Document.LoadReport_AddError(node.Name, attr.Name, ErrorType.XmlInvalidValue, duringWorkingLoad: false);
                                    break;
                                case "c0":
                                case "w":
                                case "p":
                                    break;
                                default:
                                    node.Document.LoadReport_AddWarning(node.Name, attr.Name, WarningType.XmlUnknownItem);
                                    break;
                            }
                        }
                    }
                    break;
                default:
                    node.Document.LoadReport_AddError(node.Name, DCCEDDMLPPGCOKGMCNGOKCNG.HMADNEMHPOLBKMACPFDFJPNG, ErrorType.XmlMissingAttribute, duringWorkingLoad: false);
                    break;
            }
            return true;
        }
        /// <summary>
        /// No text form exists for this type, so Parse always throws.
        /// </summary>
        public override bool Parse(string text)
        {
            throw new LanvemexNotSupportedException();
        }
        /// <summary>
        /// Accepts another instance or a boxed int; the int path checks only the number.
        /// </summary>
        public override bool Equals(object obj)
        {
            ControlDataRowNumberVisual data = obj as ControlDataRowNumberVisual;
            if ((ControlDataRowNumberVisual)data == null)
            {
                int? dataKey = obj as int?;
                if (dataKey != null)
                    return this.EqualsValue(dataKey.Value);
                else
                    return false;
            }
            return (ControlDataRowNumberVisual)this == data;
        }
        public override bool EqualsValue(int otherKey)
        {
            return otherKey == number;
        }
        public override int GetHashCode()
        {
            if (this.IsEmpty)
                return 0;
            // Equality ignores the design-row flag, so the hash ignores it too.
            return this.number;
        }
    }
    /// <summary>
    /// Set of Key16 marks stored as an id into a static table of interned arrays, so instances
    /// holding the same sequence share one array and one id.
    /// </summary>
    internal sealed class ControlDataRowRangeMarks : ControlDataBase, IControlDataRowRangeMarks, IControlDataRowRangeMarksRw, IDataContract
    {
        /// <summary>
        /// Id of the empty array registered by the static constructor; new and cleared instances
        /// point here.
        /// </summary>
        private const int emptyKeyKey = 1;
        /// <summary>
        /// Maps id to key array; ids run from 1 upward with no gaps because entries are only ever
        /// added, never removed, and each new id is Count + 1.
        /// </summary>
        private static readonly Dictionary<int, Key16[]> sharedRowRangeMarks;
        /// <summary>
        /// Starts at the empty set, so Keys and Count work before any Add.
        /// </summary>
        private int keySetId = emptyKeyKey;
        /// <summary>
        /// Registers the empty array under id 1 before any instance exists, so lookups on a default
        /// instance always find an entry.
        /// </summary>
        static ControlDataRowRangeMarks()
        {
            sharedRowRangeMarks = new Dictionary<int, Key16[]>();
            sharedRowRangeMarks.Add(emptyKeyKey, new Key16[] {  });
        }
        public ControlDataRowRangeMarks()
        {
        }
        /// <summary>
        /// Equal only when both point at the same interned id and AreEqual agrees on the key
        /// arrays.
        /// </summary>
        public static bool operator ==(ControlDataRowRangeMarks a, ControlDataRowRangeMarks b)
        {
            if (ReferenceEquals(a, b))
                return true;
            if ((object)a == null || (object)b == null)
                return false;
            if (a.keySetId == b.keySetId)
            {
                return AreEqual(a.Keys, b.Keys);
            }
            return false;
        }
        public static bool operator !=(ControlDataRowRangeMarks a, ControlDataRowRangeMarks b)
        {
            return (a == b) == false;
        }
        public IControlDataRowRangeMarksRw GetWriteable()
        {
            if (base.IsReadOnly)
            {
                return (IControlDataRowRangeMarksRw)this.Clone();
            }
            else
            {
                return this;
            }
        }
        public override ControlDataKind Kind
        {
            get
            {
                return ControlDataKind.RowRangeMarks;
            }
        }
        /// <summary>
        /// Returns the shared interned array itself, not a copy, so writing into it would change
        /// every instance using the same id.
        /// </summary>
        public Key16[] Keys
        {
            get
            {
                return sharedRowRangeMarks[this.keySetId];
            }
        }
        /// <summary>
        /// Unlike the other types this one stamps the schema number into the "c0" attribute for
        /// every schema except Undefined and always returns the node, never null. Only Draw_1_8x
        /// also writes the basics and keys.
        /// </summary>
        public override XElement Save(IStorageSchema schema, XElement targetNode)
        {
            switch (schema.PdSchema)
            {
                case PdSchema.Undefined:
                    return null;
                default:
                    targetNode.SetSchemaVersionAttribute(XmlAttributeType.c0, (int)schema.PdSchema);
                    if (schema.PdSchema == PdSchema.Draw_1_8x)
                    {
                        base.SaveBasics(schema, targetNode);
                        if (this.IsEmpty == false)
                        {
                            // Attribute suffixes step by two, so keys a and b are written as v0
                            // and v2.
                            int key = 0;
                            foreach (var v in sharedRowRangeMarks[this.keySetId])
                            {
                                targetNode.Add(new XAttribute(XmlAttributeType.v.ToString() + key, v));
                                key += 2;
                            }
                        }
                    }
                    return targetNode;
            }
        }
        public override bool Load(XElement node)
        {
            // Version is read from "c0", the same attribute Save stamps.
            var oversion = node.GetSchemaVersionAttribute(XmlAttributeType.c0);
            if (oversion.HasValue == false)
                return false;
            int schemaVersion = oversion.Value;
            switch (schemaVersion)
            {
                case 999:
                    base.LoadBasics(schemaVersion, node);
                    if (this.IsEmpty == false)
                    {
                        foreach (var attr in node.Attributes())
                        {
                            // Any attribute whose name begins with "key" or "v" is treated as a
                            // mark, so v0, v2 and key-prefixed names are all read; others are
                            // ignored without a warning.
                            if (attr.Name.ToString().StartsWith(XmlAttributeType.key.ToString())
                                || attr.Name.ToString().StartsWith(XmlAttributeType.v.ToString()))
                            {
                                Key16 k;
                                // Each key goes through Add, which drops duplicates and sorts, so
                                // attribute order in the file does not affect the resulting id.
                                if (Key16TryParser.Parse(attr.Value, out k))
                                    this.Add(k);
                                else
                                    node.Document.LoadReport_AddError(node.Name, attr.Name, ErrorType.XmlInvalidValue, duringWorkingLoad: false);
                            }
                        }
                    }
                    break;
                default:
                    node.Document.LoadReport_AddError(node.Name, DCCEDDMLPPGCOKGMCNGOKCNG.HMADNEMHPOLBKMACPFDFJPNG, ErrorType.XmlMissingAttribute, duringWorkingLoad: false);
                    break;
            }
            return true;
        }
        /// <summary>
        /// Splits the text on each separator character and adds every piece; the first piece that
        /// fails to parse returns false, and keys added before it stay added.
        /// </summary>
        public override bool Parse(string text)
        {
            var strings = text.Split(DBBBEGBHKDLHFAICEABBHCOPC.ABOHFPJOKMODJFBBBOIKIHMH.ToCharArray());
            foreach (var s in strings)
            {
                Key16 k;
                if (Key16TryParser.Parse(s, out k) == false)
                    return false;
                Add(k);
            }
            return true;
        }
        #region Thread-safe updations

        /// <summary>
        /// Thread-safe add a key.
        /// </summary>
        [ThreadSafe]
        public void Add(Key16 key)
        {
            // Locks the shared table because the read, lookup and insert below must not interleave
            // with another thread's changes.
            lock (sharedRowRangeMarks)
            {
                // Builds a new list rather than editing the interned array, since other instances
                // may share that array.
                var newKeys = new List<Key16>(sharedRowRangeMarks[this.keySetId]);
                // A key already present changes nothing and does not mark the data dirty.
                if (newKeys.Contains(key) == false)
                {
                    newKeys.Add(key);
                    // Sorting gives one canonical order, so the same set of keys always matches
                    // the same interned entry.
                    newKeys.Sort();
                    // Searches every interned array for the same sequence; with ids starting at 1,
                    // a default pair with key 0 means no match.
                    var r = sharedRowRangeMarks.FirstOrDefault(p => newKeys.SequenceEqual(p.Value, Key16.Comparer));
                    if (r.Key != 0)
                    {
                        keySetId = r.Key;
                    }
                    else
                    {
                        // New sequence: for example with ids 1 and 2 in use, it is stored as id 3
                        // and this instance switches to it.
                        sharedRowRangeMarks.Add(sharedRowRangeMarks.Count + 1, newKeys.ToArray());
                        keySetId = sharedRowRangeMarks.Count;
                    }
                    this.SetDirty();
                }
            }
        }

        /// <summary>
        /// Thread safe clear
        /// </summary>
        public void Clear()
        {
            // Points back at the shared empty set without taking the lock and without marking the
            // data dirty.
            keySetId = emptyKeyKey;
        }
        /// <summary>
        /// Reads the length of the interned array for the current id.
        /// </summary>
        public int Count()
        {
            var t = sharedRowRangeMarks[keySetId];
            return t.Length;
        }

        /// <summary>
        /// Returns false when the key is absent; otherwise the instance moves to the id of the
        /// shortened sequence, reusing an existing one when found.
        /// </summary>
        public bool Remove(Key16 key)
        {
            // Unlike Add, this does not sort.
            lock (sharedRowRangeMarks)
            {
                var newKeys = new List<Key16>(sharedRowRangeMarks[this.keySetId]);
                if (newKeys.Contains(key))
                {
                    // Deleting one item keeps the remaining items in the order Add's sort
                    // produced, so the result can still match arrays built by Add.
                    newKeys.Remove(key);
                    var r = sharedRowRangeMarks.FirstOrDefault(p => newKeys.SequenceEqual(p.Value, Key16.Comparer));
                    if (r.Key != 0)
                    {
                        keySetId = r.Key;
                    }
                    else
                    {
                        // Same interning step as Add: a new sequence gets id Count + 1.
                        sharedRowRangeMarks.Add(sharedRowRangeMarks.Count + 1, newKeys.ToArray());
                        keySetId = sharedRowRangeMarks.Count;
                    }
                    this.SetDirty();
                    return true;
                }
                return false;
            }
        }
        #endregion //  Thread-safe updations
        /// <summary>
        /// Only another instance of this type can be equal; boxed ints are not accepted here.
        /// </summary>
        public override bool Equals(object obj)
        {
            ControlDataRowRangeMarks data = obj as ControlDataRowRangeMarks;
            if ((ControlDataRowRangeMarks)data == null)
                return false;
            else
                return this == data;
        }
        /// <summary>
        /// A set of marks has no single integer value, so this comparison is refused.
        /// </summary>
        public override bool EqualsValue(int otherKey)
        {
            throw new System.NotSupportedException();
        }
        /// <summary>
        /// Empty instances hash to 1; otherwise the interned id is used, which equal instances
        /// share because == requires equal ids.
        /// </summary>
        public override int GetHashCode()
        {
            if (this.IsEmpty)
                return 1;
            return this.keySetId;
        }
        /// <summary>
        /// Attribute names used by Save and Load; "v" and "key" serve as prefixes for the mark
        /// attributes.
        /// </summary>
        private enum XmlAttributeType
        {
            c0 = 0,
            key = 1,
            v = 2,
        }
    }
}
