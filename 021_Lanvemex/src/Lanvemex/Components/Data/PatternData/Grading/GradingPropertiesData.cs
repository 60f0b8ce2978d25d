/*
 * Holds the grading settings of a pattern and a table of default shape line values, and moves them
 * to and from XML. The settings are input unit, stitch density, a hand-knitting flag, deviation
 * monitoring, maximum deviation length and width, and stepping logic. Each setter that changes a
 * value offers the old and new value to the transaction manager, stores it, marks the parent
 * modified and raises Changed; Process replays such records for undo and redo through the same
 * setters. Save writes only values that differ from the field defaults. Load reads a clipboard
 * layout with numbered names or an exchange layout keyed by StorageKind names, writing the fields
 * directly.
 */
using System;

using System.Collections.Generic;
using System.Linq;
using System.Xml.XPath;
using System.Xml.Linq;
using System.Globalization;

using Lanvemex.Components.Data.PatternData;
using static Lanvemex.Components.Data.PatternData.FileReport;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Infrastructure;
using A;


namespace Lanvemex.Components.Data.PatternData.Grading
{
    /// <summary>
    /// Both uses IModifyEnqueue and implements it: its own SetModified forwards to the parent, and
    /// the constructors build the default shape line table with this instance.
    /// </summary>
    internal sealed class GradingPropertiesData : IGradingPropertiesData, IDataContractRef, IDataContract, IModifyEnqueue
    {
        // The member names are written to and read from XML.
        private enum StorageKind
        {
            /// <summary>
            /// Save and the exchange branch of Load turn attribute and element names into these
            /// members with ToString and Enum.TryParse, so renaming a member changes the file
            /// format; the numeric values themselves are never written.
            /// </summary>
            U = 0,   // user input unit
            S = 1,   // stitch density to
            H = 2,   // hand knitting method
            M = 3,   // deviation measuring unit monitoring
            L = 4,   // maximum deviation length
            W = 5,   // maximum deviation width
            n0 = 6,  // default shape line values
            t1 = 7,  // stepping logic
            v = 8,   // storage schema kind
            /// <summary>
            /// Load checks v first and falls back to V for the schema kind; Save only writes v, and
            /// in the exchange branch an attribute named V is reported as an unexpected warning.
            /// </summary>
            V = 9
        }
        /// <summary>
        /// Seeded in both constructors, exposed through DefaultShapeLineValues, saved as the n0
        /// child element and filled again by either Load branch.
        /// </summary>
        private readonly DefaultShapeLineValuesTable sheetLinie;
        /// <summary>
        /// Parent that every effective change marks modified; it stays null with the parameterless
        /// constructor, so every forward through the null-conditional call is skipped.
        /// </summary>
        private readonly IModifyEnqueue mutterteil;

        /// <summary>
        /// Backing store for the Changed event; NotifyChanged fires it at the end of each effective
        /// property change.
        /// </summary>
        private readonly WeakEvent eventChanged = new WeakEvent();

        private ShapeInputUnit userEingabeEinheit;
        /// <summary>
        /// The defaults 10, 10, 10 and Basic here are the same values Save compares against to
        /// leave attributes out, so a default changed only here would make a stored 10 vanish on
        /// save and come back as the new default on load.
        /// </summary>
        private double stitchDensityNachher = 10;
        private bool isMassregelnHand;
        private DeviationMeasuringUnitMonitoring abweichungMassregelnUeberwachung;
        private double maximaleAbweichungLange = 10;
        private double maximaleAbweichungBreite = 10;
        private SteppingLogic steppingLogic = SteppingLogic.Basic;

