/*
 * Holds one on/off swing-stroke flag as a control-data entry, along with the IsEmpty state kept by
 * ControlDataBase. Setting IsSwingStroke through the property clears IsEmpty, while Load and Parse
 * write the field directly and leave IsEmpty as it was. Save and Load exchange the flag with an
 * XML element as the attribute "tdinstr", only at storage version 1 and only for a non-empty
 * entry, after the base-class template helpers have run. Two entries are equal when both flag and
 * IsEmpty match, and a boxed int is compared against 1 for true and 0 for false.
 */
using Lanvemex.Components.Data.PatternData;
using static Lanvemex.Components.Data.PatternData.FileReport;
using A;
using Lanvemex.Vision;

namespace Lanvemex.Components.Data.PatternData.State
{
    internal sealed class ControlDataSwingStroke : ControlDataBase, IControlDataSwingStroke, IControlDataSwingStrokeRw
    {
        private bool isSwingStroke;

        #region construction

        public ControlDataSwingStroke() { }

        /// <summary>
        /// Writes the field rather than the property, so this constructor itself does not touch
        /// IsEmpty; the false argument goes to the ControlDataBase constructor.
        /// </summary>
        public ControlDataSwingStroke(bool value) : base(false)
        {
            isSwingStroke = value;
        }

        #endregion // construction

        #region equal operator

        /// <summary>
        /// Casting to object makes the null checks compare references instead of calling this
        /// operator again, which would recurse. After that, the flags must match and so must
        /// IsEmpty, so an empty entry never equals a non-empty one with the same flag.
        /// </summary>
        public static bool operator ==(ControlDataSwingStroke a, ControlDataSwingStroke b)
        {
            var refA = (object)a;
            var refB = (object)b;
            if (ReferenceEquals(refA, refB))
                return true;

            if ((refA == null) || (refB == null))
                return false;

            if (a.isSwingStroke == b.isSwingStroke)
                return a.IsEmpty == b.IsEmpty;

            return false;
        }

        public static bool operator !=(ControlDataSwingStroke a, ControlDataSwingStroke b)
        {
            return (a == b) == false;
        }

        #endregion // equal operator

        #region IControlDataSwingStrokeRw Members

        /// <summary>
        /// When IsWriteable is true this returns LanvemexClone's result cast to the writable
        /// interface, otherwise this same instance; the cast throws InvalidCastException if the
        /// clone does not implement IControlDataSwingStrokeRw.
        /// </summary>
        public IControlDataSwingStrokeRw GetWriteable()
        {
            if (IsWriteable)
                return (IControlDataSwingStrokeRw)LanvemexClone();
            else return this;
        }

        #endregion // IControlDataSwingStrokeRw Members

        #region IControlDataSwingStroke Members

        public override ControlDataKind Kind => ControlDataKind.SwingStroke;

        public bool IsSwingStroke
        {
            get => isSwingStroke;
            // Any assignment, even of the current value, marks the entry as not empty.
            set
            {
                isSwingStroke = value;
                IsEmpty = false;
            }
        }

        #endregion // IControlDataSwingStroke Members

        #region io

        /// <summary>
        /// Version 0 writes nothing and returns null, version 1 writes only for a non-empty entry,
        /// and any other version throws NotSupportedException.
        /// </summary>
        public override System.Xml.Linq.XElement Save(IStorageSchema schema, System.Xml.Linq.XElement targetNode)
        {
            const string attrSwingValue = "tdinstr";

            var kind = schema.GetVersion(StorageComponent.State);
            if (kind == 0)
                return null;

            if (kind == 1)
            {
                if (!IsEmpty) // not disabled, save instruction
                {
                    // Template attributes are written only for non-empty entries, so an empty
                    // entry at version 1 adds nothing; on a node with no prior attributes the
                    // method then returns null.
                    SaveTemplateAttributes(kind, targetNode);

                    targetNode.SetAttributeValue(attrSwingValue, isSwingStroke);
                }
            }
            else
            {
                throw new System.NotSupportedException(GetType() + ".  Unhandled storage schema encountered when saving 'kind': " + kind);
            }
            // only return node if there were attributes added
            return targetNode.HasAttributes ? targetNode : null;
        }

        /// <summary>
        /// Returns false only when ReadVersion yields null; unknown versions and unparsable values
        /// are recorded in FileReport and the method still returns true.
        /// </summary>
        public override bool Load(System.Xml.Linq.XElement node)
        {
            const string attrSwingValue = "tdinstr";
            const string attrV = "v";
            const string attrKind = "kind";
            const string attrDisabled = "disabled";

            int? kind = node.ReadVersion((System.Enum)null);
            if (kind == null)
                return false;

            if (kind.Value == 1)
            {
                LoadTemplateAttributes(kind.Value, node);
                // IsEmpty is read after LoadTemplateAttributes runs, so its value at this point
                // decides whether the flag is read at all.
                if (!IsEmpty) // not disabled, load instructions
                {
                    foreach (var attribute in node.Attributes())
                    {
                        var attrName = attribute.Name.LocalName;
                        // Attribute names are compared case-sensitively.
                        if (attrName == attrSwingValue)
                        {
                            // A parse failure is reported as an error and the loop carries on with
                            // the remaining attributes.
                            if (SBoolean.TryParse(attribute.Value, ref isSwingStroke) == false)
                            {
                                FileReport.AddError(node.Name.LocalName, attrName, FileReport.ErrorType.UnexpectedValueType, false);
                            }
                        }
                        else if (attrName != attrV && attrName != attrKind && attrName != attrDisabled)
                        {
                            // Names other than the flag, v, kind and disabled get a warning and
                            // are otherwise ignored.
                            FileReport.AddWarning(node.Name.LocalName, attrName, FileReport.WarningType.IgnoringAttribute);
                        }
                    }
                }
            }
            else
            {
                FileReport.AddError(node.Name.LocalName, "kind", FileReport.ErrorType.UnknownNode, false);
            }
            return true;
        }

        public override bool Parse(string text)
        {
            // Writes the field directly, so a successful parse does not clear IsEmpty.
            return SBoolean.TryParse(text, ref isSwingStroke);
        }
        #endregion // io

        #region equality

        public override bool Equals(object obj)
        {
            // A boxed int goes to EqualsValue, which ignores IsEmpty; any other type, or null,
            // gives false.
            var other = obj as ControlDataSwingStroke;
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
            // true matches 1 and false matches 0, so Equals(1) is true for a set flag even on an
            // empty entry.
            return g == (isSwingStroke ? 1 : 0);
        }

        public override int GetHashCode()
        {
            // Empty entries hash to 0 whatever the flag; entries equal under == share flag and
            // IsEmpty, so they hash alike.
            return IsEmpty ? 0 : isSwingStroke ? 1 : 0;
        }

        #endregion // equality
    }
}
