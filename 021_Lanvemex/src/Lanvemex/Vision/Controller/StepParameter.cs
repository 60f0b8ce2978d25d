/*
 * Holds four integer step sizes, for narrowing and widening in height and width, and maps them to
 * and from XML attributes on a node the caller supplies. Save writes a version attribute, then the
 * four values, but only for schema 20130520. Load reads that version first and returns false if
 * there is none. For 20130520 it parses each attribute by name, reporting unknown names as
 * warnings and unparsable numbers as errors. LanvemexClone returns a memberwise copy.
 */
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using System;
using System.Xml.Linq;
using static Lanvemex.Components.Data.PatternData.FileReport;

namespace Lanvemex.Vision.Controller
{
    ///
    /// Implementiert die ISteppingParameter-Schnittstelle
    /// 
    [Obsolete("Referenz-Umstellung: Bitte ISteppingPresetRef verwenden")]
    internal sealed class StepParameter : ISteppingParameter, IDataContract, ILanvemexCloneable<ISteppingParameter>
    {
        ///
        /// Tags
        /// Bei Ergänzungen --> ControllerShapeDataSchemaSetup ergänzen
        /// 
        private enum StepParameterElements
        {
            /// StepHeightNarrowing. <value>xs:double</value>
            StepHeightNarrowing,

            /// StepWidthNarrowing. <value>xs:double</value>
            StepWidthNarrowing,

            /// StepHeightWidening. <value>xs:double</value>
            StepHeightWidening,

            /// StepWidthWidening. <value>xs:double</value>
            StepWidthWidening,

            /// Persistenzschema. <value>xs:int</value>
            version,
        }

        ///
        /// Standardkonstruktor
        /// 
        public StepParameter() { }

        #region ISteppingParameter Members

        ///
        /// StepHeightNarrowing
        /// 
        public int StepHeightNarrowing { get; set; }

        ///
        /// StepWidthNarrowing
        /// 
        public int StepWidthNarrowing { get; set; }

        ///
        /// StepHeightWidening
        /// 
        public int StepHeightWidening { get; set; }

        ///
        /// StepWidthWidening
        /// 
        public int StepWidthWidening { get; set; }

        #endregion

        #region IDataContract Members

        ///
        /// Persistenz: in XML exportieren
        /// 
        public XElement Save(IStorageSchema schema, XElement targetNode)
        {
            #region Prelude
            // Persistenzschema abfragen
            int schemaValue = schema.GetVersion(global::A.UOV.Shapes);
            // XElement für dieses Objekt erstellen

            XElement node = targetNode;

            // The version attribute is added before the schema is checked, so on the throwing path
            // below the target node already carries it.
            node.Add(new XAttribute(StepParameterElements.version.ToString(), schemaValue));
            #endregion

            // persistieren
            if (schemaValue == 20130520 /* Stufe 1 */)
            {
                #region Version 20130520
                // Each attribute is named after its enum member, and Load maps names back through
                // Enum.TryParse, so renaming a member makes values in existing files unreadable.
                node.Add(new XAttribute(StepParameterElements.StepHeightNarrowing.ToString(), StepHeightNarrowing.ToString()));
                node.Add(new XAttribute(StepParameterElements.StepWidthNarrowing.ToString(), StepWidthNarrowing.ToString()));
                node.Add(new XAttribute(StepParameterElements.StepHeightWidening.ToString(), StepHeightWidening.ToString()));
                node.Add(new XAttribute(StepParameterElements.StepWidthWidening.ToString(), StepWidthWidening.ToString()));
                #endregion
            }
            else // wenn schema nicht im definierten Wertebereich dann Fehler
            {
                // Any other schema value throws, including 0, since only 20130520 is handled.
                throw new InvalidOperationException(string.Concat(this.GetType().Name, ": Persistence schema not implemented. Version = ", schemaValue));
            }
            return node;
        }