        /// <summary>
        /// Seeds the table with the conversion table key, west side start 6 with rib-every-row
        /// narrowing keyed to the narrowing table, east side start 1 keyed to the conversion table,
        /// east side element keyed to the bind table, max stitches 0 and step length 100.
        /// </summary>
        public GradingPropertiesData(IModifyEnqueue teil)
        {
            mutterteil = teil;

            DefaultShapeLineValuesTable daten = new DefaultShapeLineValuesTable(this);
            // The SetKey overload without a property argument sets a key not tied to any one
            // property; the clipboard branch of Load writes the same key from var20.
            daten.SetKey(new UnionKeyOrId(new Guid(ShapeConversionTable.TableGuidName), null, null));
            daten.SetUInt16Property(DefaultValuesShapeLineProperties.WestSideStart, 6u);
            daten.SetShapeNarrowingLook(DefaultValuesShapeLineProperties.WestSideKind, ShapeNarrowingLook.RibEveryRow);
            daten.SetKey(DefaultValuesShapeLineProperties.WestSideKind, new UnionKeyOrId(new Guid(ShapeNarrowingTable.TableGuidName), null, null));
            daten.SetKey(DefaultValuesShapeLineProperties.EastSideStart, new UnionKeyOrId(new Guid(ShapeConversionTable.TableGuidName), null, null));
            daten.SetUInt16Property(DefaultValuesShapeLineProperties.EastSideStart, 1u);
            daten.SetKey(DefaultValuesShapeLineProperties.EastSideElement, new UnionKeyOrId(new Guid(BindTableEnum.TableGuidName), null, null));
            daten.SetUInt16Property(DefaultValuesShapeLineProperties.MaxStitches, 0u);
            daten.SetUInt16Property(DefaultValuesShapeLineProperties.StepLength, 100u);

            sheetLinie = daten;
        }

        /// <summary>
        /// Builds the same default table as the other constructor but leaves the parent null, so
        /// changes are still recorded and announced but no parent is marked modified.
        /// </summary>
        public GradingPropertiesData()
        {
            eventChanged = new WeakEvent();
            stitchDensityNachher = 10;
            maximaleAbweichungLange = 10;
            maximaleAbweichungBreite = 10;
            steppingLogic = SteppingLogic.Basic;

            DefaultShapeLineValuesTable daten = new DefaultShapeLineValuesTable(this);
            daten.SetKey(new UnionKeyOrId(new Guid(ShapeConversionTable.TableGuidName), null, null));
            daten.SetUInt16Property(DefaultValuesShapeLineProperties.WestSideStart, 6u);
            daten.SetShapeNarrowingLook(DefaultValuesShapeLineProperties.WestSideKind, ShapeNarrowingLook.RibEveryRow);
            daten.SetKey(DefaultValuesShapeLineProperties.WestSideKind, new UnionKeyOrId(new Guid(ShapeNarrowingTable.TableGuidName), null, null));
            daten.SetKey(DefaultValuesShapeLineProperties.EastSideStart, new UnionKeyOrId(new Guid(ShapeConversionTable.TableGuidName), null, null));
            daten.SetUInt16Property(DefaultValuesShapeLineProperties.EastSideStart, 1u);
            daten.SetKey(DefaultValuesShapeLineProperties.EastSideElement, new UnionKeyOrId(new Guid(BindTableEnum.TableGuidName), null, null));
            daten.SetUInt16Property(DefaultValuesShapeLineProperties.MaxStitches, 0u);
            daten.SetUInt16Property(DefaultValuesShapeLineProperties.StepLength, 100u);

            sheetLinie = daten;
        }

