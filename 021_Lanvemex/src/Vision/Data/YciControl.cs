/*
 * Wraps one Key16 value and moves it between memory, the XML attribute c0 and text. Equality,
 * EqualsValue and the hash all reduce the key to its Key member, and == and the hash also take
 * ReadOnly into account. Save writes layout 0 only when the object is writable and throws for
 * other layout indexes. Load reads c0 back, reports unknown attributes and bad values, and returns
 * false only when no version can be read.
 */
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using static Lanvemex.Components.Data.PatternData.FileReport;
using Lanvemex.Components.Data.PatternData.State;
using System;
using System.Xml.Linq;
using A;

namespace Vision.Data
{
    /// <summary>Implements <seealso cref="IControlDataYci"/> interface.</summary>
    internal sealed class YciControl : ControlDataBase, IControlDataYci, IControlDataYciRw
    {
        /// <summary>[0]</summary>
        private Key16 key;

        /// <summary>Create an instance of the control data.</summary>
        public YciControl() { }
        /// <summary>Create an instance of the control data.</summary>
        /// <param name="key"><seealso cref="Key"/></param>
        public YciControl(Key16 key) : base(false)
        {
            // Assigns the field directly, so construction makes no NotifyModify call.
            this.key = key;
        }

        #region IControlDataYci

        public IControlDataYciRw GetWriteable()
        {
            // A read-only instance hands out its Clone result for writing; a writable one returns
            // itself, so edits through the result change this object.
            return ReadOnly ? (IControlDataYciRw)Clone() : this;
        }

        #endregion

        #region IControlDataBase

        public override ControlDataKind Kind => ControlDataKind.Yci;
        public Key16 Key { get { return key; } set { this.key = value; NotifyModify(); } }

        #region Static methods

        public static bool operator ==(YciControl x, YciControl y)
        {
            // If both are null, or both are same instance, return true.
            if (ReferenceEquals(x, y))
                return true;
            // If one is null, but not both, return false.
            if (x is null || y is null)
                return false;
            // Only the Key member of each key is compared, together with ReadOnly.
            return x.key.Key == y.key.Key && x.ReadOnly == y.ReadOnly;
        }
        public static bool operator !=(YciControl x, YciControl y)
        {
            return !(x == y);
        }

        #endregion

        #endregion


        /// <summary>Fill the Xml attributes of <paramref name="targetNode"/>.</summary>
        /// <param name="schema">Current version.</param>
        /// <param name="targetNode">Xml node to fill.</param>
        /// <returns>Return the <paramref name="targetNode"/> if <paramref name="schema"/> is available.
        /// <br />Otherwise, return <c>null</c>.</returns>
        /// <exception cref="System.NotSupportedException"></exception>
        public override XElement Save(IStorageSchema schema, XElement targetNode)
        {
            // -1 means the schema offers no layout for this data; null is returned and targetNode
            // is left as it is.
            var ver = PublicDefinations.PublicDefinations.GetVersionIndex(schema, StorageSchema.Common.PatternSchema.PatternXrefYcs);
            if (ver != -1)
            {
                switch (ver)
                {
                    case 0:
                        if (!ReadOnly)
                        {
                            base.Save(0, targetNode);
                            // The attribute text comes from converting the key object, so Load can
                            // read it back only if Key16.TryParse accepts that text.
                            targetNode.SetAttributeValue("c0", this.key);
                        }
                        break;
                    default:
                        throw new NotSupportedException(GetType().Name + ": the storage schema is not supported. v" + ver);
                }
                // Attributes already on targetNode count here, so null comes back only while the
                // node stays empty, as when a read-only instance is saved into a fresh element.
                if (targetNode.HasAttributes)
                    return targetNode;
                else
                    return null;
            }
            return null;
        }

        /// <summary>Parse the Xml attributes of <paramref name="node"/>.</summary>
        /// <param name="node">Xml node to parse.</param>
        /// <returns>If succeeded, return <c>true</c>.
        /// <br />Otherwise, return <c>false</c>.</returns>
        public override bool Load(XElement node)
        {
            // A missing version makes Load return false; every other path returns true.
            int? ver = PublicDefinations.PublicDefinations.ExtractVersion(node);
            if (ver is null)
            {
                return false;
            }
            switch (ver.Value)
            {
                case 0:
                    base.RecordVersion(0, node);
                    if (!ReadOnly)
                    {
                        foreach (var att in node.Attributes())
                        {
                            // Names are matched exactly; V, ROnly and BaseVersion are skipped
                            // without a report, and any other name is reported.
                            switch (att.Name.LocalName)
                            {
                                case "c0":
                                    // A key that does not parse is reported with ErrorType.Key.
                                    if (!Key16.TryParse(att.Value, out this.key))
                                    {
                                        node.Document.AddFileReport(node.Name.LocalName, att.Name.LocalName, Lanvemex.Components.Data.PatternData.FileReport.ErrorType.Key, !CheckAllErrorThenStop);
                                    }
                                    break;
                                case "V":
                                case "ROnly":
                                case "BaseVersion":
                                    break;
                                default:
                                    node.Document.AddFileReport(node.Name.LocalName, att.Name.LocalName);
                                    break;
                            }
                        }
                    }
                    return true;
                default:
                    // Unknown versions are reported but still count as loaded, and no attribute is
                    // read.
                    node.Document.AddFileReport(node.Name.LocalName, "", Lanvemex.Components.Data.PatternData.FileReport.ErrorType.Version, !CheckAllErrorThenStop);
                    return true;
            }
        }

        /// <summary>Parse the text.
        /// <br />Format = Key</summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public override bool Parse(string text)
        {
            // Parses straight into the field, with no NotifyModify call.
            return Key16.TryParse(text, out this.key);
        }

        #region Overrides

        public override bool Equals(object obj)
        {
            // Another instance is compared with ==, a boxed int is handed on as an int, and
            // anything else, null included, is unequal.
            var v1 = obj as YciControl;
            if (v1 == null)
            {
                var v2 = obj as int?;
                if (v2 != null)
                {
                    return Equals(v2.Value);
                }
                return false;
            }
            else
            {
                return this == v1;
            }
        }
        public override bool EqualsValue(int v)
        {
            // The int is compared with the key's Key member only; ReadOnly plays no part here.
            return v == this.key.Key;
        }

        public override int GetHashCode()
        {
            // Read-only instances hash to 0 and writable ones to Key, which matches the fields
            // that == checks.
            if (ReadOnly)
                return 0;
            else
                return this.key.Key;
        }

        #endregion
    }
}
