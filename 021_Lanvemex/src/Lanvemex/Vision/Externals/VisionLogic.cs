/*
 * Loads encrypted XML template files into pattern, pattern element, knitting element and shape
 * data, and picks each file from the current machine settings. Each entry point first copies
 * machine values (gauge id, rows per cam, rack default, single/double flag, machine template type)
 * into instance fields. GetTemplateFilePathAndName reads those fields to build candidate file
 * names from most to least specific and returns the first one that exists. ReadTemplateFile
 * decrypts that file into a memory stream, which XDocument parses and the table, control data or
 * configuration loaders consume. Follow-up steps then mark referenced rows as used, add plating
 * colors, sync multi-system colors and create Yc rows. Because the lookup fields are shared, each
 * caller must set them before the search runs, and fields a caller does not set keep the values of
 * an earlier call.
 */
namespace Lanvemex.Vision.Externals
{
    using Lanvemex.Components.Data;
    using Lanvemex.Components.Data.PatternData;
    using Lanvemex.Components.Data.PatternData.Config;
    using Lanvemex.Components.Data.PatternData.KnittingElement;
    using Lanvemex.Components.Data.PatternData.Machine;
    using Lanvemex.Components.Data.PatternData.Pattern;
    using Lanvemex.Components.Data.PatternData.PatternElement;
    using Lanvemex.Components.Data.PatternData.Shape;
    using Lanvemex.Components.Data.PatternData.State;
    using Lanvemex.Components.Data.PatternData.Tables;
    using Lanvemex.Components.Data.Templates;
    using Lanvemex.ExtensionMethods;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Security.Cryptography;
    using System.Text;
    using System.Xml.Linq;

    /// <summary>
    /// This class implements the <see cref="ITemplateManager"/> interface.
    /// </summary>
    internal sealed partial class VisionLogic : ITemplateManager
    {
        /// <summary>
        /// Selects which name search GetTemplateFilePathAndName runs and which table kinds
        /// LoadTableTemplate skips. typePattern first tries the bare name and later the current
        /// machine type, typeKnittingelement also tries a technology and gauge name, and
        /// typeKnittingelement and typeShape try every non-default machine type.
        /// </summary>
        private enum TemplateType : byte
        {
            typePattern = 0,
            typeKnittingelement = 1,
            typeShape = 2
        }

        /// <summary>
        /// Set only by LoadDefaultControlDataOfRegion and kept across later calls; the name search
        /// only compares it with Intarsia.
        /// </summary>
        private KnittingTechnology actTechnology;
        /// <summary>
        /// Rows-per-cam number written into candidate file names; machine-based entry points copy
        /// it from the cam configuration, while the pattern element and knitting element overloads
        /// set it to 8.
        /// </summary>
        private ushort actRowsPerCam;
        /// <summary>
        /// Gauge id that GaugeDefinition turns into the gauge text of file names, also passed to
        /// LoadTemplate; the knitting element overload sets it to 0, and so does the pattern
        /// element overload when it gets no gauge.
        /// </summary>
        private byte actGaugeId;
        /// <summary>
        /// When false, the name search tries names carrying the backing identifier "b" before the
        /// same names without it.
        /// </summary>
        private bool actAdjustRack;
        /// <summary>
        /// True when the relevant AdjustSingleToDouble equals 1; any other value gives false. It is
        /// also passed to GetYarnCarrierDescriptions and matched against IsDoubleBed in
        /// FindTemplateFile.
        /// </summary>
        private bool actSingleDouble;

        /// <summary>
        /// Result of GetTemplateType; pattern-type searches append its name when it differs from
        /// the enum default. The pattern element and knitting element overloads do not refresh it.
        /// </summary>
        private McTemplateType mcType;

        /// <summary>
        /// Table kinds whose templates depend on the machine; LoadTableTemplate and
        /// UpdateParaTables walk this list in order and apply their own skip rules to each entry.
        /// </summary>
        private static readonly TableKind[] TablesWithMachineDependentTemplates = new[]
                                                                      {
                                                                        TableKind.StitchLength,
                                                                        TableKind.Yc,
                                                                        TableKind.Yci,
                                                                      };

        /// <summary>
        /// Table kinds whose shape templates LoadTemplates(IShapeData) loads into the grading
        /// tables, using the grading's gauge id.
        /// </summary>
        private static readonly TableKind[] TablesAdjustSegmentTableToGauge = new[]
                                                                      {
                                                                        TableKind.SEGMENT,
                                                                        TableKind.StitchDensity,
                                                                  };

        /// <summary>
        /// Starts with actAdjustRack false, so until an entry point reads the machine's rack
        /// default, file searches try names with the "b" backing identifier first.
        /// </summary>
        public VisionLogic()
        {
            actAdjustRack = false;
        }

        /// <summary>
        /// Load the telrozo template.
        /// </summary>
        /// <param name="shapeData">shapedata to modify with the template data.</param>
        /// <param name="fabricType">The currently selected fabric type.</param>
        /// <param name="shapeId">The id of the shape with the newest version of the shape to 
        /// load the template data for.</param>
        /// <param name="idMapping">The map that contains infomation about ids that have been 
        /// replaced during the copying process.</param>
        /// <param name="changedShapeIds">The list of shape ids that have changed in the last 
        /// copy operation.</param>
        /// <returns><c>true</c> if successful, otherwise <c>false</c>.</returns>
        bool ITemplateManager.LoadTelrozoTemplate(IShapeData shapeData, FabricType fabricType, Guid shapeId, Dictionary<Guid, Guid> idMapping, Guid[] changedShapeIds)
        {
            // Called first because the setters and every fix-up below read shapeData.Grading and
            // its tables.
            shapeData.EnsureGradingData();

            // load template files
            if (!this.LoadTableTemplate(shapeId.ToString(), shapeData))
            {
                // Without a setter registered for the shape id itself, nothing else is loaded and
                // the caller gets false.
                return false;
            }

            // Each changed shape id may add a second setter whose key is the shape id followed by
            // that id and, if one exists, its replacement id; Guid concatenation uses the default
            // hyphenated text form, e.g. shape S, changed C, mapped to M gives "S" + "C" + "M".
            foreach (var id in changedShapeIds)
            {
                if (idMapping.ContainsKey(id))
                {
                    var mappingId = idMapping[id];
                    // An empty mapping id means nothing was replaced, so no combined setter is
                    // tried for that id.
                    if (mappingId != Guid.Empty)
                    {
                        if (!this.LoadTableTemplate(shapeId.ToString() + id + mappingId, shapeData))
                        {
                            // A missing setter for a mapped id stops with false, and the setters
                            // already applied stay applied.
                            return false;
                        }
                    }
                }
                else
                {
                    // Unmapped ids try the shape-plus-id setter, but its result is ignored, so a
                    // missing one does not stop loading.
                    this.LoadTableTemplate(shapeId.ToString() + id, shapeData);
                }
            }

            // File templates for the shape are loaded after all setters have run; the boolean
            // result is not checked here.
            this.LoadTemplates(shapeData);

            // fix problems with shapedata created in templates

            List<Key16> lineIds = shapeData.Grading.TableMeasurementSequence.ToList();
            // Each measurement or formula row takes its key's position in the sequence list as
            // Index. Keys found in neither table are skipped, and a key present in both only
            // updates the measurement row.
            var measurementTable = shapeData.Grading.TableMeasurement;
            var formulaTable = shapeData.Grading.TableFormula;

            foreach (var key in lineIds)
            {
                if (measurementTable.ContainsKey(key))
                {
                    // IndexOf returns the first position, so a key listed twice takes its first
                    // position.
                    measurementTable[key].Index = lineIds.IndexOf(key);
                }
                else if (formulaTable.ContainsKey(key))
                {
                    formulaTable[key].Index = lineIds.IndexOf(key);
                }
            }

            // fix measurement and formula table values to be consecutive
            int tempId = 0;
            // Renumbers measurement rows 0, 1, 2 and so on in their current Index order, which
            // closes gaps; e.g. indices 0, 3, 7 become 0, 1, 2.
            foreach (var line in measurementTable.OrderBy(m => m.Index))
            {
                line.Index = tempId;
                tempId++;
            }

            // Formula rows are numbered separately, also from zero, so a formula and a measurement
            // can share an index value.
            tempId = 0;
            foreach (var f in formulaTable.OrderBy(f => f.Index))
            {
                f.Index = tempId;
                tempId++;
            }

            // The sequence has now been applied to the rows, so it is replaced with an empty
            // array.
            shapeData.Grading.TableMeasurementSequence = new Key16[0];

            // remove dimensionings that refer to lines, measurements, formulas or points that no longer exist
            var dimensioningTable = shapeData.Grading.TableDimensioning;
            var measurements = shapeData.Grading.TableMeasurement;
            var formulas = shapeData.Grading.TableFormula;
            var gradingPoints = shapeData.Grading.TableGradingPoint;

            // Iterates over a snapshot so rows can be removed inside the loop. A dimensioning is
            // dropped when its fabric piece, its measurement key or its formula key (when set) no
            // longer resolves.
            foreach (var dimensioning in dimensioningTable.ToList())
            {
                if (!shapeData.Grading.TableFabricPiece.ContainsKey(dimensioning.FabricPieceKey))
                {
                    dimensioningTable.Remove(dimensioning.Key);
                }
                else
                {
                    if (dimensioning.MeasurementKey.HasValue && !measurements.ContainsKey(dimensioning.MeasurementKey.Value))
                    {
                        dimensioningTable.Remove(dimensioning.Key);
                        continue;
                    }

                    if (dimensioning.FormulaKey.HasValue && !formulas.ContainsKey(dimensioning.FormulaKey.Value))
                    {
                        dimensioningTable.Remove(dimensioning.Key);
                        continue;
                    }

                    // Limits whose start or end grading point is gone are removed. Index is taken
                    // from the live collection, so the first surviving limit becomes master; e.g.
                    // with limits A, B, C where A's end point is missing, A goes, B is at index 0
                    // and becomes master, and C is not.
                    foreach (var limit in dimensioning.ConcreteDimensioningDataCollection.ToList())
                    {
                        if (!gradingPoints.ContainsKey(limit.StartGradingPointKey) || !gradingPoints.ContainsKey(limit.EndGradingPointKey))
                        {
                            dimensioning.RemoveConcreteDimensioningData(limit);
                        }
                        else
                        {
                            limit.IsMasterDimension = dimensioning.ConcreteDimensioningDataCollection.ToList().IndexOf(limit) == 0;
                        }
                    }

                    // A dimensioning left with no limits is removed as well.
                    if (!dimensioning.ConcreteDimensioningDataCollection.Any())
                    {
                        dimensioningTable.Remove(dimensioning);
                    }
                }
            }

            // Records the selected fabric type and shape id in the grading configuration after
            // cleanup.
            shapeData.Grading.GradingConfiguration.FabricType = fabricType;
            shapeData.Grading.GradingConfiguration.ShapeId = shapeId;

            // Fixed ids: the first is looked for among the id mapping keys, the second is compared
            // with each grading point's ShapeTypeControlId.
            Guid neckShapeId = new Guid(@"0D43101C-782F-491A-AC87-DA2C54227CE4");
            Guid neckId = new Guid(@"423EC54D-B7F0-4171-97B8-A11100DF7BCA");

            if (idMapping.Keys.Contains(neckShapeId))
            {
                // Only the first shape size is adjusted, and within it only single shapes whose
                // metadata key is 0 or 1.
                var shapes = shapeData.ShapeSizes.First();
                if (shapes != null)
                {
                    var singleShapes = shapes.SingleShapes.Where(s => s.MetaData.Key.Key == 0 || s.MetaData.Key.Key == 1);

                    foreach (var part in singleShapes)
                    {
                        var shapeLineTable = part.TableShapeLine;
                        if (shapeLineTable != null)
                        {
                            // Untouchable lines at a grading point with the neck control id, zero
                            // size and CloseTo unset become recalcXY lines.
                            foreach (var l in shapeLineTable.Where(a =>
                              a.ShapeMainLineType == ShapeMainLineType.untouchable &&
                              shapeData.Grading.TableGradingPoint[a.GradingPointKey].ShapeTypeControlId == neckId &&
                              a.LineData.Size == 0 &&
                              a.LineData.CloseTo == false))
                            {
                                l.ShapeMainLineType = ShapeMainLineType.recalcXY;
                            }

                            // Untouchable segments at other grading points with a positive size
                            // and CloseTo set get close stepping and no shifting; their row range
                            // is 1 to 2 when ZonesToFillColumnNo is 0, otherwise 0 to 1.
                            foreach (ITableItemRefShapeLine segment in shapeLineTable.Where(a =>
                              a.ShapeMainLineType == ShapeMainLineType.untouchable &&
                              shapeData.Grading.TableGradingPoint[a.GradingPointKey].ShapeTypeControlId != neckId &&
                              a.LineData.Size > 0 &&
                              a.LineData.CloseTo == true))
                            {
                                segment.LineData.SteppingHeightDraft = SteppingHeight.close;
                                segment.LineData.ShiftingPossible = false;
                                if (segment.LineData.ZonesToFillColumnNo == 0)
                                {
                                    segment.LineData.RowStart = 1;
                                    segment.LineData.RowEnd = 2;
                                }
                                else
                                {
                                    segment.LineData.RowStart = 0;
                                    segment.LineData.RowEnd = 1;
                                }
                            }
                        }
                    }
                }
            }

            //set table references
            foreach (var toRef in idMapping)
            {
                // Every mapping pair, including pairs whose replacement is empty, is written as a
                // shape type control value.
                shapeData.Grading.GradingConfiguration.SetShapeTypeControlValue(toRef.Key, toRef.Value);
            }

            return true;
        }