        /// <summary>
        /// Replays one recorded change: the task's Property selects the setter, and the task is
        /// cast to IDataTaskRef of that property's value type, so a record whose value type differs
        /// makes the cast throw InvalidCastException. Going through the setter means a replayed
        /// change again raises Changed, marks the parent modified and is offered to the transaction
        /// manager.
        /// </summary>
        public void Process(IDataTaskRef dataTaskRef, ProcessType processType)
        {
            // The as-cast to a nullable enum yields null when Property is missing or of another
            // enum type, and the call then does nothing at all.
            var eigenschaft = dataTaskRef.Property as GradingPropertiesDataProperties?;
            if (eigenschaft != null)
            {
                switch (eigenschaft.Value)
                {
                    case GradingPropertiesDataProperties.UserInputUnit:
                        // Redo applies the recorded new value. Any other process type restores the
                        // old value.
                        if (processType == ProcessType.Redo)
                        {
                            UserInputUnit = ((IDataTaskRef<ShapeInputUnit>)dataTaskRef).NewValue;
                        }
                        else
                        {
                            UserInputUnit = ((IDataTaskRef<ShapeInputUnit>)dataTaskRef).OldValue;
                        }
                        break;
                    case GradingPropertiesDataProperties.StitchDensityTo:
                        if (processType == ProcessType.Redo)
                        {
                            StitchDensityTo = ((IDataTaskRef<double>)dataTaskRef).NewValue;
                        }
                        else
                        {
                            StitchDensityTo = ((IDataTaskRef<double>)dataTaskRef).OldValue;
                        }
                        break;
                    case GradingPropertiesDataProperties.IsHandKnittingMethod:
                        if (processType == ProcessType.Redo)
                        {
                            IsHandKnittingMethod = ((IDataTaskRef<bool>)dataTaskRef).NewValue;
                        }
                        else
                        {
                            IsHandKnittingMethod = ((IDataTaskRef<bool>)dataTaskRef).OldValue;
                        }
                        break;
                    case GradingPropertiesDataProperties.SteppingLogic:
                        if (processType == ProcessType.Redo)
                        {
                            SteppingLogic = ((IDataTaskRef<SteppingLogic>)dataTaskRef).NewValue;
                        }
                        else
                        {
                            SteppingLogic = ((IDataTaskRef<SteppingLogic>)dataTaskRef).OldValue;
                        }
                        break;
                    case GradingPropertiesDataProperties.DeviationMeasuringUnitMonitoring:
                        if (processType == ProcessType.Redo)
                        {
                            DeviationMeasuringUnitMonitoring = ((IDataTaskRef<DeviationMeasuringUnitMonitoring>)dataTaskRef).NewValue;
                        }
                        else
                        {
                            DeviationMeasuringUnitMonitoring = ((IDataTaskRef<DeviationMeasuringUnitMonitoring>)dataTaskRef).OldValue;
                        }
                        break;
                    case GradingPropertiesDataProperties.MaximumDeviationLength:
                        if (processType == ProcessType.Redo)
                        {
                            MaximumDeviationLength = ((IDataTaskRef<double>)dataTaskRef).NewValue;
                        }
                        else
                        {
                            MaximumDeviationLength = ((IDataTaskRef<double>)dataTaskRef).OldValue;
                        }
                        break;
                    case GradingPropertiesDataProperties.MaximumDeviationWidth:
                        if (processType == ProcessType.Redo)
                        {
                            MaximumDeviationWidth = ((IDataTaskRef<double>)dataTaskRef).NewValue;
                        }
                        else
                        {
                            MaximumDeviationWidth = ((IDataTaskRef<double>)dataTaskRef).OldValue;
                        }
                        break;
                    default:
                        // Any GradingPropertiesDataProperties value without a case here is
                        // rejected, so a new property needs its own case to support undo and redo.
                        throw new InvalidOperationException();
                }
            }
        }

        /// <summary>
        /// Offers the old and new value to the transaction manager, which records them only while a
        /// transaction is open; with no manager instance nothing is recorded. Setters call this
        /// before assigning, so oldValue is still the stored field value.
        /// </summary>
        private void OnPropertyChanged<T>(T oldValue, T newValue, Enum property)
        {
            ITransactionManager transactionManager = TransactionManager.Instance;
            if (transactionManager != null)
            {
                transactionManager.AddDataTaskElementIfTransactionIsOpen(this, oldValue, newValue, property);
            }
        }

        /// <summary>
        /// Returns null for the Myself schema kind without touching targetNode. For ExchangeBinary
        /// it writes the kind as attribute v, adds each setting only when it differs from its field
        /// default and appends the table as an n0 child; any other kind throws
        /// NotImplementedException after v has already been set on targetNode.
        /// </summary>
        public XElement Save(IStorageSchema schema, XElement targetNode)
        {
            StorageSchemaKind schemaArt = schema.GetStorageSchemaKind(StorageSchemaKind.Undefined);
            if (schemaArt != StorageSchemaKind.Myself)
            {
                // The kind is written as its integer value, which Load reads back through an int
                // conversion before casting to StorageSchemaKind.
                targetNode.SetAttributeValue(StorageKind.v.ToString(), (int)schemaArt);
                if (schemaArt == StorageSchemaKind.ExchangeBinary)
                {
                    if (this.userEingabeEinheit != ShapeInputUnit.Undefined)
                    {
                        targetNode.SetAttributeValue(StorageKind.U.ToString(), userEingabeEinheit);
                    }
                    // Example: a stitch density of 12 is written as S with value 12; a density of
                    // 10 is omitted, and Load then keeps whatever the field holds, which is 10 on
                    // a new instance.
                    if (!stitchDensityNachher.Equals(10))
                    {
                        targetNode.SetAttributeValue(StorageKind.S.ToString(), stitchDensityNachher);
                    }
                    // Only true is written, so a missing H reads back as the field's current
                    // value, false on a new instance.
                    if (isMassregelnHand == true)
                    {
                        targetNode.SetAttributeValue(StorageKind.H.ToString(), isMassregelnHand);
                    }
                    if (abweichungMassregelnUeberwachung != DeviationMeasuringUnitMonitoring.Nothing)
                    {
                        targetNode.SetAttributeValue(StorageKind.M.ToString(), abweichungMassregelnUeberwachung);
                    }
                    if (!maximaleAbweichungLange.Equals(10))
                    {
                        targetNode.SetAttributeValue(StorageKind.L.ToString(), maximaleAbweichungLange);
                    }
                    if (!maximaleAbweichungBreite.Equals(10))
                    {
                        targetNode.SetAttributeValue(StorageKind.W.ToString(), maximaleAbweichungBreite);
                    }
                    if (steppingLogic != SteppingLogic.Basic)
                    {
                        targetNode.SetAttributeValue(StorageKind.t1.ToString(), steppingLogic);
                    }
                    // The table is saved as an n0 child whenever this branch runs, even while it
                    // still holds the constructor defaults.
                    targetNode.Add((this.sheetLinie.Save(schema, new XElement(StorageKind.n0.ToString()))));
                }
                else
                {
                    throw new NotImplementedException(string.Format(CultureInfo.CurrentCulture, "Die Schema Version {0} ist fuer GradingData nicht KorrektDocument umgesetzt!", schemaArt));
                }

                if (!targetNode.HasElements && !targetNode.HasAttributes)
                {
                    return null;
                }
                return targetNode;
            }
            return null;
        }

