/*
 * Holds a Key16 for one control data object with XML persistence, text parsing and value equality,
 * naming its attributes by HUJ.J strings instead of an enum. Save checks the schema version. One
 * version returns null with nothing written, and only one other is accepted; any further version
 * throws. Load checks the node's version, then reads the key attribute and sorts the remaining
 * attributes into skipped and reported ones. Equals, the operators and GetHashCode use key.Key
 * with TJB.J. Parse and Load write the key field without the ZJB.WH call that the Key setter
 * makes.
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
    ///     Represents a Ctrl (YPI) data object.
    /// </summary>
    internal sealed class ControlDataYpi : ControlDataBase, IControlDataYpi, IControlDataYpiRw {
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
        public ControlDataYpi() { }

        /// <summary>
        /// Stores the key straight into the field, so the setter's ZJB.WH call does not happen
        /// here.
        /// </summary>
        public ControlDataYpi(Key16 key)
            : base(CUJ.J(419464) != 0)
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
        public IControlDataYpiRw GetWriteable()
        {
            return IsWriteable ? (IControlDataYpiRw) MDB.J(this) : this;
        }

        #endregion

        public override ControlDataKind Kind {
            get { return (ControlDataKind) CUJ.J(419388); }
        }

        public Key16 Key {
            get { return key; }
            // Every assignment through this setter is followed by ZJB.WH(this, ...), which the
            // constructor, Parse and Load skip.
            set {
                key = value;
                ZJB.WH(this, CUJ.J(419392) != 0);
            }
        }

        public static bool operator ==(ControlDataYpi left, ControlDataYpi right) {
            // The Object cast makes this a reference check instead of a recursive call to this
            // operator; identical references, including two nulls, end here.
            if (left == (Object) right) {
                return CUJ.J(419396) != 0;
            }

            // The casts again avoid recursion; reached when exactly one side is null.
            if ((Object) left == null || (Object) right == null) {
                return CUJ.J(419400) != 0;
            }

            // Distinct instances match only with equal key numbers and the same TJB.J result, e.g.
            // keys 3 and 3 with TJB.J false on both.
            if (left.key.Key == right.key.Key) {
                return TJB.J(left) == TJB.J(right);
            }
            return CUJ.J(419404) != 0;
        }

        public static bool operator !=(ControlDataYpi left, ControlDataYpi right) {
            // Turns == into 1 or 0 and compares that with the CUJ.J result, so != rests on that
            // value as well.
            return ((left == right) ? 1 : 0) == CUJ.J(419408);
        }

        public override XElement Save(IStorageSchema schema, XElement targetNode) {
            // When the schema version equals the CUJ.J(419416) result, nothing is written and null
            // is returned.
            var version = ZZQ.J(schema, (UOV) CUJ.J(419412));
            if (version != CUJ.J(419416)) {
                // Any version besides the supported one throws the exception built by CZQ.J, so a
                // new schema version needs its own branch here.
                if (version == CUJ.J(419420)) {
                    // Template attributes and the key are both written only when TJB.J(this) is
                    // false, and no version attribute is written.
                    if (!TJB.J(this)) {
                        base.SaveTemplateAttributes(version, targetNode);
                        DCY.J(targetNode, JCY.J(HUJ.J(186917)), key);
                    }
                } else {
                    throw CZQ.J(OVY.J(HUY.J(LWY.WH(this)), HUJ.J(70800), version));
                }
                // Even after a supported version, null is returned when CZL.J(targetNode) is
                // false.
                if (!CZL.J(targetNode)) {
                    return null;
                }
                return targetNode;
            }
            return null;
        }

        public override bool Load(XElement node) {
            // The version is read with a null key rather than an attribute name.
            var version = EIA.J(node, null);
            if (version.HasValue) {
                if (version.Value == CUJ.J(419424)) {
                    LoadTemplateAttributes(version.Value, node);
                    if (!TJB.J(this)) {
                        foreach (var attribute in NVY.J(node)) {
                            var name = XCY.J(RVY.J(attribute));
                            // Save writes the key under this same HUJ.J string, so the two must
                            // stay in step.
                            if (name == HUJ.J(186917)) {
                                // Because key is an out argument, the field is assigned even when
                                // KZQ.J fails, and the failure then goes to TCY.J with an
                                // ErrorType.
                                if (KZQ.J(ECY.J(attribute), out key)) {
                                    continue;
                                }
                                TCY.J(XCY.J(NCY.J(node)), XCY.J(RVY.J(attribute)), (ErrorType) CUJ.J(419432), CUJ.J(419436) != 0);
                            } else if (name == HUJ.J(302) || name == HUJ.J(186912) || name == HUJ.J(187192)) {
                                // skip
                            } else {
                                // Names matching none of the known strings go to EZQ.J with a
                                // WarningType; the three strings above are passed over silently.
                                EZQ.J(XCY.J(NCY.J(node)), XCY.J(RVY.J(attribute)), (WarningType) CUJ.J(419440));
                            }
                        }
                    }
                } else {
                    // For an unsupported version neither the template attributes nor the key are
                    // read.
                    TCY.J(XCY.J(NCY.J(node)), HUJ.J(305), (ErrorType) CUJ.J(419444), CUJ.J(419448) != 0);
                }
                return CUJ.J(419452) != 0;
            }
            // Without a version the node is rejected; any version, supported or not, ends with the
            // CUJ.J(419452) result above.
            return CUJ.J(419428) != 0;
        }

        public override bool Parse(string text)
        {
            // Bypasses the Key setter and its ZJB.WH call; the field is assigned whether or not
            // parsing succeeds.
            return KZQ.J(text, out key);
        }

        public override bool Equals(object obj)
        {
            var other = obj as ControlDataYpi;

            // This runs the overloaded ==, so whether this branch is taken depends on the CUJ.J
            // results in its first two checks.
            if (other == null)
            {
                // A boxed int is compared by value with the key number, so Equals(12) holds when
                // key.Key is 12.
                var number = obj as int?;
                if (number.HasValue)
                {
                    return EqualsValue(number.Value);
                }
                else
                {
                    return CUJ.J(419456) != 0;
                }
            }
            else
            {
                return this == other;
            }
        }

        public override bool EqualsValue(int value) {
            return value == key.Key;
        }

        public override int GetHashCode() {
            // Instances for which TJB.J is true share one hash; otherwise the key number is the
            // hash, matching what == compares.
            if (TJB.J(this)) {
                return CUJ.J(419460);
            }

            return key.Key;
        }
    }
}
