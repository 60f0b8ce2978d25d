using System;

namespace Lanvemex.Components.Data.PatternData
{

    /// <summary>
    /// Represents union of shape key or unique identifier.
    /// </summary>
    [Serializable]
    [System.Diagnostics.DebuggerDisplay("Id = {Id}, Key = {Key}, Technology = {KnittingTechnology}, Mirror = {MirrorKind}")]
    public struct UnionKeyOrId
    {
        #region Fields

        /// <summary>
        /// At most one of id and key is set by the constructors. A default instance has neither and
        /// counts as empty.
        /// </summary>
        private readonly Guid? id;

        private readonly ushort? key;

        /// <summary>
        /// Not readonly, unlike id and key, but no shown member assigns them outside the
        /// constructors.
        /// </summary>
        private Nullable<KnittingTechnology> knittingTechnology;

        private Nullable<MirrorKind> mirrorKind;

        #endregion

        #region Construction

        /// <summary>
        /// Initializes a new instance of the <see cref="UnionKeyOrId"/> to new identifier.
        /// </summary>
        public UnionKeyOrId(Guid newId, Nullable<KnittingTechnology> technology = null, Nullable<MirrorKind> mirror = null)
        {
            this.id = newId;
            this.key = null;

            this.knittingTechnology = technology;
            this.mirrorKind = mirror;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UnionKeyOrId"/> to new key.
        /// </summary>
        public UnionKeyOrId(FKey16 newKey, Nullable<KnittingTechnology> technology = null, Nullable<MirrorKind> mirror = null)
        {
            this.id = null;
            this.key = newKey.Key;

            this.knittingTechnology = technology;
            this.mirrorKind = mirror;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UnionKeyOrId"/> to a key given as int
        /// (the key constructor in the form a template (setter 79) calls it).
        /// </summary>
        public UnionKeyOrId(int newKey)
            : this((FKey16)newKey)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UnionKeyOrId"/> to <paramref name="keyOrId"/>.
        /// </summary>
        public UnionKeyOrId(UnionKeyOrId keyOrId, Nullable<KnittingTechnology> technology = null, Nullable<MirrorKind> mirror = null)
        {
            this.id = keyOrId.id;
            this.key = keyOrId.key;

            this.knittingTechnology = technology;
            this.mirrorKind = mirror;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UnionKeyOrId"/> to <paramref name="keyOrId"/>.
        /// </summary>
        public UnionKeyOrId(UnionKeyOrId keyOrId, Nullable<KnittingTechnology> technology)
        {
            this.id = keyOrId.id;
            this.key = keyOrId.key;

            this.knittingTechnology = technology;
            this.mirrorKind = keyOrId.mirrorKind;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UnionKeyOrId"/> to <paramref name="keyOrId"/>.
        /// </summary>
        public UnionKeyOrId(UnionKeyOrId keyOrId, Nullable<MirrorKind> mirror)
        {
            this.id = keyOrId.id;
            this.key = keyOrId.key;

            this.knittingTechnology = keyOrId.knittingTechnology;
            this.mirrorKind = mirror;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Determines whether is identifier or not.
        /// </summary>
        public bool IsId
        {
            get
            {
                // A Guid.Empty id or key 0 gives false here, even though the field holds a value.
                return id != null && this.IsEmpty == false;
            }
        }

        /// <summary>
        /// Determines whether is key or not.
        /// </summary>
        public bool IsKey
        {
            get
            {
                return key != null && this.IsEmpty == false;
            }
        }

        /// <summary>
        /// Gets the knitting technology used to construct this union.
        /// </summary>
        public Nullable<KnittingTechnology> KnittingTechnology
        {
            get
            {
                return this.knittingTechnology;
            }
        }

        /// <summary>
        /// Gets the mirror kind used to construct this union.
        /// </summary>
        public Nullable<MirrorKind> MirrorKind
        {
            get
            {
                return this.mirrorKind;
            }
        }

        /// <summary>
        /// Gets or sets the source region that an old range attribute file gives its fill element (the
        /// range attribute item's legacy load); kept as set, no part of the union's equality or text.
        /// </summary>
        public State.SourceRegion SourceRegion { get; set; }

        /// <summary>
        /// Gets or sets the version of the referenced knitting element (the out-of-date check compares
        /// a host's with the database's); kept as set, no part of the union's equality or text.
        /// </summary>
        public int Version { get; set; }

        /// <summary>
        /// Determines whether union contains no value.
        /// </summary>
        /// <remarks>
        /// An empty union can be also created by calling default constructor of <see cref="UnionKeyOrId"/>.
        /// </remarks>
        public bool IsEmpty
        {
            get
            {
                // An id of Guid.Empty is treated as unset and falls through to the key check.
                if ((id != null && id.Value != Guid.Empty) == true)
                    return false;

                // Key 0 counts as empty, so the union from the implicit ushort conversion of 0 is
                // empty.
                if (key != null)
                    return key.Value == 0;

                return true;
            }
        }

        /// <summary>
        /// Gets the identifier.
        /// </summary>
        public Guid Id
        {
            get
            {
                // Guid.Empty when no id is held. Callers cannot tell "no id" from an empty id.
                return id ?? Guid.Empty;
            }
        }

        /// <summary>
        /// Gets the key.
        /// </summary>
        public FKey16 Key
        {
            get
            {
                // When no key is held, the value returned is InvalidKey.FKey16.
                return key != null ? new FKey16(key.Value) : InvalidKey.FKey16;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Concatenates the identifier or key, the knitting technology and the mirror kind, separated by the vector element separator.
        /// </summary>
        public override string ToString()
        {
            // Layout is "value, separator, technology, separator, mirror". Unset parts become
            // empty strings, so both separators are always present and TryParse can split the text
            // back into three parts.
            string[] values = new string[5];

            // An empty union writes an empty first part even when a Guid.Empty id or key 0 is
            // stored.
            values[0] = this.IsId ? this.Id.ToString() : this.IsKey ? key.ToString() : string.Empty;
            values[1] = Utilities.Globalization.VectorElementSeparator;
            values[2] = this.knittingTechnology is KnittingTechnology ? ((KnittingTechnology)this.knittingTechnology).ToString() : string.Empty;
            values[3] = Utilities.Globalization.VectorElementSeparator;
            values[4] = this.mirrorKind is MirrorKind ? ((MirrorKind)this.mirrorKind).ToString() : string.Empty;
            
            return string.Concat(values);
        }

        /// <summary>
        /// Converts the specified <paramref name="source"/> string to its equivalent <see cref="UnionKeyOrId"/> form.
        /// </summary>
        public static UnionKeyOrId Parse(string source)
        {
            // The return value of TryParse is ignored. Unparsable input yields the default, empty
            // union.
            UnionKeyOrId uki;
            TryParse(source, out uki);
            return uki;
        }

        /// <summary>
        /// Converts the specified <paramref name="source"/> string to its equivalent <see cref="UnionKeyOrId"/> form.
        /// </summary>
        public static bool TryParse(string source, out UnionKeyOrId uki)
        {
            Nullable<KnittingTechnology> knittingTechnology = null;
            Nullable<MirrorKind> mirrorKind = null;

            // Null input and the text of InvalidId.Guid both give an empty union and false.
            if (source is object == false || string.Equals(source, InvalidId.Guid.ToString()) == true)
            {
                uki = new UnionKeyOrId();
                return false;
            }

            // Every character of the separator string acts as a split character on its own.
            string[] values = source.Split(Utilities.Globalization.VectorElementSeparator.ToCharArray());
            ushort key;
            Guid id;

            // Technology and mirror parts that are missing or do not parse are left null without
            // failing the whole parse. Enum.TryParse also accepts numeric text.
            if (values.Length > 1)
            {
                KnittingTechnology technology;
                if (System.Enum.TryParse(values[1], out technology) == true)
                    knittingTechnology = technology;
            }

            if (values.Length > 2)
            {
                MirrorKind kind;
                if (System.Enum.TryParse(values[2], out kind) == true)
                    mirrorKind = kind;
            }

            // The key is tried before the Guid, so text that parses as a ushort always becomes a
            // key.
            if (ushort.TryParse(values[0], out key) == true)
            {
                uki = new UnionKeyOrId(new FKey16(key), knittingTechnology, mirrorKind);
                return true;
            }

            if (System.Guid.TryParse(values[0], out id))
            {
                uki = new UnionKeyOrId(id, knittingTechnology, mirrorKind);
                return true;
            }

            uki = new UnionKeyOrId();
            return false;
        }

        /// <summary>
        /// Tries to convert the specified <paramref name="value"/> to its equivalent <see cref="UnionKeyOrId"/>.
        /// </summary>
        public static implicit operator UnionKeyOrId(FKey16 value)
        {
            return new UnionKeyOrId(value);
        }
        
        /// <summary>
        /// Tries to convert the specified <paramref name="value"/> to its equivalent <see cref="UnionKeyOrId"/>.
        /// </summary>
        public static implicit operator UnionKeyOrId(ushort value)
        {
            return new UnionKeyOrId(new FKey16(value));
        }
        
        /// <summary>
        /// Tries to convert the specified <paramref name="value"/> to its equivalent <see cref="UnionKeyOrId"/>.
        /// </summary>
        public static implicit operator UnionKeyOrId(Guid value)
        {
            return new UnionKeyOrId(value);
        }

        /// <summary>
        /// Compares if left and right side have same <see cref="Id"/>, <see cref="Key"/>, knitting technology and mirror kind values.
        /// </summary>
        public static bool operator ==(UnionKeyOrId first, UnionKeyOrId second)
        {
            // Compares technology and mirror kind as well, whereas Equals does not. So == and
            // Equals can disagree for the same pair of values.
            return first.Id == second.Id &&
                first.Key.Key == second.Key.Key &&
                first.knittingTechnology == second.knittingTechnology &&
                first.mirrorKind == second.mirrorKind;
        }

        /// <summary>
        /// Compares if left and right side differ in <see cref="Id"/>, <see cref="Key"/>, knitting technology or mirror kind values.
        /// </summary>
        public static bool operator !=(UnionKeyOrId first, UnionKeyOrId second)
        {
            return first == second == false;
        }

        /// <summary>
        /// Indicates whether this instance and a specified <see cref="UnionKeyOrId"/> have same <see cref="Id"/> and <see cref="Key"/> values.
        /// </summary>
        public bool Equals(UnionKeyOrId other)
        {
            // Ignores technology and mirror. This stays consistent with GetHashCode, which hashes
            // only id and key.
            return this.Id == other.Id && this.Key.Key == other.Key.Key;
        }

        /// <summary>
        /// Indicates whether this instance and a specified object have same <see cref="Id"/> and <see cref="Key"/> values.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (object.ReferenceEquals(obj, null) == true)
                return false;

            if (obj is UnionKeyOrId)
                return this.Equals((UnionKeyOrId)obj);

            return false;
        }

        /// <summary>
        /// Gets the XORed hash code of the id or key values.
        /// </summary>
        public override int GetHashCode()
        {
            // The id hash is multiplied by 17 so that a Guid and a ushort key are less likely to
            // cancel out in the XOR. Null fields contribute 0.
            int idHashCode = this.id is Guid ? ((Guid)id).GetHashCode() * 17 : 0;

            var actualKey = key;
            int keyHashCode = key is ushort ? ((ushort)actualKey).GetHashCode() : 0;
            return idHashCode ^ keyHashCode;
        }

        #endregion
    }
}