        /// <summary>
        /// Takes the schema kind from attribute v, or V when v is absent, and returns false with an
        /// error when neither is present; a non-integer value makes the int conversion throw
        /// FormatException. Values go straight into the fields, bypassing the setters, so loading
        /// records no undo step, raises no Changed and does not mark the parent modified.
        /// </summary>
        public bool Load(XElement node)
        {
            int? schemaArt = (int?)node.Attribute(StorageKind.v.ToString());
            if (!schemaArt.HasValue)
            {
                schemaArt = (int?)node.Attribute(StorageKind.V.ToString());
            }
            if (!schemaArt.HasValue)
            {
                FileReport.AddError(node.Name.ToString(), node.Name.NamespaceName, ErrorType.CouldNotDetectXmlNamespace, false);
                return false;
            }
            // The cast accepts any integer; a number that is not Clipboard or ExchangeBinary
            // matches no case, and the method returns true having read nothing.
            switch ((StorageSchemaKind)schemaArt.Value)
            {
                case StorageSchemaKind.Clipboard:
                    // The clipboard layout uses numbered names: var1 to var7 map in order to unit,
                    // stitch density, hand flag, deviation monitoring, maximum length, maximum
                    // width and stepping logic. var0 and Art are skipped, and any other name is
                    // ignored without a warning.
                    foreach (XAttribute attribut in node.Attributes())
                    {
                        string attributeName = attribut.Name.ToString();
                        switch (attributeName)
                        {
                            case "var0":
                            case "Art":
                                continue;
                            case "var1":
                                // A failed TryParse still writes its out argument, so the field is
                                // left at its type's default; the error is only reported to
                                // FileReport and loading goes on.
                                if (!Enum.TryParse(attribut.Value, out userEingabeEinheit))
                                {
                                    FileReport.AddError(node.Name.ToString(), attribut.Name.ToString(), ErrorType.ValueNotValid, false);
                                }
                                break;
                            case "var2":
                                // Parsing with InvariantCulture makes 12.5 read as 12.5 whatever
                                // the current culture; NumberStyles.Any also allows group
                                // separators and currency symbols, so 1,000 reads as 1000.
                                if (!double.TryParse(attribut.Value, NumberStyles.Any, CultureInfo.InvariantCulture, out stitchDensityNachher))
                                {
                                    FileReport.AddError(node.Name.ToString(), attribut.Name.ToString(), ErrorType.ValueNotValid, false);
                                }
                                break;
                            case "var3":
                                if (!(bool.TryParse(attribut.Value, out isMassregelnHand)))
                                {
                                    FileReport.AddError(node.Name.ToString(), attribut.Name.ToString(), ErrorType.ValueNotValid, false);
                                }
                                break;
                            case "var4":
                                if (!(Enum.TryParse(attribut.Value, out abweichungMassregelnUeberwachung)))
                                {
                                    FileReport.AddError(node.Name.ToString(), attribut.Name.ToString(), ErrorType.ValueNotValid, false);
                                    // After a failed parse the field is set to Nothing explicitly
                                    // instead of keeping what TryParse wrote.
                                    this.abweichungMassregelnUeberwachung = DeviationMeasuringUnitMonitoring.Nothing;
                                }
                                break;
                            case "var5":
                                if (!double.TryParse(attribut.Value, NumberStyles.Any, CultureInfo.InvariantCulture, out maximaleAbweichungLange))
                                {
                                    FileReport.AddError(node.Name.ToString(), attribut.Name.ToString(), ErrorType.ValueNotValid, false);
                                }
                                break;
                            case "var6":
                                if (!double.TryParse(attribut.Value, NumberStyles.Any, CultureInfo.InvariantCulture, out maximaleAbweichungBreite))
                                {
                                    FileReport.AddError(node.Name.ToString(), attribut.Name.ToString(), ErrorType.ValueNotValid, false);
                                }
                                break;
                            case "var7":
                                if (!(Enum.TryParse(attribut.Value, out steppingLogic)))
                                {
                                    FileReport.AddError(node.Name.ToString(), attribut.Name.ToString(), ErrorType.ValueNotValid, false);
                                }
                                break;
                        }
                    }
                    // Descendants visits every nested element, not only direct children; only var8
                    // is read and every other element name gives a warning. In var8, var20 to
                    // var29 fill the default shape line table, and unknown attribute names there
                    // are skipped silently.
                    foreach (XElement element in node.Descendants())
                    {
                        string nameElement = element.Name.ToString();
                        if (nameElement == "var8")
                        {
                            foreach (XAttribute attribut in element.Attributes())
                            {
                                switch (attribut.Name.ToString())
                                {
                                    case "var20":
                                        UnionKeyOrId idCount;
                                        if (!(UnionKeyOrId.TryParse(attribut.Value, out idCount)))
                                        {
                                            // Errors for var8 attributes are filed under the outer
                                            // node's name, not under var8.
                                            FileReport.AddError(node.Name.ToString(), attribut.Name.ToString(), ErrorType.ValueNotValid, false);
                                        }
                                        else
                                        {
                                            sheetLinie.SetKey(idCount);
                                        }

                                        continue;
                                    case "var21":
                                        ushort prop1;
                                        // This ushort.TryParse uses the current culture and
                                        // rejects anything outside 0 to 65535, such as 70000 or
                                        // -1; the table entry then keeps its previous value.
                                        if (!(ushort.TryParse(attribut.Value, out prop1)))
                                        {
                                            FileReport.AddError(node.Name.ToString(), attribut.Name.ToString(), ErrorType.ValueNotValid, false);
                                        }
                                        else
                                        {
                                            sheetLinie.SetUInt16Property(DefaultValuesShapeLineProperties.WestSideStart, prop1);
                                        }
                                        continue;
                                    case "var22":
                                        ShapeNarrowingLook kind;
                                        if (!(Enum.TryParse(attribut.Value, out kind)))
                                        {
                                            FileReport.AddError(node.Name.ToString(), attribut.Name.ToString(), ErrorType.ValueNotValid, false);
                                        }
                                        else
                                        {
                                            sheetLinie.SetShapeNarrowingLook(DefaultValuesShapeLineProperties.WestSideKind, kind);
                                        }
                                        continue;
                                    case "var23":
                                        UnionKeyOrId idArt;
                                        if (!(UnionKeyOrId.TryParse(attribut.Value, out idArt)))
                                        {
                                            FileReport.AddError(node.Name.ToString(), attribut.Name.ToString(), ErrorType.ValueNotValid, false);
                                        }
                                        else
                                        {
                                            sheetLinie.SetKey(DefaultValuesShapeLineProperties.WestSideKind, idArt);
                                        }
                                        continue;
                                    case "var24":
                                        UnionKeyOrId id;
                                        if (!(UnionKeyOrId.TryParse(attribut.Value, out id)))
                                        {
                                            FileReport.AddError(node.Name.ToString(), attribut.Name.ToString(), ErrorType.ValueNotValid, false);
                                        }
                                        else
                                        {
                                            sheetLinie.SetKey(DefaultValuesShapeLineProperties.EastSideStart, id);
                                        }
                                        continue;
                                    case "var25":
                                        ushort prop2;
                                        if (!(ushort.TryParse(attribut.Value, out prop2)))
                                        {
                                            FileReport.AddError(node.Name.ToString(), attribut.Name.ToString(), ErrorType.ValueNotValid, false);
                                        }
                                        else
                                        {
                                            sheetLinie.SetUInt16Property(DefaultValuesShapeLineProperties.EastSideStart, prop2);
                                        }
                                        continue;
                                    case "var26":
                                        UnionKeyOrId idEnd;
                                        if (!(UnionKeyOrId.TryParse(attribut.Value, out idEnd)))
                                        {
                                            FileReport.AddError(node.Name.ToString(), attribut.Name.ToString(), ErrorType.ValueNotValid, false);
                                        }
                                        else
                                        {
                                            sheetLinie.SetKey(DefaultValuesShapeLineProperties.EastSideElement, idEnd);
                                        }
                                        continue;
                                    case "var27":
                                        ushort max;
                                        if (!(ushort.TryParse(attribut.Value, out max)))
                                        {
                                            FileReport.AddError(node.Name.ToString(), attribut.Name.ToString(), ErrorType.ValueNotValid, false);
                                        }
                                        else
                                        {
                                            sheetLinie.SetUInt16Property(DefaultValuesShapeLineProperties.MaxStitches, max);
                                        }
                                        continue;
                                    case "var28":
                                        RibType prop3;
                                        if (!(Enum.TryParse(attribut.Value, out prop3)))
                                        {
                                            FileReport.AddError(node.Name.ToString(), attribut.Name.ToString(), ErrorType.ValueNotValid, false);
                                        }
                                        else
                                        {
                                        // Rib end gets no value in the constructors; in this class
                                        // it is set only here, when var28 parses.
                                        sheetLinie.SetRippEnd(prop3);
                                        }
                                        continue;
                                    case "var29":
                                        ushort prop4;
                                        if (!(ushort.TryParse(attribut.Value, out prop4)))
                                        {
                                            FileReport.AddError(node.Name.ToString(), attribut.Name.ToString(), ErrorType.ValueNotValid, false);
                                        }
                                        else
                                        {
                                            sheetLinie.SetUInt16Property(DefaultValuesShapeLineProperties.StepLength, prop4);
                                        }
                                        continue;
                                }
                            }
                        }
                        else
                        {
                            FileReport.AddWarning(node.Name.ToString(), element.Name.ToString(), WarningType.WasNotExpectedRightNow);
                        }
                    }

                    break;
                case StorageSchemaKind.ExchangeBinary:
                    // Each attribute name must parse as a StorageKind member, case-sensitively, so
                    // v and V are distinct; names that don't parse get a warning and are skipped,
                    // and n0 or V used as an attribute land in the default case with a warning.
                    foreach (XAttribute attribut in node.Attributes())
                    {
                        StorageKind storageEigeschaft;
                        if (!Enum.TryParse(attribut.Name.ToString(), out storageEigeschaft))
                        {
                            FileReport.AddWarning(node.Name.ToString(), attribut.Name.ToString(), WarningType.WasNotExpectedRightNow);
                            continue;
                        }
                        switch (storageEigeschaft)
                        {
                            case StorageKind.v:
                                // v was already read above as the schema kind, so it is skipped
                                // here.
                                continue;
                            case StorageKind.U:
                                if (!Enum.TryParse(attribut.Value, out userEingabeEinheit))
                                {
                                    FileReport.AddError(node.Name.ToString(), storageEigeschaft, ErrorType.ValueNotValid, false);
                                }
                                break;
                            case StorageKind.S:
                                if (!double.TryParse(attribut.Value, NumberStyles.Any, CultureInfo.InvariantCulture, out stitchDensityNachher))
                                {
                                    FileReport.AddError(node.Name.ToString(), storageEigeschaft, ErrorType.ValueNotValid, false);
                                }
                                break;
                            case StorageKind.H:
                                if (!(bool.TryParse(attribut.Value, out isMassregelnHand)))
                                {
                                    FileReport.AddError(node.Name.ToString(), storageEigeschaft, ErrorType.ValueNotValid, false);
                                }
                                break;
                            case StorageKind.t1:
                                if (!(Enum.TryParse(attribut.Value, out steppingLogic)))
                                {
                                    FileReport.AddError(node.Name.ToString(), storageEigeschaft, ErrorType.ValueNotValid, false);
                                }
                                break;
                            case StorageKind.M:
                                if (!(Enum.TryParse(attribut.Value, out abweichungMassregelnUeberwachung)))
                                {
                                    FileReport.AddError(node.Name.ToString(), storageEigeschaft, ErrorType.ValueNotValid, false);
                                    this.abweichungMassregelnUeberwachung = DeviationMeasuringUnitMonitoring.Nothing;
                                }
                                break;
                            case StorageKind.L:
                                if (!double.TryParse(attribut.Value, NumberStyles.Any, CultureInfo.InvariantCulture, out maximaleAbweichungLange))
                                {
                                    FileReport.AddError(node.Name.ToString(), storageEigeschaft, ErrorType.ValueNotValid, false);
                                }
                                break;
                            case StorageKind.W:
                                if (!double.TryParse(attribut.Value, NumberStyles.Any, CultureInfo.InvariantCulture, out maximaleAbweichungBreite))
                                {
                                    FileReport.AddError(node.Name.ToString(), storageEigeschaft, ErrorType.ValueNotValid, false);
                                }
                                break;
                            default:
                                FileReport.AddWarning(node.Name.ToString(), storageEigeschaft.ToString(), WarningType.WasNotExpectedRightNow);
                                break;
                        }
                    }
                    // Only an n0 element is read, through the table's own Load. A failure there
                    // returns false at once, after the attributes above have already been written
                    // into the fields; other element names give warnings.
                    foreach (XElement element in node.Descendants())
                    {
                        StorageKind storageEigeschaft;
                        if (!Enum.TryParse(element.Name.ToString(), out storageEigeschaft))
                        {
                            FileReport.AddWarning(node.Name.ToString(), element.Name.ToString(), WarningType.WasNotExpectedRightNow);
                            continue;
                        }
                        switch (storageEigeschaft)
                        {
                            case StorageKind.n0:
                                if (!(sheetLinie.Load(element)))
                                {
                                    FileReport.AddError(node.Name.ToString(), storageEigeschaft, ErrorType.ValueNotValid, false);
                                    return false;
                                }
                                break;
                            default:
                                FileReport.AddWarning(node.Name.ToString(), storageEigeschaft.ToString(), WarningType.WasNotExpectedRightNow);
                                continue;
                        }
                    }
                    break;

            }

            return true;
        }