        /// <summary>
        /// Looks up the setter type name for the id upper-cased with the invariant culture, creates
        /// the setter by reflection and lets it write its data into the shape. Returns false when
        /// no name is registered or the created object is not an ITelrozoTemplateSetter.
        /// </summary>
        private bool LoadTableTemplate(string templateId, IShapeData shapeData)
        {
            Dictionary<string, string> setterNames = TelrozoTemplateSetterTypeNames;

            if (!setterNames.ContainsKey(templateId.ToUpperInvariant()))
            {
                return false;
            }

            string typeName = string.Concat(TelrozoTemplateSetterNamespace, setterNames[templateId.ToUpperInvariant()]);
            // The full type name is the setter namespace prefix joined to the registered name,
            // resolved in the assembly that declares ITelrozoTemplateSetter.
            Type setterType = typeof(ITelrozoTemplateSetter).Assembly.GetType(typeName);
            var setter = Activator.CreateInstance(setterType) as ITelrozoTemplateSetter;
            if (setter == null)
            {
                System.Diagnostics.Trace.TraceError("unknown template for file identifier." + setterType.FullName);
                return false;
            }

            setter.SetTemplateData(shapeData);
            return true;
        }

        /// <summary>
        /// Creates new control data, copies the region's technology and machine settings into the
        /// lookup fields, finds the "x2" pattern template and loads its root into the control data.
        /// Returns false when no file is found or loading fails; controlData still holds the new
        /// instance then.
        /// </summary>
        public bool LoadDefaultControlDataOfRegion(IDesignRegionData region, out IDefaultControlDataOfState controlData)
        {
            // Saves the main-thread flag and clears it while the template is loaded; both return
            // paths restore the saved value.
            bool runMainThreadCode = MockableCodeHelper.RunCodeThatOnlyWorksInTheMainThread;
            MockableCodeHelper.RunCodeThatOnlyWorksInTheMainThread = false;

            controlData = DependencyInjectionFactory.GetInstance<IDefaultControlDataOfState>();

            actTechnology = region.KnittingTechnology;
            actGaugeId = region.SourceState.FindMachineData().Attrib.Gauges.GaugeId;
            // RowsPerCam is narrowed to ushort to fit the field used in file names.
            actRowsPerCam = (ushort)region.SourceState.FindMachineData().Attrib.CamConfiguration.RowsPerCam;

            actAdjustRack = region.SourceState.FindMachineData().Attrib.CarriageConfiguration.AdjustRackDefault;

            mcType = GetTemplateType(region.SourceState.FindMachineData());

            // AdjustSingleToDouble equal to 1 selects the single/double variants of the name
            // search.
            actSingleDouble = region.Configuration.AdjustSingleToDouble == 1;

            // The file name part is empty, so candidates are the template directory followed
            // directly by the search parts and "x2"; for typePattern the first candidate is the
            // directory plus "x2".
            var templateFile = this.GetTemplateFilePathAndName(PathManager.TemplateDirectory, string.Empty, "x2", TemplateType.typePattern);

            // Short-circuit: Load only runs when a path was found, and the file is decrypted by
            // ReadTemplateFile before XDocument parses it.
            if (string.IsNullOrWhiteSpace(templateFile) || !controlData.Load(XDocument.Load(ReadTemplateFile(templateFile)).Root))
            {
                MockableCodeHelper.RunCodeThatOnlyWorksInTheMainThread = runMainThreadCode;
                return false;
            }

            MockableCodeHelper.RunCodeThatOnlyWorksInTheMainThread = runMainThreadCode;
            return true;
        }

        /// <summary>
        /// Returns true when there is no control data to fill, false when no "x2" file is found,
        /// and otherwise the result of loading the decrypted file; the search uses whatever lookup
        /// fields the caller set.
        /// </summary>
        private bool LoadControlDataForRegion(IDefaultControlDataOfState controlData, TemplateType type)
        {
            if (controlData != null)
            {
                var templateFile = this.GetTemplateFilePathAndName(PathManager.TemplateDirectory, string.Empty, "x2", type);

                if (!string.IsNullOrWhiteSpace(templateFile))
                {
                    // copy it to the pattern
                    return controlData.Load(XDocument.Load(ReadTemplateFile(templateFile)).Root);
                }

                return false;
            }

            return true;
        }

