/*
 * Holds a Key16 for one control data object and gives it XML persistence, text parsing and value
 * equality. Save and Load pair up around a version. Save reads that version from the schema,
 * writes it to the node, and for one version also writes the template attributes and the key. Load
 * reads the version back and matches attribute names against the nested AttributeKey enum. Equals,
 * the operators and GetHashCode compare key.Key together with the result of TJB.J. Parse and Load
 * write the key field directly, while the Key setter also calls ZJB.WH.
 */
using System;
using System.Xml.Linq;
using Lanvemex;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using static Lanvemex.Components.Data.PatternData.FileReport;
using Lanvemex.Components.Data.PatternData.State;

namespace A {
    /// <summary>
    ///     Represents a Ctrl (YDI) data object.
    /// </summary>
    internal sealed class ControlDataYdi : ControlDataBase, IControlDataYdi, IControlDataYdiRw {
        #region Members

        /// <summary>
        /// Written by the Key16 constructor, the Key setter, Parse and Load; its Key number drives
        /// equality, EqualsValue and the hash.
        /// </summary>
        private Key16 key;

        #endregion

        #region Constructors

        /// <summary>
        ///     Constructs a YDI or YPI control instance.
        /// </summary>
        public ControlDataYdi() { }

        /// <summary>
        /// Stores the key straight into the field, so the ZJB.WH call made by the Key setter does
        /// not happen here.
        /// </summary>
        public ControlDataYdi(Key16 key)
            : base(CUJ.J(419384) != 0)
        {
            this.key = key;
        }

        #endregion

        #region Methods

        /// <summary>
        ///     Gets a writeable version of this instance. This instance is returned if it is already writeable, otherwise a clone
        ///     is created.
        /// </summary>
        /// <returns>A writeable version of the current instance.</returns>
        public IControlDataYdiRw GetWriteable()
        {
            return IsWriteable ? (IControlDataYdiRw) MDB.J(this) : this;
        }

        #endregion

        public override ControlDataKind Kind {
            get { return (ControlDataKind) CUJ.J(419284); }
        }

        public Key16 Key {
            get { return key; }
            // Every assignment through this setter is followed by ZJB.WH(this, ...), which the
            // constructor, Parse and Load do not call.
            set {
                key = value;
                ZJB.WH(this, CUJ.J(419288) != 0);
            }
        }

        public static bool operator ==(ControlDataYdi left, ControlDataYdi right) {
            // Casting one side to Object makes this a reference comparison instead of a recursive
            // call to this operator; identical references, including two nulls, end here.
            if (left == (Object) right) {
                return CUJ.J(419292) != 0;
            }

            // The casts again avoid recursion; this is reached when exactly one side is null.
            if ((Object) left == null || (Object) right == null) {
                return CUJ.J(419296) != 0;
            }

            // Two distinct instances match only when their key numbers are equal and TJB.J gives
            // the same result for both, e.g. keys 7 and 7 with TJB.J false on each.
            if (left.key.Key == right.key.Key) {
                return TJB.J(left) == TJB.J(right);
            }
            return CUJ.J(419300) != 0;
        }

        public static bool operator !=(ControlDataYdi left, ControlDataYdi right) {
            // Turns the outcome of == into 1 or 0 and compares that with the CUJ.J result, so !=
            // depends on that value as well as on ==.
            return ((left == right) ? 1 : 0) == CUJ.J(419304);
        }

        public override XElement Save(IStorageSchema schema, XElement targetNode) {
            var version = ZZQ.J(schema, (UOV) CUJ.J(419308));

            // When the schema version equals this CUJ.J result, nothing is written and null is
            // returned.
            if (version != CUJ.J(419312)) {
                EIA.J(targetNode, (AttributeKey) CUJ.J(419316), version);
                // Only this version writes the template attributes and the key; any other version
                // that passed the first check returns the node with just its version attribute.
                if (version == CUJ.J(419320)) {
                    base.SaveTemplateAttributes(version, targetNode);
                    if (!TJB.J(this)) {
                        EIA.J(targetNode, (AttributeKey) CUJ.J(419324), key);
                    }
                }
                return targetNode;
            }
            return null;
        }

        public override bool Load(XElement node) {
            // Without a version attribute the node is rejected at once with the CUJ.J(419336)
            // result; any version, supported or not, ends with the CUJ.J(419372) result.
            var version = EIA.J(node, (AttributeKey) CUJ.J(419328));
            if (version.HasValue) {
                if (version.Value == CUJ.J(419332)) {
                    LoadTemplateAttributes(version.Value, node);
                    if (!TJB.J(this)) {
                        foreach (var attribute in NVY.J(node)) {
                            AttributeKey name;
                            // Names are matched against AttributeKey with a case setting from
                            // CUJ.J; names matching no member are passed over without any report.
                            if (Enum.TryParse(XCY.J(RVY.J(attribute)), CUJ.J(419340) != 0, out name)) {
                                // Members up to this bound are read as the key; because key is an
                                // out argument, the field is assigned even when KZQ.J fails, and
                                // the failure goes to TCY.J with an ErrorType.
                                if ((uint) name <= (uint) CUJ.J(419344)) {
                                    if (!KZQ.J(ECY.J(attribute), out key)) {
                                        TCY.J(XCY.J(NCY.J(node)), XCY.J(RVY.J(attribute)), (ErrorType) CUJ.J(419352), CUJ.J(419356) != 0);
                                    }
                                } else if ((int) name != CUJ.J(419348)) {
                                    EZQ.J(XCY.J(NCY.J(node)), XCY.J(RVY.J(attribute)), (WarningType) CUJ.J(419360));
                                }
                            }
                        }
                    }
                } else {
                    // For an unsupported version neither the template attributes nor the key are
                    // read.
                    TCY.J(XCY.J(NCY.J(node)), HUJ.J(305), (ErrorType) CUJ.J(419364), CUJ.J(419368) != 0);
                }
                return CUJ.J(419372) != 0;
            }
            return CUJ.J(419336) != 0;
        }

        public override bool Parse(string text) {
            // Writes straight into the field, bypassing the Key setter and its ZJB.WH call; the
            // out argument assigns the field whether or not parsing succeeds.
            return KZQ.J(text, out key);
        }

        public override bool Equals(object obj) {
            var other = obj as ControlDataYdi;

            // This runs the overloaded ==, so whether this branch is taken depends on the CUJ.J
            // results in its first two checks.
            if (other == null) {
                // A boxed int is compared by value with the key number, so Equals(5) holds when
                // key.Key is 5.
                var number = obj as int?;
                if (number.HasValue) {
                    return EqualsValue(number.Value);
                } else {
                    return CUJ.J(419376) != 0;
                }
            } else {
                return this == other;
            }
        }

        public override bool EqualsValue(int value) {
            return value == key.Key;
        }

        public override int GetHashCode() {
            // Instances for which TJB.J is true share one hash; otherwise the key number is the
            // hash, which keeps instances equal under == on equal hashes.
            if (TJB.J(this)) {
                return CUJ.J(419380);
            }

            return key.Key;
        }

        #region Nested types

        /// <summary>
        /// Load's range check in the attribute loop uses the numeric values of these members.
        /// </summary>
        private enum AttributeKey : int {
            c0 = 0,
            key = 1,
            v = 2
        }

        #endregion
    }
}