        #region IGradingPropertiesData-Implementierung

        /// <summary>
        /// Subscribers receive the id of the changed property after the value is stored and the
        /// parent marked modified; Load never raises this event.
        /// </summary>
        public event EventHandler<EventArgs<GradingPropertiesDataProperties>> Changed
        {
            add
            {
                eventChanged.Add(value);
            }
            remove
            {
                eventChanged.Remove(value);
            }
        }

        /// <summary>
        /// Assigning an equal value does nothing. Otherwise the order is: offer for undo, store,
        /// publish a GradingPropertiesChangedMessage if the aggregator has handlers, mark the
        /// parent modified, raise Changed; handlers of either notification therefore already see
        /// the new value.
        /// </summary>
        public ShapeInputUnit UserInputUnit
        {
            get
            {
                return userEingabeEinheit;
            }
            set
            {
                if (userEingabeEinheit != value)
                {
                    OnPropertyChanged(this.userEingabeEinheit, value, GradingPropertiesDataProperties.UserInputUnit);
                    userEingabeEinheit = value;

                    if (EventAggregator.HasHandlers)
                    {
                        EventAggregator.Publish(new GradingPropertiesChangedMessage(this, GradingPropertiesChangedMessage.ChangeKind.userInputUnit, value));
                    }
                
                    mutterteil?.SetModified();
                    NotifyChanged(GradingPropertiesDataProperties.UserInputUnit);
                }
            }
        }