        /// <summary>
        /// Marks the table rows that are referenced by the control data as actual.
        /// </summary>
        /// <param name="tables">The tables that hold the referenced rows.</param>
        /// <param name="controlData">The control data with the references.</param>
        private static void ActivateControlDataReferences(ITableData tables, IDefaultControlDataOfState controlData)
        {
            // Walks every ControlDataKind and skips kinds that are absent or hold an empty entry.
            // For the rest, the referenced row gets IsUsed set when its table exists and contains
            // the key; unknown keys are ignored.
            foreach (ControlDataKind kind in Enum.GetValues(typeof(ControlDataKind)))
            {
                if (controlData.ContainsKind(kind) && !controlData.Get(kind).IsEmpty)
                {
                    switch (kind)
                    {
                        case ControlDataKind.CarriageSpeed:
                            var controlDataSpeed = (IControlDataCarriageSpeed)controlData.Get(kind);
                            var spd = tables.TableOfRef<ITableRefCarriageSpeed>(TableKind.CarriageSpeed);
                            if (spd != null && spd.ContainsKey(controlDataSpeed.Key))
                            {
                                spd[controlDataSpeed.Key].IsUsed = true;
                            }

                            break;

                        case ControlDataKind.RackingCorrection:
                            var controlDataRacking = (IControlDataRackingCorrection)controlData.Get(kind);
                            var rackCorrect = tables.TableOfRef<ITableRefRackingCorrection>(TableKind.RackingCorrection);
                            if (rackCorrect != null && rackCorrect.ContainsKey(controlDataRacking.Key))
                            {
                                rackCorrect[controlDataRacking.Key].IsUsed = true;
                            }

                            break;

                        case ControlDataKind.ReclaimingFront:
                            var controlDataReclaimingFront = (IControlDataReclaimingFront)controlData.Get(kind);
                            var wendel = tables.TableOfRef<ITableRefReclaiming>(TableKind.Reclaiming);
                            if (wendel != null && wendel.ContainsKey(controlDataReclaimingFront.Key))
                            {
                                wendel[controlDataReclaimingFront.Key].IsUsed = true;
                            }

                            break;

                        case ControlDataKind.ReclaimingRear:
                            var controlDataReclaimingRear = (IControlDataReclaimingRear)controlData.Get(kind);
                            // Front and rear reclaiming entries point into the same Reclaiming
                            // table.
                            var wendelRear = tables.TableOfRef<ITableRefReclaiming>(TableKind.Reclaiming);
                            if (wendelRear != null && wendelRear.ContainsKey(controlDataReclaimingRear.Key))
                            {
                                wendelRear[controlDataReclaimingRear.Key].IsUsed = true;
                            }

                            break;

                        case ControlDataKind.SintralFunction:
                            var controlDataSintral = (IControlDataSintralFunction)controlData.Get(kind);
                            var tableSint = tables.TableOfRef<ITableRefRowSintralFunctionCall>(TableKind.RowSintralFunctionCall);
                            if (tableSint != null && tableSint.ContainsKey(controlDataSintral.Key))
                            {
                                tableSint[controlDataSintral.Key].IsUsed = true;
                            }

                            break;

                        case ControlDataKind.SintralPrint:
                            var controlDataSintralPrint = (IControlDataSintralPrint)controlData.Get(kind);
                            var tableSintPrint = tables.TableOfRef<ITableRefSintralPrint>(TableKind.SintralPrint);
                            if (tableSintPrint != null)
                            {
                                // SintralPrint carries several keys; each key present in the table
                                // is marked and the others are ignored.
                                foreach (var key in controlDataSintralPrint.Keys)
                                {
                                    if (tableSintPrint.ContainsKey(key))
                                    {
                                        tableSintPrint[key].IsUsed = true;
                                    }
                                }
                            }

                            break;

                        case ControlDataKind.StitchLengthFront:
                            var controlDataStitchFront = (IControlDataStitchLengthFront)controlData.Get(kind);
                            var stichLength = tables.TableOfRef<ITableRefStitchLength>(TableKind.StitchLength);
                            if (stichLength != null && stichLength.ContainsKey(controlDataStitchFront.Key))
                            {
                                stichLength[controlDataStitchFront.Key].IsUsed = true;
                            }

                            break;

                        case ControlDataKind.StitchLengthRear:
                            var controlDataStitchRear = (IControlDataStitchLengthRear)controlData.Get(kind);
                            // Front and rear stitch lengths share the StitchLength table, just as
                            // the second front and rear pair share StitchLengthSecond.
                            var stichLength2 = tables.TableOfRef<ITableRefStitchLength>(TableKind.StitchLength);
                            if (stichLength2 != null && stichLength2.ContainsKey(controlDataStitchRear.Key))
                            {
                                stichLength2[controlDataStitchRear.Key].IsUsed = true;
                            }

                            break;

                        case ControlDataKind.StitchLengthSecondFront:
                            var controlDataStitchSecondFront = (IControlDataStitchLengthSecondFront)controlData.Get(kind);
                            var stichLength3 = tables.TableOfRef<ITableRefStitchLengthSecond>(TableKind.StitchLengthSecond);
                            if (stichLength3 != null && stichLength3.ContainsKey(controlDataStitchSecondFront.Key))
                            {
                                stichLength3[controlDataStitchSecondFront.Key].IsUsed = true;
                            }

                            break;

                        case ControlDataKind.StitchLengthSecondRear:
                            var controlDataStitchSecondRear = (IControlDataStitchLengthSecondRear)controlData.Get(kind);
                            var stichLength4 = tables.TableOfRef<ITableRefStitchLengthSecond>(TableKind.StitchLengthSecond);
                            if (stichLength4 != null && stichLength4.ContainsKey(controlDataStitchSecondRear.Key))
                            {
                                stichLength4[controlDataStitchSecondRear.Key].IsUsed = true;
                            }

                            break;

                        case ControlDataKind.TakeDownAuxiliary:
                            var controlDataAux = (IControlDataTakeDownAuxiliary)controlData.Get(kind);
                            var takeDownAux = tables.TableOfRef<ITableRefTakeDownAuxiliary>(TableKind.TakeDownAuxiliary);
                            if (takeDownAux != null && takeDownAux.ContainsKey(controlDataAux.Key))
                            {
                                takeDownAux[controlDataAux.Key].IsUsed = true;
                            }

                            break;

                        case ControlDataKind.TakeDownMain:
                            var controlDataMain = (IControlDataTakeDownMain)controlData.Get(kind);
                            var takeDownRear = tables.TableOfRef<ITableRefTakeDownMain>(TableKind.TakeDownMain);
                            // TakeDownMain stores a raw value instead of a key, so the row key is
                            // built from it with Key16 for both the lookup and the write.
                            if (takeDownRear != null && takeDownRear.ContainsKey(new Key16(controlDataMain.Value)))
                            {
                                takeDownRear[new Key16(controlDataMain.Value)].IsUsed = true;
                            }

                            break;

                        // Yci and Ydi entries mark writable copies used and write them back with
                        // Set instead of marking the item directly.
                        case ControlDataKind.Yci:
                            var controlDataYci = (IControlDataYci)controlData.Get(kind);
                            var tableYc = tables.TableOf<ITableYci>(TableKind.Yci);
                            if (tableYc != null && tableYc.ContainsKey(controlDataYci.Key))
                            {
                                var rw = tableYc.GetCopy(controlDataYci.Key);
                                rw.IsUsed = true;
                                tableYc.Set(rw);
                            }

                            break;

                        case ControlDataKind.Ydi:
                            var controlDataYdi = (IControlDataYdi)controlData.Get(kind);
                            var tableYdi = tables.TableOf<ITableYdi>(TableKind.Ydi);
                            if (tableYdi != null && tableYdi.ContainsKey(controlDataYdi.Key))
                            {
                                var ydiRw = tableYdi.GetCopy(controlDataYdi.Key);
                                ydiRw.IsUsed = true;
                                tableYdi.Set(ydiRw);
                            }

                            break;

                        case ControlDataKind.Ypi:
                            var controlDataYpi = (IControlDataYpi)controlData.Get(kind);
                            var table = tables.TableOfRef<ITableRefYpi>(TableKind.Ypi);
                            if (table != null && table.ContainsKey(controlDataYpi.Key))
                            {
                                table[controlDataYpi.Key].IsUsed = true;
                            }

                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Load tables from the selected pattern.
        /// </summary>
        /// <param name="pattern">The pattern to load from the selected tables.</param>
        /// <returns>Result of action.</returns>
        bool ITemplateManager.LoadTemplates(IPatternData pattern)
        {
            // Copies gauge, rows per cam, rack default and machine type from the pattern's machine
            // data before any lookup, because the name search reads these fields.
            bool runMainThreadCode = MockableCodeHelper.RunCodeThatOnlyWorksInTheMainThread;
            MockableCodeHelper.RunCodeThatOnlyWorksInTheMainThread = false;

            actGaugeId = pattern.MachineData.Attrib.Gauges.GaugeId;
            actRowsPerCam = (ushort)pattern.MachineData.Attrib.CamConfiguration.RowsPerCam;
            actAdjustRack = pattern.MachineData.Attrib.CarriageConfiguration.AdjustRackDefault;
            mcType = GetTemplateType(pattern.MachineData);

            // Ends up true when at least one of the table templates, the default control data or
            // the configuration template reports success; missing control data counts as success.
            bool result = false;

            actSingleDouble = pattern.Configuration.AdjustSingleToDouble == 1;
            if (this.LoadTableTemplate(pattern.Tables, TemplateType.typePattern))
            {
                result = true;
            }

            // Default control data uses the knitting element search; the rows it references are
            // marked used only when that load reports true.
            if (this.LoadControlDataForRegion(pattern.DesignStateData.DefaultControlData, TemplateType.typeKnittingelement))
            {
                result = true;
                ActivateControlDataReferences(pattern.Tables, pattern.DesignStateData.DefaultControlData);
            }

            if (this.LoadConfigurationTemplate(pattern.Configuration))
            {
                result = true;
            }

            // Yc rows are only created when the pattern has design regions.
            if (pattern.DesignStateData.Regions.Any())
            {
                this.postProcessAfterMachineTemplate(pattern.Tables, pattern.MachineData);
            }

            // Color fix-ups run after all loads so they also see rows the templates added.
            AddMissingPlatingColors(pattern.Tables);
            UpdateMultiSystemColors(pattern.Tables);

            MockableCodeHelper.RunCodeThatOnlyWorksInTheMainThread = runMainThreadCode;
            return result;
        }

        /// <summary>
        /// The load pattern element templates.
        /// </summary>
        /// <param name="patternElement">The pattern element data.</param>
        /// <param name="gaugeId">The gauge id.</param>
        bool ITemplateManager.LoadTemplates(IPatternElementData patternElement, byte? gaugeId)
        {
            // Locks the instance because this overload sets the shared lookup fields and then
            // reads them during the search.
            lock (this)
            {
                bool runMainThreadCode = MockableCodeHelper.RunCodeThatOnlyWorksInTheMainThread;

                // The main-thread flag is cleared and later restored only for regions that are not
                // plain; plain regions leave it untouched.
                if (patternElement.GetDesignRegion().State != PatternState.plain)
                {
                    MockableCodeHelper.RunCodeThatOnlyWorksInTheMainThread = false;
                }

                // Rows per cam is fixed at 8 and the gauge falls back to 0; rack default and
                // machine type keep the values of the last call that set them.
                this.actRowsPerCam = 8;
                this.actGaugeId = gaugeId ?? 0;

                bool result = this.LoadControlDataForRegion(patternElement.StateData.DefaultControlData, TemplateType.typeKnittingelement);

                this.actSingleDouble = patternElement.GetDesignRegion().Configuration.AdjustSingleToDouble == 1;
                if (this.LoadTableTemplate(patternElement.Tables, TemplateType.typeKnittingelement))
                {
                    result = true;
                }

                // Only delivered regions get the Yc post-processing, and it receives no machine
                // data here.
                if (patternElement.GetDesignRegion().State == PatternState.delivered)
                {
                    this.postProcessAfterMachineTemplate(patternElement.Tables, null);
                }

                AddMissingPlatingColors(patternElement.Tables);
                UpdateMultiSystemColors(patternElement.Tables);

                if (patternElement.GetDesignRegion().State != PatternState.plain)
                {
                    MockableCodeHelper.RunCodeThatOnlyWorksInTheMainThread = runMainThreadCode;
                }

                return result;
            }
        }

        /// <summary>
        /// The load knitting element templates.
        /// </summary>
        /// <param name="knittingElement">The knitting element data.</param>
        bool ITemplateManager.LoadTemplates(IKnittingElementData knittingElement)
        {
            // Same steps as the pattern element overload, but without the lock or region state
            // checks; the gauge id used in the search is always 0.
            bool runMainThreadCode = MockableCodeHelper.RunCodeThatOnlyWorksInTheMainThread;
            MockableCodeHelper.RunCodeThatOnlyWorksInTheMainThread = false;

            this.actRowsPerCam = 8;
            this.actGaugeId = 0;

            bool result = this.LoadControlDataForRegion(knittingElement.StateData.DefaultControlData, TemplateType.typeKnittingelement);

            // AdjustSingleToDouble comes from the element's metadata instead of a region
            // configuration.
            this.actSingleDouble = knittingElement.MetaData.AdjustSingleToDouble == 1;
            if (this.LoadTableTemplate(knittingElement.Tables, TemplateType.typeKnittingelement))
            {
                result = true;
            }

            AddMissingPlatingColors(knittingElement.Tables);
            UpdateMultiSystemColors(knittingElement.Tables);

            MockableCodeHelper.RunCodeThatOnlyWorksInTheMainThread = runMainThreadCode;
            return result;
        }

        /// <summary>
        /// Load the templates into the shape data object.
        /// </summary>
        /// <param name="shapeData">The shapedata object to load the templates for.</param>
        /// <returns>Success.</returns>
        public bool LoadTemplates(IShapeData shapeData)
        {
            // result starts true and is and-ed with each load, so one failure makes the call
            // false. Grading files that are not found are skipped without affecting it, while
            // LoadTableTemplate returns false when it finds no file at all.
            bool result = true;
            bool runMainThreadCode = MockableCodeHelper.RunCodeThatOnlyWorksInTheMainThread;
            MockableCodeHelper.RunCodeThatOnlyWorksInTheMainThread = false;

            var grading = shapeData.Grading;
            if (grading != null)
            {
                // The grading's gauge stays in actGaugeId and so also drives the shape table
                // search below; without grading data the previous gauge is used.
                this.actGaugeId = grading.Gauge.GaugeId;
                foreach (var tableKind in TablesAdjustSegmentTableToGauge)
                {
                    string filePath = this.GetTemplateFilePathAndName(PathManager.TemplateDirectory, tableKind.ToString(), this.GetTemplateFileExtension(tableKind), TemplateType.typeShape);

                    if (!string.IsNullOrWhiteSpace(filePath))
                    {
                        var xDoc = XDocument.Load(ReadTemplateFile(filePath));
                        // Loaded with the same flag and gauge as the machine-dependent tables.
                        result &= grading.Tables.LoadTemplate(xDoc.Root, true, this.actGaugeId);
                    }
                }
            }

            this.actSingleDouble = shapeData.MetaData.AdjustSingleToDouble == 1;
            result &= this.LoadTableTemplate(shapeData.Tables, TemplateType.typeShape);
            MockableCodeHelper.RunCodeThatOnlyWorksInTheMainThread = runMainThreadCode;
            return result;
        }

        /// <summary>
        /// Reads the color template with the "ReloadFromPatternElement" extension into a temporary
        /// table set and copies its ItemColor into rows of the given table that share a key and
        /// differ in color. Rows absent on either side are left alone.
        /// </summary>
        bool ITemplateManager.ReloadColortableRGBs(ITableColor tableColor)
        {
            var filePath = this.GetTemplateFilePathAndName(PathManager.TemplateDirectory, TableKind.Color.ToString(), "ReloadFromPatternElement", TemplateType.typeShape);

            if (string.IsNullOrWhiteSpace(filePath))
            {
                // A missing template file counts as success, with nothing changed.
                return true;
            }

            ITableData tables = DependencyInjectionFactory.GetInstance<ITableData>();
            if (!tables.Load(XDocument.Load(ReadTemplateFile(filePath)).Root))
            {
                // file could not be read
                return false;
            }

            foreach (var tn in tables.TableOf<ITableColor>(TableKind.Color))
            {
                // update the RGB values for existing keys
                if (tableColor.ContainsKey(tn.Key))
                {
                    // Rows are changed through a copy and written back with Set, and only when the
                    // color actually differs.
                    var row = tableColor.GetCopy(tn.Key);
                    if (row.ItemColor != tn.ItemColor)
                    {
                        row.ItemColor = tn.ItemColor;
                        tableColor.Set(row);
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Change the gauge of the current tables and linestructure to the new gauge id.
        /// </summary>
        /// <param name="patternTables"> The table data to change the gauge for.</param>
        /// <param name="newGaugeId" >The new gauge.</param>
        public void ChangeGauge(ITableData patternTables, byte newGaugeId)
        {
            // Loads the StitchLength template into an empty table set so its per-gauge values can
            // serve as a source for rows that lack the new gauge.
            var originalTables = DependencyInjectionFactory.GetInstance<ITableData>();

            this.LoadSpezificTemplate(originalTables, TableKind.StitchLength);

            var refs = originalTables.TableOfRef<ITableRefStitchLength>(TableKind.StitchLength);
            // The stitch length lookup exists only when the tables belong to a pattern; without it
            // NP values are left as they are.
            var patternDataInterface = patternTables.Presenter as IPatternData;
            var stitchLength = patternDataInterface == null ? null : patternDataInterface.MachineData.Attrib.StitchLength;

            var current = patternTables.TableOfRef<ITableRefStitchLength>(TableKind.StitchLength);

            if (current != null)
            {
                // For each row: use its own value for the new gauge if present; otherwise copy the
                // template row's value for that gauge; otherwise copy the row's first value, or
                // create a 50/50 default when the row has none.
                foreach (var currSl in current)
                {
                    IStitchLengthGaugeNpMmValue gaugedValue = currSl.MainNode.GaugeNpMmValues
                        .FirstOrDefault(d => d.GaugeId == newGaugeId);

                    if (gaugedValue != null)
                    {
                        currSl.MakeActual(newGaugeId);
                    }
                    else
                    {
                        if (refs.ContainsKey(currSl.Key))
                        {
                            var origValue = refs[currSl.Key].MainNode.GaugeNpMmValues
                                .FirstOrDefault(d => d.GaugeId == newGaugeId);

                            if (origValue != null)
                            {
                                var newSlGaugeValue = currSl.MainNode.CreateGaugeNpMmValue(newGaugeId);
                                origValue.CopyTo(newSlGaugeValue);

                                currSl.MainNode.AddGaugeNpMmValue(newSlGaugeValue);
                                currSl.MakeActual(newGaugeId);

                                // The template-copy path does its own NP adjustment and continues,
                                // so it skips the adjustment at the end of the loop.
                                if (stitchLength == null)
                                {
                                    continue;
                                }

                                // Replaces the NP of the first stored gauge value with the NP that
                                // SearchWithNp returns for it; the first entry is not necessarily
                                // the new gauge's value.
                                var firstGaugeValue = currSl.MainNode.GaugeNpMmValues.First();
                                if (!firstGaugeValue.NpValue.HasValue)
                                {
                                    continue;
                                }

                                firstGaugeValue.NpValue = stitchLength.SearchWithNp(firstGaugeValue.NpValue.Value).NP;
                                continue;
                            }
                        }

                        IStitchLengthGaugeNpMmValue first = currSl.MainNode.GaugeNpMmValues.FirstOrDefault();
                        if (first == null)
                        {
                            // Create a new gauge value for the default stitchLength
                            var defaultSlGaugeValue = currSl.MainNode.CreateGaugeNpMmValue(newGaugeId);
                            // A row with no values gets NP and MM of 50 for the new gauge;
                            // MakeActual is not called in this branch.
                            defaultSlGaugeValue.NpValue = 50;
                            defaultSlGaugeValue.MmValue = 50;

                            currSl.MainNode.AddGaugeNpMmValue(defaultSlGaugeValue);
                        }
                        else
                        {
                            var newSlGaugeValue = currSl.MainNode.CreateGaugeNpMmValue(newGaugeId);
                            first.CopyTo(newSlGaugeValue);

                            currSl.MainNode.AddGaugeNpMmValue(newSlGaugeValue);
                            currSl.MakeActual(newGaugeId);
                        }
                    }

                    // Reached by every row except those that took the template-copy path; only an
                    // NP that has a value is replaced.
                    if (stitchLength != null)
                    {
                        var firstGaugeValue = currSl.MainNode.GaugeNpMmValues.First();
                        if (firstGaugeValue.NpValue.HasValue)
                        {
                            firstGaugeValue.NpValue = stitchLength.SearchWithNp(firstGaugeValue.NpValue.Value).NP;
                        }
                    }
                }

                // Runs once after all rows; with a pattern configuration it recomputes StitchWidth
                // and raises Gauge changes on the regions.
                this.InitializeMultiShapeTables(patternDataInterface != null ? patternDataInterface.Configuration : null);
            }
        }

        public void InitYCTableMachineDependentData(ITableData tables, IMachineData machineData)
        {
            // Does nothing unless the tables have a Yc table and the machine data's presenter is a
            // pattern.
            var pattern = machineData.Presenter as IPatternData;
            var tableYc = tables != null ? tables.TableOf<ITableYc>(TableKind.Yc) : null;

            if (tableYc != null && pattern != null)
            {
                // Cam and syringe tension counts depend on whether the pattern uses the clamp
                // configuration; see getYciTensionAsBandPosition.
                var defaultTensionCam = this.getYciTensionAsBandPosition(true, machineData, pattern.Configuration.UseClampConfiguration);
                var defaultSyringeTension = this.getYciTensionAsBandPosition(false, machineData, pattern.Configuration.UseClampConfiguration);

                // First pass: every row gets its machine validity and the machine's default
                // carrier type, width and id.
                foreach (var r in tableYc)
                {
                    var row = tableYc.GetCopy(r.Key);
                    row.IsValidForCurrentMachine = !this.IsYarnCarrierUnavailable(machineData, defaultTensionCam, defaultSyringeTension, r);

                    // The default type is the first supported type matching the retrofit flag:
                    // Retrofit on retrofit machines, Normal otherwise. When none matches, type and
                    // ids stay unchanged.
                    var dk = machineData.Attrib.SupportedYc.PossibleYcTypes.FirstOrDefault(k => !machineData.Attrib.SupportedYc.IsRetrofit
                        ? k.YcType == YcType.Normal
                        : k.YcType == YcType.Retrofit);
                    if (dk != null)
                    {
                        // Width is stored in tenths and rounded half away from zero; e.g. a width
                        // of 2.25 gives 22.5, stored as 23.
                        row.SetTypeAndCabinetWidth(
                            machineData.Attrib.SupportedYc.IsRetrofit ? YcType.Retrofit : YcType.Normal,
                            (int)Math.Round(dk.Width * 10.0, MidpointRounding.AwayFromZero));
                        // DefaultId and ActualId both take the type id, so any earlier actual
                        // choice is overwritten.
                        short defaultId = (short)dk.YcTypeId;
                        row.DefaultId = defaultId;
                        row.ActualId = defaultId;
                    }

                    tableYc.Set(row);
                }

                // Second pass: rows whose main index and base position match a carrier description
                // take its color, type, width and id, replacing the first pass values. The
                // descriptions are taken with the current actSingleDouble value.
                var descriptions = machineData.GetYarnCarrierDescriptions(this.actSingleDouble).ToList();
                foreach (var ro in tableYc)
                {
                    var ycSettings = descriptions.FirstOrDefault(y => ro.MainIndex == y.Track && ro.BasePosition == y.BasePosition);
                    if (ycSettings != null)
                    {
                        var row = tableYc.GetCopy(ro.Key);
                        row.AssignedYarnColor = ycSettings.TechnicColor;

                        var supportedItem = machineData.Attrib.SupportedYc.PossibleYcTypes.FirstOrDefault(k => k.YcType == ycSettings.YcType);
                        // A description whose type the machine does not list gets width 0 and id
                        // 0.
                        int width = supportedItem != null ? (int)Math.Round(supportedItem.Width * 10.0, MidpointRounding.AwayFromZero) : 0;
                        row.SetTypeAndCabinetWidth(ycSettings.YcType, width);

                        short defaultId = (short)(supportedItem != null ? supportedItem.YcTypeId : 0);
                        row.DefaultId = defaultId;
                        row.ActualId = defaultId;
                        tableYc.Set(row);
                    }
                }
            }
        }

        /// <summary>
        /// Loads one table kind's template into a temporary table set and adds only the rows whose
        /// keys the target lacks, so existing rows keep their values. Returns false only when the
        /// parsed document has no root; a missing file or a failed temporary load still returns
        /// true.
        /// </summary>
        public bool LoadSpezificTemplate(ITableData targetTables, TableKind kind)
        {
            string filePath = this.GetTemplateFilePathAndName(PathManager.TemplateDirectory, kind.ToString(), this.GetTemplateFileExtension(kind), TemplateType.typeShape);

            if (!string.IsNullOrWhiteSpace(filePath))
            {
                var xDoc = XDocument.Load(ReadTemplateFile(filePath));
                if (xDoc.Root == null)
                {
                    return false;
                }

                // then load the templates into one temporary tables object
                var temporaryTables = DependencyInjectionFactory.GetInstance<ITableData>();
                if (temporaryTables.Load(xDoc.Root))
                {
                    // These kinds are copied as clones through the reference table interface; all
                    // other kinds are copied with CopyItemTo.
                    if (kind == TableKind.StitchLength ||
                        kind == TableKind.StitchLengthSecond ||
                        kind == TableKind.LGS ||
                        kind == TableKind.LGS2 ||
                        kind == TableKind.RUEGE_YCIS ||
                        kind == TableKind.YCIS_BASISPOSI ||
                        kind == TableKind.StitchDensity ||
                        kind == TableKind.TakeDownAuxiliary)
                    {
                        var temporaryTable = temporaryTables.TableOfRef<ITableRefBase>(kind);
                        var table = targetTables.TableOfRef<ITableRefBase>(kind);
                        temporaryTable.Keys.ForEach(r =>
                            {
                                if (!table.ContainsKey(r))
                                {
                                    table.Add(temporaryTable[r].LanvemexClone());
                                }
                            });
                    }
                    else
                    {
                        // then copy the tables from the template object to the desired table
                        var temporaryTable = temporaryTables.TableOf<ITable>(kind);
                        var table = targetTables.TableOf<ITable>(kind);

                        temporaryTable.Keys.ForEach(k =>
                            {
                                if (!table.ContainsKey(k))
                                {
                                    table.CopyItemTo(k, temporaryTable.Get(k));
                                }
                            });
                    }
                }

                return true;
            }

            return true;
        }

        IConfigurationData ITemplateManager.LoadTemplateConfiguration()
        {
            // Returns a new configuration filled from its template, or null when
            // LoadConfigurationTemplate reports failure.
            var configuration = DependencyInjectionFactory.GetInstance<IConfigurationData>();

            if (!this.LoadConfigurationTemplate(configuration))
            {
                return null;
            }

            return configuration;
        }

        /// <summary>
        /// The templates are loaded again for the pattern that the machine data belongs to (its
        /// presenter); machine data of no pattern has none to reload.
        /// </summary>
        public void ReloadTemplates(ITableData tables, IMachineData machineData)
        {
            if (machineData.Presenter is IPatternData pattern)
                ((ITemplateManager) this).LoadTemplates(pattern);
        }

        /// <summary>
        /// Fill in missing machine parameters to be machine depended.
        /// </summary>
        /// <param name="tables">Tabledata to be updated.</param>
        /// <param name="machineData">Machinedata that holds values for the update.</param>
        public void UpdateParaTables(ITableData tables, IMachineData machineData)
        {
            // Without machine data there is nothing to compare against, so the tables stay
            // unchanged.
            if (machineData == null)
            {
                return;
            }

            // A single temporary table set receives the template of each kind in turn.
            var originalTables = DependencyInjectionFactory.GetInstance<ITableData>();

            // Machine fields are set first because GetTemplateFilePathAndName reads them.
            this.actGaugeId = machineData.Attrib.Gauges.GaugeId;
            this.actRowsPerCam = (ushort)machineData.Attrib.CamConfiguration.RowsPerCam;
            this.actAdjustRack = machineData.Attrib.CarriageConfiguration.AdjustRackDefault;
            this.mcType = GetTemplateType(machineData);

            foreach (var kind in TablesWithMachineDependentTemplates)
            {
                // These second-variant kinds are never refreshed by this method.
                if (kind == TableKind.SCHLAUFENLAENGE2 ||
                    kind == TableKind.StitchLengthSecond ||
                    kind == TableKind.LGS2 ||
                    kind == TableKind.RUECKSEITE2 ||
                    kind == TableKind.CONTROL_SPEED2 ||
                    kind == TableKind.STITCHLENGTHSEC2)
                {
                    continue;
                }

                string filePath = this.GetTemplateFilePathAndName(
                      PathManager.TemplateDirectory,
                      kind.ToString(),
                      this.GetTemplateFileExtension(kind),
                      TemplateType.typeShape);

                if (string.IsNullOrWhiteSpace(filePath))
                {
                    continue;
                }

                // The main-thread flag is cleared only around the template load.
                bool runMainThreadCode = MockableCodeHelper.RunCodeThatOnlyWorksInTheMainThread;
                MockableCodeHelper.RunCodeThatOnlyWorksInTheMainThread = false;
                originalTables.Load(XDocument.Load(ReadTemplateFile(filePath)).Root);
                MockableCodeHelper.RunCodeThatOnlyWorksInTheMainThread = runMainThreadCode;

                // Reference tables: template rows overwrite matching rows unless the target row is
                // a direct-value parameter, missing template rows are added, and rows the template
                // lacks may be removed.
                var tableRef = tables.TablesRef.FirstOrDefault(reference => reference.Kind == kind);

                if (tableRef != null)
                {
                    var tableReferencedRef = originalTables.TablesRef.FirstOrDefault(reference => reference.Kind == kind);
                    if (tableReferencedRef != null)
                    {
                        // Keys present in the target but not in the template, captured before any
                        // template rows are added.
                        var allKeys = new HashSet<Key16>(tableRef.Keys.Except(tableReferencedRef.Keys));

                        foreach (var k in tableReferencedRef.Keys)
                        {
                            if (tableRef.ContainsKey(k))
                            {
                                // Rows that are not parameter bases never match the direct-value
                                // pattern, so they are always overwritten.
                                if (!(tableRef[k] is ITableItemRefParameterBase { IsDirectValue: true }))
                                {
                                    tableReferencedRef[k].CopyTo(tableRef[k], true);
                                }
                            }
                            else
                            {
                                var newRow = tableRef.CreateItemFromBase();
                                tableReferencedRef[k].CopyTo(newRow, true);
                                tableRef.Add(newRow);
                            }
                        }

                        foreach (var s in allKeys.Where(id => tableRef.ContainsKey(id)))
                        {
                            // A parameter row that the template lacks is removed only if it is
                            // overwritable. A row that is not a parameter base fails the
                            // direct-value pattern below and is removed.
                            var param = tableRef[s] as ITableItemRefParameterBase;

                            if (param != null)
                            {
                                if (param.IsOverwritable)
                                {
                                    tableRef.Remove(s);
                                }
                            }
                            else if (!(tableRef[s] is ITableItemRefParameterBase { IsDirectValue: true }))
                            {
                                tableRef.Remove(s);
                            }
                        }
                    }
                }
                else
                {
                    // fill non-machine dependend tables
                    var table = tables.TableOf<ITable>(kind);
                    var tableFromTemplate = originalTables.TableOf<ITable>(kind);

                    // Unused rows are dropped first; then template rows with missing keys are
                    // copied in, and the table is sorted.
                    foreach (var k in table.Keys)
                    {
                        var row = table.Get(k);

                        if (!row.IsUsed)
                        {
                            table.Remove(row.Key);
                        }
                    }

                    // Keys are read after the removals, so rows that were just removed come back
                    // from the template when it has them.
                    var tableKeys = table.Keys;
                    foreach (var k in tableFromTemplate.Keys)
                    {
                        if (!tableKeys.Contains(k))
                        {
                            var row = tableFromTemplate.Get(k);
                            table.CopyItemTo(k, row);
                        }
                    }

                    table.Sort();
                }
            }
        }

        /// <summary>
        /// Get the file extension that can be used to search for the template file.
        /// </summary>
        /// <param name="kind">the tableKind of the table to get the extension for.</param>
        private string GetTemplateFileExtension(TableKind kind)
        {
            // Every listed kind and the default return an empty extension, except
            // SCHLAUFENLAENGE2, which returns "ReloadFromPatternElement".
            switch (kind)
            {
                case TableKind.SCHLAUFENLAENGE: return "";
                case TableKind.SCHLAUFENLAENGE2: return "ReloadFromPatternElement";
                case TableKind.StitchLength: return "";
                case TableKind.StitchLengthSecond: return "";
                case TableKind.STRICKLAENGE_LIMIT: return "";
                case TableKind.STRICKLAENGE_LIMIT2: return "";
                case TableKind.LGS: return "";
                case TableKind.LGS2: return "";
                case TableKind.TakeDownAuxiliary: return "";
                case TableKind.TakeDownMain: return "";
                case TableKind.RUECKSEITE2: return "";
                case TableKind.DMP: return "";
                case TableKind.DMS: return "";
                case TableKind.DMF: return "";
                case TableKind.LAB: return "";
                case TableKind.YCIS_BASISPOSI: return "";
                case TableKind.RUEGE_YCIS: return "";
                case TableKind.FAB: return "";
                case TableKind.GRA: return "";
                case TableKind.GRA2: return "";
                case TableKind.GRA3: return "";
                case TableKind.GRAC: return "";
                case TableKind.GRAS: return "";
                default: return string.Empty;
            }
        }

        /// <summary>
        /// Add plating color rows for the colors that don't have one yet.
        /// </summary>
        /// <param name="tables"></param>
        private static void AddMissingPlatingColors(ITableData tables)
        {
            // Color keys of plating color type get a row in the plating color table with the same
            // key value when none exists yet; existing rows are not touched.
            var tablePlatingColor = tables.TableOf<ITablePlatingColor>(TableKind.PlatingColor);
            var tableColors = tables.TableOf<ITableColor>(TableKind.Color);
            var items = tableColors.Where(c => c.Key.GetTableColorType() == TableColorTypes.PlatingColor);
            foreach (var item in items)
            {
                if (!tablePlatingColor.ContainsKey(item.Key))
                {
                    var newRow = tablePlatingColor.CreateItem();
                    // The new key is built from the raw key value of the color row.
                    newRow.Key = new Key16(item.Key.Key);
                    tablePlatingColor.Set(newRow);
                }
            }
        }

        /// <summary>
        /// Synchronize the multi system color table with the color table.
        /// </summary>
        /// <param name="tables"></param>
        private static void UpdateMultiSystemColors(ITableData tables)
        {
            var tableMultiSystemColor = tables.TableOf<ITableMultiSystemColor>(TableKind.MultiSystemColor);
            var color = tables.TableOf<ITableColor>(TableKind.Color);
            // The multi system color table is rebuilt from the whole color table.
            tableMultiSystemColor.InitializeMultiSystemTable(color);
        }

        /// <summary>
        /// The checks run in order and later ones overwrite earlier ones: right rack gives type_a,
        /// retrofit gives type_r, and with more than two systems two cam plates give type_s or a
        /// system distance above 3 gives type_t. E.g. a right-rack retrofit machine with 4 systems,
        /// one cam plate and distance 2 ends as type_r.
        /// </summary>
        private static McTemplateType GetTemplateType(IMachineData db)
        {
            var mc = McTemplateType.unspecific;

            if (db.Attrib.Rack.IsRightRack)
            {
                mc = McTemplateType.type_a;
            }

            if (db.Attrib.SupportedYc.IsRetrofit)
            {
                mc = McTemplateType.type_r;
            }

            if (db.Attrib.System.SysCount > 2)
            {
                var pitch = db.Attrib.System.SysDistance;

                if (db.Attrib.System.HasTwoCamPlates)
                {
                    mc = McTemplateType.type_s;
                }
                else if (pitch > 3)
                {
                    mc = McTemplateType.type_t;
                }
            }

            return mc;
        }

        /// <summary>
        /// The post process after machine template.
        /// </summary>
        /// <param name="tables"> The tables.</param>
        /// <param name="machineData"> The machine config.</param>
        private void postProcessAfterMachineTemplate(ITableData tables, IMachineData machineData)
        {
            // Only acts when the Yc table is empty: it creates a row for each key from YCI_Speed1
            // to YCI_TensionWidth, then bare rows for the knitting finger key range, and finally
            // fills machine-dependent data.
            var ydi = tables.TableOf<ITableYc>(TableKind.Yc);

            if (ydi.Count == 0)
            {
                for (var i = (ushort)McAttributeValueKeys.YCI_Speed1; i <= (ushort)McAttributeValueKeys.YCI_TensionWidth; i += 1)
                {
                    var row = ydi.CreateItem();
                    row.Key = new Key16(i);
                    row.IsValidForCurrentMachine = true;

                    // remainder counts from 1 at YCI_Speed1, and its value mod 5 picks the base
                    // position: 1 SP, 2 MP, 3 BC, 0 BCS, 4 keeps the default. E.g. the fifth key
                    // has remainder 5 and gets BCS.
                    int remainder = i - (ushort)McAttributeValueKeys.YCI_Speed1 + 1;
                    if (remainder % 5 == 0)
                    {
                        row.BasePosition = ITableItemYcEnums.Baseposition.BCS;
                    }

                    if (remainder % 5 == 1)
                    {
                        row.BasePosition = ITableItemYcEnums.Baseposition.SP;
                    }

                    if (remainder % 5 == 2)
                    {
                        row.BasePosition = ITableItemYcEnums.Baseposition.MP;
                    }

                    if (remainder % 5 == 3)
                    {
                        row.BasePosition = ITableItemYcEnums.Baseposition.BC;
                    }

                    ydi.Set(row);
                }

                // Finger rows get only a key; no validity or base position is set.
                for (var i = (ushort)McAttributeValueKeys.KnittingFinger1PositionValuesGaugeRelative; i <= (ushort)McAttributeValueKeys.KnittingFinger13PositionValuesGaugeRelativeDynamicBand; i += 1)
                {
                    var t = ydi.CreateItem();
                    t.Key = new Key16(i);

                    ydi.Set(t);
                }

                this.InitYCTableMachineDependentData(tables, machineData);
            }
        }

        /// <summary>
        /// Load the templates that are suitable for the current selected machine and the rack state.
        /// </summary>
        /// <param name="targetTables">The tables object to load the templates into.</param>
        /// <param name="type">The type of the tables object, this is needed because tables that are loaded in this step are only for pattern or shape the tables loaded for the knitting element are different</param>
        /// <returns>Was the loading of the templates successful?</returns>
        private bool LoadTableTemplate(ITableData targetTables, TemplateType type)
        {
            // result holds the outcome of the last file that was found and loaded, or false when
            // no kind had a file.
            var result = false;
            foreach (var tableKind in TablesWithMachineDependentTemplates)
            {
                // Skip rules by type: knitting elements skip ABSCHREIBUNG, Yc and Yci, shapes skip
                // the listed kinds, and patterns skip ABSCHREIBUNG.
                switch (type)
                {
                    case TemplateType.typeKnittingelement:
                        if (tableKind == TableKind.ABSCHREIBUNG ||
                            tableKind == TableKind.Yc ||
                            tableKind == TableKind.Yci)
                        {
                            // continue inside the switch moves on to the next table kind, while
                            // break only leaves the switch and goes on to the file search.
                            continue;
                        }

                        break;

                    case TemplateType.typeShape:
                        switch (tableKind)
                        {
                            case TableKind.SCHLAUFENLAENGE:
                            case TableKind.SCHLAUFENLAENGE2:
                            case TableKind.StitchLength:
                            case TableKind.StitchLengthSecond:
                            case TableKind.STRICKLAENGE_LIMIT:
                            case TableKind.STRICKLAENGE_LIMIT2:
                            case TableKind.LGS:
                            case TableKind.LGS2:
                            case TableKind.TakeDownAuxiliary:
                            case TableKind.TakeDownMain:
                            case TableKind.RUECKSEITE2:
                            case TableKind.DMP:
                            case TableKind.DMS:
                            case TableKind.DMF:
                            case TableKind.LAB:
                            case TableKind.YCIS_BASISPOSI:
                            case TableKind.RUEGE_YCIS:
                            case TableKind.FAB:
                            case TableKind.GRA:
                            case TableKind.GRA2:
                            case TableKind.GRA3:
                            case TableKind.GRAC:
                            case TableKind.GRAS:
                            case TableKind.StitchDensity:
                            case TableKind.Ypi:
                            case TableKind.SintralPrint:
                            case TableKind.RackingCorrection:
                            case TableKind.RowSintralFunctionCall:
                            case TableKind.Rotation:
                            case TableKind.BACKING:
                            case TableKind.STRICKLAENGE_ADD: continue;
                        }

                        break;

                    case TemplateType.typePattern:
                        if (tableKind == TableKind.ABSCHREIBUNG)
                        {
                            continue;
                        }

                        break;
                }

                // Each kind's file is searched under the kind's name and its extension, using the
                // current lookup fields.
                string filePath = this.GetTemplateFilePathAndName(PathManager.TemplateDirectory, tableKind.ToString(), this.GetTemplateFileExtension(tableKind), type);

                if (!string.IsNullOrWhiteSpace(filePath))
                {
                    var xDoc = XDocument.Load(ReadTemplateFile(filePath));
                    if (tableKind == TableKind.SEGMEA_NORMIERT && type != (byte)TemplateType.typePattern)
                    {
                        result = targetTables.LoadTemplate(xDoc.Root, true, this.actGaugeId);
                    }
                    else
                    {
                        result = targetTables.LoadTemplate(xDoc.Root, true, this.actGaugeId);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Tries candidate names from most to least specific and returns the first one that exists,
        /// or an empty string. Parts are appended with no separators, so a StitchLength search with
        /// rows per cam 8, gauge text G and rack adjustment off first builds directory +
        /// "StitchLength" + "8" + "G" + "b" + extension.
        /// </summary>
        private string GetTemplateFilePathAndName(string directory, string fileName, string fileExtension, TemplateType type)
        {
            string result;
            string basePath = directory + fileName + "";
            string gaugeString = "";

            string technologyString = string.Empty;
            if (this.actTechnology == KnittingTechnology.Intarsia)
            {
                technologyString = "";
            }

            // Gauge text comes from GaugeDefinition; for an unknown gauge id it stays empty, and
            // the gauge candidates then equal the gauge-less ones.
            GaugeElement gaugePart = GaugeDefinition.Find(this.actGaugeId);
            if (gaugePart != null)
            {
                gaugeString = gaugePart.Gauge;
            }

            var backingFileIdentifier = string.Empty;
            // The backing identifier is only added when rack adjustment is off.
            if (!this.actAdjustRack)
            {
                backingFileIdentifier = "b";
            }

            // Pattern templates first try the bare base path plus extension.
            if (type == TemplateType.typePattern)
            {
                result = basePath + "" + fileExtension;

                if (File.Exists(result))
                {
                    return result;
                }
            }

            // Rows per cam plus gauge plus backing.
            if (!this.actAdjustRack)
            {
                if (this.actSingleDouble)
                {
                    result = basePath + "" + this.actRowsPerCam + "" + gaugeString + backingFileIdentifier + fileExtension;
                }
                else
                {
                    result = basePath + "" + this.actRowsPerCam + "" + gaugeString + backingFileIdentifier + fileExtension;
                }

                if (File.Exists(result))
                {
                    return result;
                }
            }

            // Rows per cam plus gauge, without backing.
            if (this.actSingleDouble)
            {
                result = basePath + "" + this.actRowsPerCam + "" + gaugeString + fileExtension;
            }
            else
            {
                result = basePath + "" + this.actRowsPerCam + "" + gaugeString + fileExtension;
            }

            if (File.Exists(result))
            {
                return result;
            }

            // Rows per cam plus backing, without gauge.
            if (!this.actAdjustRack)
            {
                if (this.actSingleDouble)
                {
                    result = basePath + "" + this.actRowsPerCam + backingFileIdentifier + fileExtension;
                }
                else
                {
                    result = basePath + "" + this.actRowsPerCam + backingFileIdentifier + fileExtension;
                }

                if (File.Exists(result))
                {
                    return result;
                }
            }

            // Rows per cam alone.
            if (this.actSingleDouble)
            {
                result = basePath + "" + this.actRowsPerCam + fileExtension;
            }
            else
            {
                result = basePath + "" + this.actRowsPerCam + fileExtension;
            }

            if (File.Exists(result))
            {
                return result;
            }

            // Knitting elements next try the technology and gauge name.
            if (type == TemplateType.typeKnittingelement || type == TemplateType.typeShape)
            {
                if (type == TemplateType.typeKnittingelement)
                {
                    if (this.actSingleDouble)
                    {
                        result = basePath + "" + technologyString + "" + gaugeString + fileExtension;
                    }
                    else
                    {
                        result = basePath + technologyString + "" + gaugeString + fileExtension;
                    }

                    if (File.Exists(result))
                    {
                        return result;
                    }
                }

                // When the plain name is missing, knitting elements and shapes try every
                // McTemplateType except the default, in enum order, with the backing identifier;
                // e.g. base + "type_a" + "b" + extension when rack adjustment is off. When the
                // plain name exists, it is returned by the fallbacks below.
                result = basePath + "" + fileExtension;
                if (!File.Exists(result))
                {
                    foreach (McTemplateType t in Enum.GetValues(typeof(McTemplateType)))
                    {
                        if (t != default(McTemplateType))
                        {
                            result = basePath + t + backingFileIdentifier + fileExtension;
                            if (File.Exists(result))
                            {
                                return result;
                            }
                        }
                    }
                }
            }
            else
            {
                // Patterns try the current machine type name plus backing identifier; the default
                // machine type adds no candidate.
                string machineTypeString = this.mcType != default(McTemplateType) ? this.mcType.ToString() : string.Empty;
                if (this.mcType != default(McTemplateType))
                {
                    if (this.actSingleDouble)
                    {
                        result = basePath + "" + machineTypeString + backingFileIdentifier + fileExtension;
                        if (File.Exists(result))
                        {
                            return result;
                        }
                    }

                    result = basePath + machineTypeString + backingFileIdentifier + fileExtension;
                    if (File.Exists(result))
                    {
                        return result;
                    }
                }
            }

            // Final fallbacks: the backing-only name, then the plain name; an empty string means
            // no template exists.
            if (this.actSingleDouble)
            {
                if (!this.actAdjustRack)
                {
                    result = basePath + "" + backingFileIdentifier + fileExtension;
                    if (File.Exists(result))
                    {
                        return result;
                    }
                }

                result = basePath + "" + fileExtension;
                if (File.Exists(result))
                {
                    return result;
                }
            }

            if (!this.actAdjustRack)
            {
                result = basePath + backingFileIdentifier + fileExtension;
                if (File.Exists(result))
                {
                    return result;
                }
            }

            result = basePath + "" + fileExtension;
            if (File.Exists(result))
            {
                return result;
            }

            return string.Empty;
        }

        /// <summary>
        /// Lists the folder formed by the directory and file name once, parses each file name into
        /// a TemplateFileName, and picks matches by their flags in a priority order like the string
        /// search. Files that do not end in the extension, or that Parse rejects, are ignored.
        /// </summary>
        private string FindTemplateFile(string templateDirectory, string fileName, string fileExtension, TemplateType type)
        {
            string directory = templateDirectory + fileName + "";
            var knownFiles = new List<TemplateFileName>();
            // An empty extension matches every file, since every name ends with an empty string.
            Directory.GetFiles(directory).Where(f => f.EndsWith(fileExtension)).ForEach(f =>
                {
                    // Parse receives the name relative to the folder, which relies on GetFiles
                    // returning paths that start with the folder string.
                    var templateFile = TemplateFileName.Parse(f.Substring(directory.Length), fileExtension);
                    if (templateFile != null)
                    {
                        knownFiles.Add(templateFile);
                    }
                });

            string gaugeString = "";
            string result;
            TemplateFileName match;
            GaugeElement gaugePart = GaugeDefinition.Find(this.actGaugeId);
            if (gaugePart != null)
            {
                gaugeString = "" + gaugePart.Gauge;
            }

            if (type == TemplateType.typePattern)
            {
                result = directory + "" + fileExtension;
                if (File.Exists(result))
                {
                    return result;
                }
            }

            if (!this.actAdjustRack)
            {
                // First choice: double-bed flag equal to the single/double flag, not technology
                // specific, with backing, no machine type, and a gauge list for the current rows
                // per cam that contains the gauge text.
                match = knownFiles.FirstOrDefault(a =>
                    !a.IsGeneric &&
                    a.IsDoubleBed == this.actSingleDouble &&
                    !a.IsTechnologySpecific &&
                    a.HasBacking &&
                    a.MachineType == default(McTemplateType) &&
                    a.GaugesByRowsPerCam != null &&
                    a.GaugesByRowsPerCam.ContainsKey(this.actRowsPerCam) &&
                    a.GaugesByRowsPerCam[this.actRowsPerCam] != null &&
                    a.GaugesByRowsPerCam[this.actRowsPerCam].Any(g => g == gaugeString));
                if (match != null)
                {
                    return directory + match.FileName;
                }
            }

            // The same match without backing.
            match = knownFiles.FirstOrDefault(a =>
                !a.IsGeneric &&
                a.IsDoubleBed == this.actSingleDouble &&
                !a.IsTechnologySpecific &&
                !a.HasBacking &&
                a.MachineType == default(McTemplateType) &&
                a.GaugesByRowsPerCam != null &&
                a.GaugesByRowsPerCam.ContainsKey(this.actRowsPerCam) &&
                a.GaugesByRowsPerCam[this.actRowsPerCam] != null &&
                a.GaugesByRowsPerCam[this.actRowsPerCam].Any(g => g == gaugeString));
            if (match != null)
            {
                return directory + match.FileName;
            }

            if (!this.actAdjustRack)
            {
                // Next, files that have an entry for the rows per cam but no gauge list, first
                // with backing, then without.
                match = knownFiles.FirstOrDefault(a =>
                    !a.IsGeneric &&
                    a.IsDoubleBed == this.actSingleDouble &&
                    !a.IsTechnologySpecific &&
                    a.HasBacking &&
                    a.MachineType == default(McTemplateType) &&
                    a.GaugesByRowsPerCam != null &&
                    a.GaugesByRowsPerCam.ContainsKey(this.actRowsPerCam) &&
                    a.GaugesByRowsPerCam[this.actRowsPerCam] == null);
                if (match != null)
                {
                    return directory + match.FileName;
                }
            }

            match = knownFiles.FirstOrDefault(a =>
                !a.IsGeneric &&
                a.IsDoubleBed == this.actSingleDouble &&
                !a.IsTechnologySpecific &&
                !a.HasBacking &&
                a.MachineType == default(McTemplateType) &&
                a.GaugesByRowsPerCam != null &&
                a.GaugesByRowsPerCam.ContainsKey(this.actRowsPerCam) &&
                a.GaugesByRowsPerCam[this.actRowsPerCam] == null);
            if (match != null)
            {
                return directory + match.FileName;
            }

            if (type == TemplateType.typeKnittingelement || type == TemplateType.typeShape)
            {
                if (type == TemplateType.typeKnittingelement)
                {
                    // Knitting elements accept a file that is technology specific exactly when the
                    // technology is Intarsia, carries the gauge text and has no rows-per-cam list.
                    match = knownFiles.FirstOrDefault(a =>
                        !a.IsGeneric &&
                        a.IsDoubleBed == this.actSingleDouble &&
                        a.IsTechnologySpecific == (this.actTechnology == KnittingTechnology.Intarsia) &&
                        a.Gauge == gaugeString &&
                        a.MachineType == default(McTemplateType) &&
                        a.GaugesByRowsPerCam == null);
                    if (match != null)
                    {
                        return directory + match.FileName;
                    }
                }

                result = directory + "" + fileExtension;
                if (!File.Exists(result))
                {
                    // When the plain name is missing, any double-bed file with a non-default
                    // machine type whose backing matches the rack setting qualifies; the first one
                    // listed wins.
                    match = knownFiles.FirstOrDefault(a =>
                        !a.IsGeneric &&
                        a.IsDoubleBed &&
                        !a.IsTechnologySpecific &&
                        a.HasBacking == !this.actAdjustRack &&
                        a.MachineType != default(McTemplateType) &&
                        a.GaugesByRowsPerCam == null);
                    if (match != null)
                    {
                        return directory + match.FileName;
                    }
                }
            }
            else
            {
                // Patterns require the exact current machine type with backing matching the rack
                // setting.
                match = knownFiles.FirstOrDefault(a =>
                    !a.IsGeneric &&
                    a.IsDoubleBed == this.actSingleDouble &&
                    !a.IsTechnologySpecific &&
                    a.HasBacking == !this.actAdjustRack &&
                    a.MachineType == this.mcType &&
                    a.GaugesByRowsPerCam == null);
                if (match != null)
                {
                    return directory + match.FileName;
                }
            }

            // With the single/double flag set, plain double-bed files without machine type are
            // tried, backing first when rack adjustment is off.
            if (this.actSingleDouble)
            {
                if (!this.actAdjustRack)
                {
                    match = knownFiles.FirstOrDefault(a =>
                        !a.IsGeneric &&
                        a.IsDoubleBed &&
                        !a.IsTechnologySpecific &&
                        a.HasBacking &&
                        a.MachineType == default(McTemplateType) &&
                        a.GaugesByRowsPerCam == null);
                    if (match != null)
                    {
                        return directory + match.FileName;
                    }
                }

                match = knownFiles.FirstOrDefault(a =>
                    !a.IsGeneric &&
                    a.IsDoubleBed &&
                    !a.IsTechnologySpecific &&
                    !a.HasBacking &&
                    a.MachineType == default(McTemplateType) &&
                    a.GaugesByRowsPerCam == null);
                if (match != null)
                {
                    return directory + match.FileName;
                }
            }

            if (!this.actAdjustRack)
            {
                match = knownFiles.FirstOrDefault(a =>
                    a.IsGeneric &&
                    !a.IsDoubleBed &&
                    !a.IsTechnologySpecific &&
                    a.HasBacking &&
                    a.MachineType == default(McTemplateType) &&
                    a.GaugesByRowsPerCam == null);
                if (match != null)
                {
                    return directory + match.FileName;
                }
            }

            // The last resort is a generic, non-double-bed, non-technology file without backing;
            // its machine type and rows-per-cam list are not checked.
            match = knownFiles.FirstOrDefault(a =>
                a.IsGeneric &&
                !a.IsDoubleBed &&
                !a.IsTechnologySpecific &&
                !a.HasBacking);
            if (match == null)
            {
                return string.Empty;
            }

            return directory + match.FileName;
        }

        /// <summary>
        /// Checks only directory + file name + extension; on a hit it sets filePath and returns
        /// true, otherwise filePath stays empty.
        /// </summary>
        private bool GetTemplateFilePathAndPatternExtensionName(string directory, string fileName, string fileExtension, out string filePath)
        {
            filePath = string.Empty;
            string result = directory + fileName + "" + "" + fileExtension;

            if (File.Exists(result))
            {
                filePath = result;

                return true;
            }

            return false;
        }

        /// <summary>
        /// Decrypts the whole file with Rijndael using the default mode and padding and the key and
        /// IV given below. The plaintext is copied byte by byte into a memory stream that is
        /// rewound and handed to the caller. The file stream and cipher object are disposed on
        /// return, while the memory stream stays open for parsing.
        /// </summary>
        private static Stream ReadTemplateFile(string filePath)
        {
            using (var rijndael = new RijndaelManaged())
            {
                using (var fileStream = new FileStream(filePath, FileMode.Open))
                {
                    ICryptoTransform decryptor = rijndael.CreateDecryptor(
                        Encoding.UTF8.GetBytes("TEMPLATE-KEY-PLACEHOLDER-32BYTES"),
                        Encoding.UTF8.GetBytes("TEMPLATE-IV-0000"));
                    var cryptoStream = new CryptoStream(fileStream, decryptor, CryptoStreamMode.Read);
                    var memoryStream = new MemoryStream();
                    int value;
                    // ReadByte returns -1 once the decrypted data is used up.
                    while ((value = cryptoStream.ReadByte()) != -1)
                    {
                        memoryStream.WriteByte((byte)value);
                    }

                    // The copy leaves the position at the end, so the stream is rewound before
                    // XDocument reads it.
                    memoryStream.Seek(0, SeekOrigin.Begin);
                    return memoryStream;
                }
            }
        }

        private bool IsYarnCarrierUnavailable(IMachineData db, long neddleCount, long camCount, ITableItemYc yc)
        {
            // On retrofit machines the system 2 and system 3 color keys are always unavailable.
            var isRetrofit = db.Attrib.SupportedYc.IsRetrofit;
            if (isRetrofit)
            {
                if ((McAttributeValueKeys)yc.Key.Key == McAttributeValueKeys.YCI_Color_System2 || (McAttributeValueKeys)yc.Key.Key == McAttributeValueKeys.YCI_Color_System3)
                {
                    return true;
                }
            }

            if (!isRetrofit)
            {
                if (yc.MainIndex > db.Attrib.YarnCarrierConfiguration.Count)
                {
                    return true;
                }
            }

            // A main index of 0 or above the configured carrier count is unavailable on any
            // machine; e.g. with 4 carriers, index 5 is unavailable.
            if (yc.MainIndex > db.Attrib.YarnCarrierConfiguration.Count || yc.MainIndex == 0)
            {
                return true;
            }

            // Tension cam count keys depend on the computed counts: YCI_CountTensionCam needs a
            // nonzero needle count, the system 1 key a positive needle count, and the system 2 key
            // a positive cam count.
            if ((McAttributeValueKeys)yc.Key.Key == McAttributeValueKeys.YCI_CountTensionCam && neddleCount == 0)
            {
                return true;
            }

            if ((McAttributeValueKeys)yc.Key.Key == McAttributeValueKeys.YCI_CountTensionCamSystem1 && neddleCount <= 0)
            {
                return true;
            }

            if ((McAttributeValueKeys)yc.Key.Key == McAttributeValueKeys.YCI_CountTensionCamSystem2 && camCount <= 0)
            {
                return true;
            }

            return false;
        }

        private long getYciTensionAsBandPosition(bool forCam, IMachineData machineData, bool onlyForOmittedDefaultSyringe)
        {
            // Integer division; e.g. 4 carriers and a system count of 8 give 32 / 10 = 3.
            long systemCount = machineData.Attrib.YarnCarrierConfiguration.Count * machineData.Attrib.YarnCarrierConfiguration.SystemCount / 10;

            var clampData = machineData.Attrib.CarriageConfiguration.ClampConfiguration;

            // This value is returned when the clamp flag is off or the clamp has neither cams nor
            // syringes.
            if (!onlyForOmittedDefaultSyringe || clampData.CamCount + clampData.SyringeCount == 0)
            {
                return systemCount;
            }

            // Otherwise the clamp's cam count, for forCam, or its syringe count is used, halved
            // with integer division when the clamp is split; e.g. 7 split cams give 3.
            if (forCam)
            {
                systemCount = clampData.IsSplit
                                  ? clampData.CamCount / 2
                                  : clampData.CamCount;
            }
            else
            {
                systemCount = clampData.IsSplit
                                  ? clampData.SyringeCount / 2
                                  : clampData.SyringeCount;
            }

            return systemCount;
        }

        private void InitializeMultiShapeTables(IConfigurationData configuration)
        {
            var pattern = (configuration != null ? configuration.Presenter : null) as IPatternData;
            if (pattern != null)
            {
                // StitchWidth becomes gauge density × 10 − 1, truncated to ushort; e.g. density 2
                // gives 19.
                configuration.StitchWidth = (ushort)(pattern.MachineData.Attrib.Gauges.Density * 10.0 - 1.0);
                // Each design region then raises a Gauge property change so that listeners pick up
                // the new width.
                pattern.DesignStateData.Regions.OfType<IDesignRegionData>().ForEach(region => region.Configuration.RaisePropertyChanged(ConfigurationProperties.Gauge));
            }
        }
    }
}