        ///
        /// Persistenz: aus XML importieren 
        /// 
        public bool Load(XElement node)
        {
            #region Prelude
            // Versionsabfrage
            int? versionInfo = node.ReadVersion(StepParameterElements.version.ToString());
            // Without a version nothing is read, and the four properties keep whatever values they
            // already had.
            if (!versionInfo.HasValue)
            {
                // nichts geladen -> durchfallen
                return false;
            }

            // Version speichern
            int schemaValue = versionInfo.Value;
            #endregion

            #region Stufe 1
            // Schemaversion 20130520
            if (schemaValue == 20130520)
            {
                // All four cases share this variable, and each TryParse overwrites it, so the
                // starting -1 never reaches a property.
                int intValue = -1;

                // Attribute order does not matter, and XML allows each attribute name only once,
                // so each property is set at most once per Load.
                foreach (XAttribute attribute in node.Attributes())
                {
                    // Versuch, das Attribut in ein enum-Element vom Typ StepParameterElements zu parsen
                    StepParameterElements element;
                    // Enum.TryParse is case-sensitive here, so an attribute named "Version" does
                    // not match the lowercase version member and is reported as unexpected.
                    if (!Enum.TryParse<StepParameterElements>(attribute.Name.LocalName, out element))
                    {
                        // Elementname unterscheidet sich, Warnung ausgeben
                        FileReport.AddWarning(node.Name.LocalName, attribute.Name.LocalName, WarningType.AttributeNotExpected);
                        continue;
                    }

                    // The version attribute parses to StepParameterElements.version, which has no
                    // case, so it is skipped without a warning.
                    switch (element)
                    {
                        case StepParameterElements.StepHeightNarrowing:
                            {
                                // For example, "12" sets the property to 12. "1.5" or an empty
                                // value fails, adds an ElementValueMalformed error, and leaves the
                                // property unchanged.
                                if (Int32.TryParse(attribute.Value, out intValue))
                                {
                                    StepHeightNarrowing = intValue;
                                }
                                else
                                {
                                    FileReport.AddError(node.Name.LocalName, element.ToString(), ErrorType.ElementValueMalformed, true);
                                }
                                break;
                            }
                        case StepParameterElements.StepWidthNarrowing:
                            {
                                if (Int32.TryParse(attribute.Value, out intValue))
                                {
                                    StepWidthNarrowing = intValue;
                                }
                                else
                                {
                                    FileReport.AddError(node.Name.LocalName, element.ToString(), ErrorType.ElementValueMalformed, true);
                                }
                                break;
                            }
                        case StepParameterElements.StepHeightWidening:
                            {
                                if (Int32.TryParse(attribute.Value, out intValue))
                                {
                                    StepHeightWidening = intValue;
                                }
                                else
                                {
                                    FileReport.AddError(node.Name.LocalName, element.ToString(), ErrorType.ElementValueMalformed, true);
                                }
                                break;
                            }
                        case StepParameterElements.StepWidthWidening:
                            {
                                if (Int32.TryParse(attribute.Value, out intValue))
                                {
                                    StepWidthWidening = intValue;
                                }
                                else
                                {
                                    FileReport.AddError(node.Name.LocalName, element.ToString(), ErrorType.ElementValueMalformed, true);
                                }
                                break;
                            }
                    }
                }
            }
            else // wenn schema nicht im definierten Wertebereich dann Fehler
            {
                // Older and newer versions are treated alike: an error is added and no attribute
                // is read, so all four properties keep their prior values.
                FileReport.AddError(node.Name.LocalName, StepParameterElements.version.ToString(), ErrorType.VersionNotSupported, true);
            }
            #endregion
            // True means a version attribute was found, not that every value loaded. Parse and
            // version problems appear only as FileReport entries.
            return true;
        } // end of method Load()

        #endregion

        #region ILanvemexCloneable Members

        /// <summary>
        /// Clones the item through a memberwise copy.
        /// </summary>
        public ISteppingParameter LanvemexClone()
        {
            // All state is four int properties, so the memberwise copy shares no mutable data with
            // the original.
            return (ISteppingParameter)MemberwiseClone();
        }

        #endregion
    }
}