        /// <summary>
        /// Unlike the unit, hand-knitting and stepping setters, this one publishes no aggregator
        /// message. double.Equals treats NaN as equal to NaN, so assigning NaN twice in a row
        /// triggers the change sequence only once.
        /// </summary>
        public double StitchDensityTo
        {
            get
            {
                return stitchDensityNachher;
            }
            set
            {
                if (!stitchDensityNachher.Equals(value))
                {
                    OnPropertyChanged(this.stitchDensityNachher, value, GradingPropertiesDataProperties.StitchDensityTo);
                    stitchDensityNachher = value;
                    mutterteil?.SetModified();
                    NotifyChanged(GradingPropertiesDataProperties.StitchDensityTo);
                }
            }
        }

        public bool IsHandKnittingMethod
        {
            get
            {
                return isMassregelnHand;
            }
            set
            {
                if (isMassregelnHand != value)
                {
                    OnPropertyChanged(this.isMassregelnHand, value, GradingPropertiesDataProperties.IsHandKnittingMethod);
                    isMassregelnHand = value;

                    if (EventAggregator.HasHandlers)
                    {
                        EventAggregator.Publish(new GradingPropertiesChangedMessage(this, GradingPropertiesChangedMessage.ChangeKind.isHandKnittingMethod, value));
                    }
                
                    mutterteil?.SetModified();
                    NotifyChanged(GradingPropertiesDataProperties.IsHandKnittingMethod);
                }
            }
        }

