using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using System.Linq;
using System.Xml.Linq;
using System;
using System.Diagnostics;
using static Lanvemex.Components.Data.PatternData.FileReport;

namespace Lanvemex.Vision.Controller
{
    ///
    /// Implementiert die IShapeModificationHistoryItem-Schnittstelle
    /// 
    [DebuggerDisplay("ShapeModification: {Processor}, {Timestamp}: {Modification}")]
    internal sealed class ShapeModificationHistoryItem : Lanvemex.Vision.Data.PatternData.MetaData, IShapeModificationHistoryItem, Lanvemex.Components.Data.PatternData.IModificationHistoryItem, Lanvemex.Components.Data.PatternData.IMetaData, Lanvemex.Components.Data.PatternData.IDataContract, ILanvemexCloneable<IShapeModificationHistoryItem>
    {
        ///
        /// Tags
        /// Bei Ergänzungen --> ControllerPatternDataSchemaSetup ergänzen
        /// 
        private enum ShapeModificationHistoryItemElement
        {
            /// Der Bearbeiter. <value>xs:string</value>
            Processor,

            /// Zeitstempel. <value>xs:long</value>
            Timestamp,

            /// Änderungsklasse (HistoryClassification). <value>Lanvemex.Components.Data.PatternData.HistoryClassification</value>
            Modification,

            /// Strickertzeug- bzw. Strickerei-Version. <value>xs:string</value>
            Version,

            /// Persistenzschema. <value>xs:int</value>
            version
        }

        #region IShapeModificationHistoryItem Members

        ///
        /// Der Bearbeiter
        /// 
        public string Processor
        {
            // Returns string.Empty rather than null when no value is stored, so callers never see
            // null from this getter.
            get
            {
                // auf null prüfen, damit der Defaultwert string.Empty zurück geliefert werden kann
                if (!HasMetaData(ShapeModificationHistoryItemElement.Processor))
                {
                    return string.Empty;
                }

                // aus dem internen Wert string lesen
                return GetMetaData<string>(ShapeModificationHistoryItemElement.Processor);
            }
            // Stores the value as given. Save writes an attribute only while HasValue reports one
            // is stored.
            set
            {
                // internen Wert string setzen
                SetMetaData(ShapeModificationHistoryItemElement.Processor, value);
            }
        }

        ///
        /// Zeitstempel
        /// 
        public DateTime Timestamp
        {
            // With no stored value this yields DateTime.MinValue. Callers cannot tell that apart
            // from a stored MinValue without checking the underlying store.
            get
            {
                // auf null prüfen, damit der Defaultwert DateTime.MinValue zurück geliefert werden kann
                if (!HasMetaData(ShapeModificationHistoryItemElement.Timestamp))
                {
                    return DateTime.MinValue;
                }
                // aus dem internen Wert DateTime lesen
                return GetMetaData<DateTime>(ShapeModificationHistoryItemElement.Timestamp);
            }
            set
            {
                // internen Wert DateTime setzen
                SetMetaData(ShapeModificationHistoryItemElement.Timestamp, value);
            }
        }
        ///
        /// Zer-/Parsen der Datums-/Zeit-Repräsentation für den ZP (nicht XML)
        /// 
        public string TimestampAsText
        {
            // This text form is for display, not for XML. Save writes Timestamp as ticks instead.
            get
            {
                // auf null prüfen, damit der Defaultwert string.Empty zurück geliefert werden kann
                if (HasMetaData(ShapeModificationHistoryItemElement.Timestamp))
                {
                    // aus dem internen Wert DateTime lesen und TimeStampAsText ermitteln und zurückliefern
                    DateTime tvp = GetMetaData<DateTime>(ShapeModificationHistoryItemElement.Timestamp);
                    // The value is copied into a local first because the translator takes it by
                    // ref. A property cannot be passed by ref.
                    return TimeStampTranslator.GetTimeStampAsText(ref tvp);
                }
                // Defaultwert zurückliefern
                return string.Empty;
            }
        }

