/*
 * Holds a Key16 as a take-down auxiliary control-data entry, exchanged with XML under attribute
 * names taken from the nested AttrKind enum. Save stamps the storage version into "v" for every
 * nonzero version and returns the node, adding template attributes and, for a non-empty entry, the
 * key at version 1. Load accepts the key under either "key" or "c0", matched without regard to
 * case, and records bad values in FileReport instead of failing. Equality and hashing go through
 * the numeric Key16.Key, and a boxed int is compared against that number.
 */
using System;
using Lanvemex.Components.Data.PatternData;
using static Lanvemex.Components.Data.PatternData.FileReport;
using A;
using Lanvemex.Vision;

namespace Lanvemex.Components.Data.PatternData.State
{
    internal sealed class ControlDataTakeDownAuxiliary : ControlDataBase, IControlDataTakeDownAuxiliary, IControlDataTakeDownAuxiliaryRw
    {
        private Key16 key;

        #region construction

        public ControlDataTakeDownAuxiliary() { }

        /// <summary>
        /// Writes the field rather than the property, so IsEmpty is left to the base constructor
        /// called with false.
        /// </summary>
        public ControlDataTakeDownAuxiliary(Key16 key) : base(false)
        {
            this.key = key;
        }

        #endregion // construction

        #region equal operator

        public static bool operator !=(ControlDataTakeDownAuxiliary a, ControlDataTakeDownAuxiliary b)
        {
            return (a == b) == false;
        }

        /// <summary>
        /// Compares the numeric Key of both keys and then IsEmpty; the object casts keep the null
        /// checks from calling this operator again.
        /// </summary>
        public static bool operator ==(ControlDataTakeDownAuxiliary a, ControlDataTakeDownAuxiliary b)
        {
            var refA = (object)a;
            var refB = (object)b;
            if (ReferenceEquals(refA, refB))
                return true;

            if ((refA == null) || (refB == null))
                return false;

            if (a.Key.Key == b.Key.Key)
                return a.IsEmpty == b.IsEmpty;

            return false;
        }

        #endregion // equal operator

        #region IControlDataTakeDownAuxiliaryRw Members

        /// <summary>
        /// Returns a cast clone when IsWriteable is true and this same instance otherwise; the cast
        /// throws if the clone lacks the writable interface.
        /// </summary>
        public IControlDataTakeDownAuxiliaryRw GetWriteable()
        {
            if (IsWriteable)
                return (IControlDataTakeDownAuxiliaryRw)LanvemexClone();
            else return this;
        }

        #endregion // IControlDataTakeDownAuxiliaryRw Members

        #region IControlDataTakeDownAuxiliary Members

        public override ControlDataKind Kind => ControlDataKind.TakeDownAuxiliary;

        public Key16 Key
        {
            get => key;
            set
            {
                // Any assignment marks the entry as not empty.
                key = value;
                IsEmpty = false;
            }
        }

        #endregion // IControlDataTakeDownAuxiliary Members

        #region io

        /// <summary>
        /// Versions other than 0 and 1 do not throw: the node comes back carrying only the "v"
        /// attribute.
        /// </summary>
        public override System.Xml.Linq.XElement Save(IStorageSchema schema, System.Xml.Linq.XElement targetNode)
        {
            var kind = schema.GetVersion(StorageComponent.State);
            if (kind == 0)
                return null;

            // The version is written before the version-1 check, so every nonzero version returns
            // a node with at least this attribute.
            targetNode.SetAttributeValue(AttrKind.v.ToString(), kind);
            if (kind == 1)
            {
                SaveTemplateAttributes(kind, targetNode);

                if (!IsEmpty) // not disabled, save instruction
                    targetNode.SetAttributeValue(AttrKind.key.ToString(), key);
            }

            return targetNode;
        } // Save()

        public override bool Load(System.Xml.Linq.XElement node)
        {
            int? kind = node.ReadVersion(AttrKind.v);
            if (kind == null)
                return false;

            if (kind.Value == 1)
            {
                LoadTemplateAttributes(kind.Value, node);
                // IsEmpty is checked after LoadTemplateAttributes, so the template attributes
                // loaded there decide whether the key is read.
                if (!IsEmpty) // not disabled, load instructions
                {
                    foreach (var attribute in node.Attributes())
                    {
                        var attrName = attribute.Name.LocalName;
                        AttrKind attrKind;
                        // Names are matched case-insensitively against AttrKind; names outside the
                        // enum fail TryParse and are skipped with no report.
                        if (Enum.TryParse<AttrKind>(attrName, ignoreCase: true, result: out attrKind))
                        {
                            switch (attrKind)
                            {
                                default:
                                    FileReport.AddWarning(node.Name.LocalName, attrName, FileReport.WarningType.IgnoringAttribute);
                                    break;
                                // c0 and key both write the same field, so if both are present the
                                // one later in attribute order wins.
                                case AttrKind.c0:
                                case AttrKind.key:
                                    // Parsing straight into the field leaves IsEmpty unchanged; a
                                    // failure is logged and loading continues.
                                    if (Key16.TryParse(attribute.Value, out key) == false)
                                    {
                                        FileReport.AddError(node.Name.LocalName, attrName, FileReport.ErrorType.UnexpectedValueType, false);
                                    }
                                    break;
                                // The version was already read by ReadVersion, so it is passed
                                // over here.
                                case AttrKind.v:
                                    break;
                            }
                        }
                    }
                }
            }
            else
            {
                // Unknown versions are logged with the node name in both positions, and the method
                // still returns true.
                FileReport.AddError(node.Name.LocalName, node.Name.LocalName, FileReport.ErrorType.UnknownNode, false);
            }

            return true;
        }

        public override bool Parse(string text)
        {
            // Writes the field directly, so IsEmpty is not cleared by a successful parse.
            return Key16.TryParse(text, out key);
        }

        #endregion // io

        #region equality

        public override bool Equals(object obj)
        {
            var other = obj as ControlDataTakeDownAuxiliary;
            if (other == null)
            {
                var g = obj as int?;
                if (g.HasValue)
                    return EqualsValue(g.Value);
                return false;
            }

            return this == other;
        }

        public override bool EqualsValue(int g)
        {
            // Compares only the numeric key; IsEmpty plays no part.
            return g == this.key.Key;
        }

        public override int GetHashCode()
        {
            // Empty entries hash to 0; equal entries share Key and IsEmpty, so they hash alike.
            return IsEmpty ? 0 : key.Key;
        }

        #endregion // equality

        /// <summary>
        /// Member names double as XML attribute names, through ToString in Save and Enum.TryParse
        /// in Load, so renaming a member changes the stored format.
        /// </summary>
        private enum AttrKind
        {
            c0 = 0,
            key = 1,
            v = 2,
        }
    }
}