        /// <summary>
        /// Publishes an aggregator message like UserInputUnit; Save writes this value as t1 only
        /// when it differs from Basic.
        /// </summary>
        public SteppingLogic SteppingLogic
        {
            get
            {
                return steppingLogic;
            }
            set
            {
                if (steppingLogic != value)
                {
                    OnPropertyChanged(this.steppingLogic, value, GradingPropertiesDataProperties.SteppingLogic);
                    steppingLogic = value;

                    if (EventAggregator.HasHandlers)
                    {
                        EventAggregator.Publish(new GradingPropertiesChangedMessage(this, GradingPropertiesChangedMessage.ChangeKind.steppingLogic, value));
                    }
                
                    mutterteil?.SetModified();
                    NotifyChanged(GradingPropertiesDataProperties.SteppingLogic);
                }
            }
        }

        /// <summary>
        /// Follows the same sequence as the other setters but publishes no aggregator message; Save
        /// writes it as M only when it differs from Nothing.
        /// </summary>
        public DeviationMeasuringUnitMonitoring DeviationMeasuringUnitMonitoring
        {
            get
            {
                return this.abweichungMassregelnUeberwachung;
            }
            set
            {
                if (this.abweichungMassregelnUeberwachung != value)
                {
                    OnPropertyChanged(this.abweichungMassregelnUeberwachung, value, GradingPropertiesDataProperties.DeviationMeasuringUnitMonitoring);
                    this.abweichungMassregelnUeberwachung = value;
                    this.mutterteil?.SetModified();
                    this.NotifyChanged(GradingPropertiesDataProperties.DeviationMeasuringUnitMonitoring);
                }
            }
        }