        ///
        /// Strickertzeug- bzw. Strickerei-Version
        /// 
        public string Version
        {
            // Like Processor, an unset Version reads as string.Empty.
            get
            {
                // auf null prüfen, damit der Defaultwert string.Empty zurück geliefert werden kann
                if (!HasMetaData(ShapeModificationHistoryItemElement.Version))
                {
                    return string.Empty;
                }

                // aus dem internen Wert string lesen
                return GetMetaData<string>(ShapeModificationHistoryItemElement.Version);
            }
            set
            {
                // internen Wert string setzen
                SetMetaData(ShapeModificationHistoryItemElement.Version, value);
            }
        }

        ///
        /// Änderungsklasse (HistoryClassification)
        /// 
        public HistoryClassification Modification
        {
            // Without a stored value this falls back to the first value Enum.GetValues yields.
            // That is the member with the lowest underlying value, not necessarily the first one
            // declared.
            get
            {
                // auf null prüfen, damit der Defaultwert (der bereits definierte erste Wert von HistoryClassification) zurück geliefert werden kann
                if (!HasMetaData(ShapeModificationHistoryItemElement.Modification))
                {
                    // The order of HistoryClassification therefore defines the default. Reordering
                    // or renumbering its members changes what unset items report.
                    return ((HistoryClassification[])Enum.GetValues(typeof(HistoryClassification))).First();
                }
                // aus dem internen Wert vom Typ HistoryClassification lesen
                return GetMetaData<HistoryClassification>(ShapeModificationHistoryItemElement.Modification);
            }
            set
            {
                // internen Wert vom Typ HistoryClassification setzen
                SetMetaData(ShapeModificationHistoryItemElement.Modification, value);
            }
        }

        #endregion

        ///
        /// Persistenz: in XML exportieren
        /// 
        public override XElement Save(IStorageSchema schema, XElement targetNode)
        {
            #region Prelude
            // Persistenzschema abfragen
            int schemaValue = schema.GetVersion(global::A.UOV.Shapes);
            // A schema value of 0 means this element is not persisted for the schema. The caller
            // receives null and nothing is added to targetNode.
            if (schemaValue == 0)
            {
                // Returning null here tells the caller to skip the item. It does not signal an
                // error.
                return null;
            }
            // XElement für dieses Objekt erstellen
            XElement node = targetNode;
            // Node im XML anlegen
            node.Add(new XAttribute(ShapeModificationHistoryItemElement.version.ToString(), schemaValue));
            #endregion

            // persistieren
            if (schemaValue == 20130520 /* Stufe 1 */)
            {
                #region Version 20130520
                // Nur persistieren, wenn Property auch einen Wert hat
                if (HasMetaData(ShapeModificationHistoryItemElement.Processor))
                {
                    node.Add(new XAttribute(ShapeModificationHistoryItemElement.Processor.ToString(), Processor));
                }

                // Nur persistieren, wenn Property auch einen Wert hat
                if (HasMetaData(ShapeModificationHistoryItemElement.Timestamp))
                {
                    // The timestamp is written as DateTime.Ticks. The DateTimeKind is not stored,
                    // so Load rebuilds it with Kind Unspecified. For example, 2 ticks is written
                    // as "2".
                    node.Add(new XAttribute(ShapeModificationHistoryItemElement.Timestamp.ToString(), Timestamp.Ticks));
                }

                // Nur persistieren, wenn Property auch einen Wert hat
                if (HasMetaData(ShapeModificationHistoryItemElement.Version))
                {
                    node.Add(new XAttribute(ShapeModificationHistoryItemElement.Version.ToString(), Version));
                }

                // Nur persistieren, wenn Property auch einen Wert hat
                if (HasMetaData(ShapeModificationHistoryItemElement.Modification))
                {
                    // The enum is written by its ToString name. Renaming a HistoryClassification
                    // member breaks Enum.TryParse on files saved before the rename.
                    node.Add(new XAttribute(ShapeModificationHistoryItemElement.Modification.ToString(), Modification));
                }
                #endregion
            }
            else // wenn schema nicht im definierten Wertebereich dann Fehler
            {
                // Any schema other than 20130520 (and 0, handled above) throws. A new schema needs
                // its own branch here and in Load.
                throw new InvalidOperationException(string.Concat(this.GetType().Name, ": Persistence schema not implemented. Version = ", schemaValue));
            }
            return node;
        }