        /// <summary>
        /// Compared with Equals like the stitch density, so NaN counts as equal to NaN; Save writes
        /// it as L only when it differs from 10.
        /// </summary>
        public double MaximumDeviationLength
        {
            get
            {
                return maximaleAbweichungLange;
            }
            set
            {
                if (!maximaleAbweichungLange.Equals(value))
                {
                    OnPropertyChanged(this.maximaleAbweichungLange, value, GradingPropertiesDataProperties.MaximumDeviationLength);
                    maximaleAbweichungLange = value;
                    mutterteil?.SetModified();
                    NotifyChanged(GradingPropertiesDataProperties.MaximumDeviationLength);
                }
            }
        }

        /// <summary>
        /// Same pattern as MaximumDeviationLength, stored as W.
        /// </summary>
        public double MaximumDeviationWidth
        {
            get
            {
                return maximaleAbweichungBreite;
            }
            set
            {
                if (!maximaleAbweichungBreite.Equals(value))
                {
                    OnPropertyChanged(this.maximaleAbweichungBreite, value, GradingPropertiesDataProperties.MaximumDeviationWidth);
                    maximaleAbweichungBreite = value;
                    mutterteil?.SetModified();
                    NotifyChanged(GradingPropertiesDataProperties.MaximumDeviationWidth);
                }
            }

        }
        /// <summary>
        /// Forwards to the parent only; this instance keeps no modified flag of its own, and
        /// without a parent the call does nothing.
        /// </summary>
        public void SetModified()
        {
            mutterteil?.SetModified();
        }

        /// <summary>
        /// Returns the table that Save writes under n0 and that both branches of Load fill.
        /// </summary>
        public IDefaultShapeLineValues DefaultShapeLineValues => sheetLinie;

        /// <summary>
        /// The stepping width of the shape, and whether its stitches are counted (the shape file
        /// import sets them).
        /// </summary>
        public double SteppingWidth { get; set; }

        /// <summary>
        /// Like SteppingWidth, a plain auto-property: setting it records no undo step and raises no
        /// Changed, and neither Save nor Load handles it.
        /// </summary>
        public bool CountStitches { get; set; }

        #endregion IGradingPropertiesData-Implementierung

        /// <summary>
        /// Fires Changed with this instance as sender; every setter calls it as its last step.
        /// </summary>
        private void NotifyChanged(GradingPropertiesDataProperties id)
        {
            eventChanged.FireEvent(this, new EventArgs<GradingPropertiesDataProperties>(id));
        }
    }
}