        ///
        /// Persistenz: aus XML importieren 
        /// 
        public override bool Load(XElement node)
        {
            #region Prelude
            // -1 is only a placeholder. It is overwritten below once the version attribute has
            // been read.
            int schemaValue = -1;

            // Versionsabfrage
            int? versionInfo = node.ReadVersion(ShapeModificationHistoryItemElement.version.ToString());
            // Without a version attribute nothing is read and false is returned. In every other
            // case the method returns true, even after reporting errors.
            if (!versionInfo.HasValue)
            {
                // nichts geladen -> durchfallen
                return false;
            }

            // Version speichern
            schemaValue = versionInfo.Value;
            #endregion

            #region Stufe 1
            // Schemaversion 20130520
            if (schemaValue == 20130520)
            {
                // Schleife über alle Attribute des XML-Records
                foreach (XAttribute attribute in node.Attributes())
                {
                    // Versuch, das Attribut in ein enum-Element vom Typ ShapeModificationHistoryItemElement zu parsen
                    ShapeModificationHistoryItemElement element;
                    // Enum.TryParse matches the enum names case-sensitively. "version" (schema)
                    // and "Version" (program version) are therefore different attributes.
                    if (!Enum.TryParse<ShapeModificationHistoryItemElement>(attribute.Name.LocalName, out element))
                    {
                        // Elementname unterscheidet sich, Warnung ausgeben
                        FileReport.AddWarning(node.Name.LocalName, attribute.Name.LocalName, Lanvemex.Components.Data.PatternData.FileReport.WarningType.AttributeNotExpected);
                        continue;
                    }

                    switch (element)
                    {
                        // The schema attribute was already read in the prelude and is ignored
                        // here.
                        case ShapeModificationHistoryItemElement.version:
                            break;

                        case ShapeModificationHistoryItemElement.Version:
                            Version = attribute.Value;
                            break;

                        case ShapeModificationHistoryItemElement.Processor:
                            Processor = attribute.Value;
                            break;

                        case ShapeModificationHistoryItemElement.Timestamp:
                            long utcDateTime;
                            // A non-numeric value is reported as malformed, and Timestamp stays
                            // unset.
                            if (long.TryParse(attribute.Value, out utcDateTime))
                            {
                                // The DateTime constructor throws ArgumentOutOfRangeException for
                                // a tick count that is negative or above DateTime.MaxValue.Ticks.
                                // That case is reported here instead of aborting the whole load.
                                try
                                {
                                    Timestamp = new DateTime(utcDateTime);
                                }
                                catch /* optimistisches validieren */
                                {
                                    FileReport.AddError(node.Name.LocalName, element.ToString(), Lanvemex.Components.Data.PatternData.FileReport.ErrorType.ElementValueMalformed, true);
                                }
                            }
                            else // TryParse() ist false
                            {
                                FileReport.AddError(node.Name.LocalName, element.ToString(), Lanvemex.Components.Data.PatternData.FileReport.ErrorType.ElementValueMalformed, true);
                            }
                            break;

                        case ShapeModificationHistoryItemElement.Modification:
                            HistoryClassification hisClassOut;
                            // Enum.TryParse also accepts numeric strings, including numbers that
                            // are not defined members. Such a value is stored as it is.
                            if (Enum.TryParse<HistoryClassification>(attribute.Value, out hisClassOut))
                            {
                                Modification = hisClassOut;
                            }
                            else
                            {
                                FileReport.AddError(node.Name.LocalName, element.ToString(), Lanvemex.Components.Data.PatternData.FileReport.ErrorType.ElementValueMalformed, true);
                            }
                            break;

                        // Every enum member has its own case above, so this branch only runs if a
                        // member is added to the enum without a matching case.
                        default:
                            FileReport.AddWarning(node.Name.LocalName, element.ToString(), Lanvemex.Components.Data.PatternData.FileReport.WarningType.ElementMissing);
                            break;
                    }
                }
            }
            else if (schemaValue < 20130520) // älteres Schema mit Kind-Elementen
            {
                // alle beteiligten KindElemnte behandeln
                foreach (XElement kind in node.Elements())
                {
                    // Versuch, das Kind-Element in ein enum-Element vom Typ ShapeModificationHistoryItemElement zu parsen
                    ShapeModificationHistoryItemElement element;
                    // Child elements are matched by local name only, so any namespace on them is
                    // ignored.
                    if (!Enum.TryParse<ShapeModificationHistoryItemElement>(kind.Name.LocalName, out element))
                    {
                        // Elementname unterscheidet sich, Warnung ausgeben
                        FileReport.AddWarning(node.Name.LocalName, kind.Name.LocalName, Lanvemex.Components.Data.PatternData.FileReport.WarningType.ElementUnexpected);
                        continue;
                    }

                    switch (element)
                    {
                        case ShapeModificationHistoryItemElement.version:
                            break;

                        case ShapeModificationHistoryItemElement.Version:
                            Version = kind.Value;
                            break;

                        case ShapeModificationHistoryItemElement.Processor:
                            Processor = kind.Value;
                            break;

                        // The same tick parsing and error reporting as the attribute branch
                        // applies, reading the element text instead.
                        case ShapeModificationHistoryItemElement.Timestamp:
                            long utcDateTime;
                            if (long.TryParse(kind.Value, out utcDateTime))
                            {
                                try
                                {
                                    Timestamp = new DateTime(utcDateTime);
                                }
                                catch /* optimistisches validieren */
                                {
                                    FileReport.AddError(node.Name.LocalName, element.ToString(), Lanvemex.Components.Data.PatternData.FileReport.ErrorType.ElementValueMalformed, true);
                                }
                            }
                            else // TryParse() ist false
                            {
                                FileReport.AddError(node.Name.LocalName, element.ToString(), Lanvemex.Components.Data.PatternData.FileReport.ErrorType.ElementValueMalformed, true);
                            }
                            break;

                        case ShapeModificationHistoryItemElement.Modification:
                            HistoryClassification hisClassOut;
                            if (Enum.TryParse<HistoryClassification>(kind.Value, out hisClassOut))
                            {
                                Modification = hisClassOut;
                            }
                            else
                            {
                                FileReport.AddError(node.Name.LocalName, element.ToString(), Lanvemex.Components.Data.PatternData.FileReport.ErrorType.ElementValueMalformed, true);
                            }
                            break;

                        default:
                            FileReport.AddWarning(node.Name.LocalName, element.ToString(), Lanvemex.Components.Data.PatternData.FileReport.WarningType.ElementUnexpected);
                            break;
                    }
                }
            }
            else // wenn schema nicht im definierten Wertebereich dann Fehler
            {
                // A schema newer than 20130520 is only reported, and the method still returns
                // true. No property is changed in that case.
                FileReport.AddError(node.Name.LocalName, ShapeModificationHistoryItemElement.version.ToString(), Lanvemex.Components.Data.PatternData.FileReport.ErrorType.VersionNotSupported, true);
            }
            #endregion
            return true;
        } // end of method Load()

        #region ILanvemexCloneable Members

        /// <summary>
        /// The clone is a fresh instance whose stored values are filled by CopyMetaDataTo from the
        /// MetaData store.
        /// </summary>
        public IShapeModificationHistoryItem LanvemexClone()
        {
            var cloneItem = new ShapeModificationHistoryItem();

            CopyMetaDataTo(cloneItem);

            return cloneItem;
        }

        #endregion
    }
}
