/*
 * Fills a shape-data object with one fixed pattern template and returns nothing. It registers a
 * size set, then adds rows to five grading tables reached through shapeData.Grading: measurement,
 * formula, dimensioning, grading point and fabric piece. It then finds or creates the matching
 * shape size and, for each of two single shapes, either creates the shape or extends the one
 * already present. Each row is built the same way: CreateTableItem, property writes, optional
 * sub-objects, then CreateTableRow. Rows are linked only through repeated argument expressions, so
 * a symbol given to one row reappears in other rows as a dependency, position, contour or grading
 * increment.
 */
#pragma warning disable

namespace Lanvemex.Components.Data.Templates
{
    using System;
    using Lanvemex.Components.Data.PatternData;
    using Lanvemex.Components.Data.PatternData.Tables;
    using Lanvemex.Components.Data.PatternData.Shape;
    using System.Linq;
    using System.Runtime.InteropServices;
    /// <summary>
    /// Sealed class with no fields, so it keeps no state between calls; everything it writes goes
    /// into the IShapeData passed to SetTemplateData. The GuidAttribute gives the type a fixed
    /// identity that .NET reports through Type.GUID and that COM interop uses, so changing the
    /// value changes the identity seen by anything keyed on it.
    /// </summary>
    [Guid("df4e421f-e6cf-4002-9ffd-46ff4eb84682")]
    public sealed class TelrozoTemplateSetter75 : ITelrozoTemplateSetter
    {
        /// <summary>
        /// Writes the whole template in one pass. shapeData, its Grading, its ShapeSizes and each
        /// table are used without null checks, so a null at any of these throws
        /// NullReferenceException at its first use, leaving whatever rows were already added. The
        /// sections run in a set order: the size set is registered first, the grading tables are
        /// filled next, and the shape size is resolved before CreateSingleShape receives it. The
        /// two single-shape sections come last.
        /// </summary>
        public void SetTemplateData(IShapeData shapeData)
        {
            // Registers the size set under the translated form of the A.HUJ.J(135272) expression.
            // The same expression is later passed to new Guid(...) for every ShapeSizeId, and
            // translated again when the shape size is matched by SizeSetId. As a result, all
            // size-specific entries and the size lookup are keyed from this one source expression.
            shapeData.RegisterSizeSet(Lanvemex.Components.Translations.Translator.Translate(A.HUJ.J(135272)));
            ITableRefMeasurement measurementTable;
            ITableItemRefMeasurement measurement;
            // Measurement section. One item is created from the measurement table, given a flag,
            // an id, a symbol, an identifier and one size-specific length, and then added as a
            // single row.
            measurementTable = shapeData.Grading.TableMeasurement;
            measurement = measurementTable.CreateTableItem();
            // The != 0 comparison turns the integer from A.CUJ.J into the bool the property
            // expects: zero gives false, and any other value, negatives included, gives true.
            // Every bool flag in this method is produced the same way.
            measurement.IsBodyMeasurement = A.CUJ.J(194324) != 0;
            // This translated id is shared across the template. Every formula MeasurementId, and
            // every dimension, grading point and fabric piece FormulaId below, is set from the
            // same Translate(A.HUJ.J(143297)) call, so all of these rows carry one common value.
            measurement.MeasurementId = Lanvemex.Components.Translations.Translator.Translate(A.HUJ.J(143297));
            // This symbol is read back later: the second dimension row sets its MeasuringMax from
            // the same A.HUJ.J(138233) expression. If it is changed here, that dimension must
            // change with it.
            measurement.Symbol = A.MXI.J(A.HUJ.J(138233));
            measurement.Identifier = A.HUJ.J(138242);
            // Size-specific data is created from its owning item, filled in, and attached with
            // AddSizeSpecificMeasurementOrFormulaData. The sizeSpecificData variable is reused for
            // each formula below, and every reuse starts with a fresh CreateSizeSpecificData call
            // before any field is set.
            ISizeSpecificMeasurementOrFormulaData sizeSpecificData = measurement.CreateSizeSpecificData();
            // A new Guid is constructed from the same expression for every size-specific entry in
            // the method. The result is not cached, so each entry gets an equal but separately
            // built value.
            sizeSpecificData.ShapeSizeId = new Guid(A.HUJ.J(135272));
            // This length is tied to the one size id set on the line above. No other ShapeSizeId
            // appears anywhere in the method, so the template supplies lengths for a single size
            // only.
            sizeSpecificData.LengthInCm = A.CUJ.acqt(194328);
            measurement.AddSizeSpecificMeasurementOrFormulaData(sizeSpecificData);
            // The row is added only after the item and its size-specific data are complete. New
            // settings for this measurement belong above this call.
            measurementTable.CreateTableRow(measurement);
            ITableRefFormula formulaTable;
            ITableItemRefFormula formula;
            UsedMeasurementOrFormulaReference[] references;
            // Formula section: four rows. Each has an expression, an array of references to other
            // measurements or formulas, the shared MeasurementId, a symbol, an identifier and one
            // size-specific length.
            formulaTable = shapeData.Grading.TableFormula;
            formula = formulaTable.CreateTableItem();
            formula.Expression = A.HUJ.J(151776);
            // The array length and every index come from separate A.CUJ.J calls. A C# array throws
            // IndexOutOfRangeException for an index at or past its length, and any slot that is
            // never assigned stays null. For example, length 3 with indices 0, 1 and 2 fills every
            // slot. Indices 0, 1 and 1 would overwrite slot 1 and leave slot 2 null.
            references = new UsedMeasurementOrFormulaReference[A.CUJ.J(194336)];
            // Each reference pairs a flag with a Key16. In the default unchecked context, the
            // (ushort) cast keeps only the low 16 bits: 70000 becomes 4464 (70000 minus 65536),
            // and -1 becomes 65535. A build with checked arithmetic enabled would throw
            // OverflowException for such values instead.
            references[A.CUJ.J(194340)] = new UsedMeasurementOrFormulaReference(A.CUJ.J(194344) != 0, new Key16((ushort)A.CUJ.J(194348)));
            references[A.CUJ.J(194352)] = new UsedMeasurementOrFormulaReference(A.CUJ.J(194356) != 0, new Key16((ushort)A.CUJ.J(194360)));
            references[A.CUJ.J(194364)] = new UsedMeasurementOrFormulaReference(A.CUJ.J(194368) != 0, new Key16((ushort)A.CUJ.J(194372)));
            // The array is assigned to UsedMeasurementOrFormula only after all its slots are
            // written, so the formula never holds a partly filled array during construction.
            formula.UsedMeasurementOrFormula = references;
            formula.MeasurementId = Lanvemex.Components.Translations.Translator.Translate(A.HUJ.J(143297));
            // This symbol reappears as the MeasuringMin of the fourth dimension row, which uses
            // the same A.HUJ.J(143483) expression.
            formula.Symbol = A.MXI.J(A.HUJ.J(143483));
            formula.Identifier = A.HUJ.J(143494);
            sizeSpecificData = formula.CreateSizeSpecificData();
            sizeSpecificData.ShapeSizeId = new Guid(A.HUJ.J(135272));
            sizeSpecificData.LengthInCm = A.CUJ.acqt(194376);
            formula.AddSizeSpecificMeasurementOrFormulaData(sizeSpecificData);
            formulaTable.CreateTableRow(formula);
            // Second formula. It has the same layout as the first, but with five reference
            // assignments. Its own array length and indices come from their own A.CUJ.J calls and
            // are not tied to the first formula's array.
            formula = formulaTable.CreateTableItem();
            formula.Expression = A.HUJ.J(152452);
            references = new UsedMeasurementOrFormulaReference[A.CUJ.J(194384)];
            references[A.CUJ.J(194388)] = new UsedMeasurementOrFormulaReference(A.CUJ.J(194392) != 0, new Key16((ushort)A.CUJ.J(194396)));
            references[A.CUJ.J(194400)] = new UsedMeasurementOrFormulaReference(A.CUJ.J(194404) != 0, new Key16((ushort)A.CUJ.J(194408)));
            references[A.CUJ.J(194412)] = new UsedMeasurementOrFormulaReference(A.CUJ.J(194416) != 0, new Key16((ushort)A.CUJ.J(194420)));
            references[A.CUJ.J(194424)] = new UsedMeasurementOrFormulaReference(A.CUJ.J(194428) != 0, new Key16((ushort)A.CUJ.J(194432)));
            references[A.CUJ.J(194436)] = new UsedMeasurementOrFormulaReference(A.CUJ.J(194440) != 0, new Key16((ushort)A.CUJ.J(194444)));
            formula.UsedMeasurementOrFormula = references;
            formula.MeasurementId = Lanvemex.Components.Translations.Translator.Translate(A.HUJ.J(143297));
            formula.Symbol = A.MXI.J(A.HUJ.J(142984));
            formula.Identifier = A.HUJ.J(144430);
            sizeSpecificData = formula.CreateSizeSpecificData();
            sizeSpecificData.ShapeSizeId = new Guid(A.HUJ.J(135272));
            sizeSpecificData.LengthInCm = A.CUJ.acqt(194448);
            formula.AddSizeSpecificMeasurementOrFormulaData(sizeSpecificData);
            formulaTable.CreateTableRow(formula);
            // Third formula: a single reference assignment, with the same size id and the shared
            // MeasurementId.
            formula = formulaTable.CreateTableItem();
            formula.Expression = A.HUJ.J(152015);
            references = new UsedMeasurementOrFormulaReference[A.CUJ.J(194456)];
            references[A.CUJ.J(194460)] = new UsedMeasurementOrFormulaReference(A.CUJ.J(194464) != 0, new Key16((ushort)A.CUJ.J(194468)));
            formula.UsedMeasurementOrFormula = references;
            formula.MeasurementId = Lanvemex.Components.Translations.Translator.Translate(A.HUJ.J(143297));
            formula.Symbol = A.MXI.J(A.HUJ.J(142940));
            formula.Identifier = A.HUJ.J(144649);
            sizeSpecificData = formula.CreateSizeSpecificData();
            sizeSpecificData.ShapeSizeId = new Guid(A.HUJ.J(135272));
            sizeSpecificData.LengthInCm = A.CUJ.acqt(194472);
            formula.AddSizeSpecificMeasurementOrFormulaData(sizeSpecificData);
            formulaTable.CreateTableRow(formula);
            // Fourth and last formula: three reference assignments. Its symbol and identifier
            // expressions do not appear anywhere else in the method.
            formula = formulaTable.CreateTableItem();
            formula.Expression = A.HUJ.J(152050);
            references = new UsedMeasurementOrFormulaReference[A.CUJ.J(194480)];
            references[A.CUJ.J(194484)] = new UsedMeasurementOrFormulaReference(A.CUJ.J(194488) != 0, new Key16((ushort)A.CUJ.J(194492)));
            references[A.CUJ.J(194496)] = new UsedMeasurementOrFormulaReference(A.CUJ.J(194500) != 0, new Key16((ushort)A.CUJ.J(194504)));
            references[A.CUJ.J(194508)] = new UsedMeasurementOrFormulaReference(A.CUJ.J(194512) != 0, new Key16((ushort)A.CUJ.J(194516)));
            formula.UsedMeasurementOrFormula = references;
            formula.MeasurementId = Lanvemex.Components.Translations.Translator.Translate(A.HUJ.J(143297));
            formula.Symbol = A.MXI.J(A.HUJ.J(151754));
            formula.Identifier = A.HUJ.J(152141);
            sizeSpecificData = formula.CreateSizeSpecificData();
            sizeSpecificData.ShapeSizeId = new Guid(A.HUJ.J(135272));
            sizeSpecificData.LengthInCm = A.CUJ.acqt(194520);
            formula.AddSizeSpecificMeasurementOrFormulaData(sizeSpecificData);
            formulaTable.CreateTableRow(formula);
            ITableRefDimensioning dimensionTable;
            ITableItemRefDimensioning dimension;
            ISizeSpecificDimensioningData dimensionSizeData;
            IConcreteDimensioningData concreteData;
            // Dimensioning section: five rows. Each gets a ConstructionInfo, the shared FormulaId,
            // a symbol, and either a MeasuringMin or a MeasuringMax. It also gets one
            // size-specific entry and one or more concrete entries. The concrete entries give the
            // row a position and two angle values.
            dimensionTable = shapeData.Grading.TableDimensioning;
            dimension = dimensionTable.CreateTableItem();
            // Only the first and fourth rows set UseMeasuringMin, and those are also the only rows
            // that assign MeasuringMin. The other three leave the flag unset and assign
            // MeasuringMax instead.
            dimension.UseMeasuringMin = A.CUJ.J(194528) != 0;
            // The A.HUJ.J(74527) ConstructionInfo here is the same value as the first single
            // shape's ConstructionInfoId. Rows carrying A.HUJ.J(142851) instead match the second
            // single shape's ConstructionInfoId and the fabric piece's Symbol. This field is what
            // sorts the rows into those two groups.
            dimension.ConstructionInfo = A.MXI.J(A.HUJ.J(74527));
            dimension.FormulaId = Lanvemex.Components.Translations.Translator.Translate(A.HUJ.J(143297));
            dimension.Symbol = A.MXI.J(A.HUJ.J(144763));
            dimension.MeasuringMin = A.MXI.J(A.HUJ.J(140811));
            // Unlike measurement and formula entries, dimension size data is given only a
            // ShapeSizeId, with no length.
            dimensionSizeData = dimension.CreateSizeSpecificData();
            dimensionSizeData.ShapeSizeId = new Guid(A.HUJ.J(135272));
            dimension.AddSizeSpecificDimensioningData(dimensionSizeData);
            concreteData = dimension.CreateConcreteData();
            // PositionX and PositionY are not numbers but symbols of grading points that are only
            // added later, in the grading point section. These two are the symbols of the second
            // and fourth grading points.
            concreteData.PositionX = A.MXI.J(A.HUJ.J(143651));
            concreteData.PositionY = A.MXI.J(A.HUJ.J(143588));
            // RotationAngle and MakeHorizontal are both read with A.CUJ.acqt, like the lengths and
            // line directions elsewhere. The integer flags and keys are read with A.CUJ.J instead.
            concreteData.RotationAngle = A.CUJ.acqt(194532);
            concreteData.MakeHorizontal = A.CUJ.acqt(194540);
            dimension.AddConcreteDimensioningData(concreteData);
            dimensionTable.CreateTableRow(dimension);
            // Second row: a MeasuringMax and two concrete entries. The two entries share PositionX
            // and differ only in PositionY, and each is attached with its own
            // AddConcreteDimensioningData call.
            dimension = dimensionTable.CreateTableItem();
            dimension.ConstructionInfo = A.MXI.J(A.HUJ.J(74527));
            dimension.FormulaId = Lanvemex.Components.Translations.Translator.Translate(A.HUJ.J(143297));
            dimension.Symbol = A.MXI.J(A.HUJ.J(144792));
            // MeasuringMax reuses the measurement row's symbol, so this dimension is keyed to that
            // measurement by value.
            dimension.MeasuringMax = A.MXI.J(A.HUJ.J(138233));
            dimensionSizeData = dimension.CreateSizeSpecificData();
            dimensionSizeData.ShapeSizeId = new Guid(A.HUJ.J(135272));
            dimension.AddSizeSpecificDimensioningData(dimensionSizeData);
            concreteData = dimension.CreateConcreteData();
            concreteData.PositionX = A.MXI.J(A.HUJ.J(151462));
            concreteData.PositionY = A.MXI.J(A.HUJ.J(143588));
            concreteData.RotationAngle = A.CUJ.acqt(194548);
            concreteData.MakeHorizontal = A.CUJ.acqt(194556);
            dimension.AddConcreteDimensioningData(concreteData);
            concreteData = dimension.CreateConcreteData();
            concreteData.PositionX = A.MXI.J(A.HUJ.J(151462));
            concreteData.PositionY = A.MXI.J(A.HUJ.J(143597));
            concreteData.RotationAngle = A.CUJ.acqt(194564);
            concreteData.MakeHorizontal = A.CUJ.acqt(194572);
            dimension.AddConcreteDimensioningData(concreteData);
            dimensionTable.CreateTableRow(dimension);
            // Third row, the first to use the A.HUJ.J(142851) ConstructionInfo. Its single
            // concrete entry is positioned by symbols of the ninth and eleventh grading points,
            // both in the same group.
            dimension = dimensionTable.CreateTableItem();
            dimension.ConstructionInfo = A.MXI.J(A.HUJ.J(142851));
            dimension.FormulaId = Lanvemex.Components.Translations.Translator.Translate(A.HUJ.J(143297));
            dimension.Symbol = A.MXI.J(A.HUJ.J(145997));
            dimension.MeasuringMax = A.MXI.J(A.HUJ.J(139710));
            dimensionSizeData = dimension.CreateSizeSpecificData();
            dimensionSizeData.ShapeSizeId = new Guid(A.HUJ.J(135272));
            dimension.AddSizeSpecificDimensioningData(dimensionSizeData);
            concreteData = dimension.CreateConcreteData();
            concreteData.PositionX = A.MXI.J(A.HUJ.J(146006));
            concreteData.PositionY = A.MXI.J(A.HUJ.J(143242));
            concreteData.RotationAngle = A.CUJ.acqt(194580);
            concreteData.MakeHorizontal = A.CUJ.acqt(194588);
            dimension.AddConcreteDimensioningData(concreteData);
            dimensionTable.CreateTableRow(dimension);
            // Fourth row. It sets UseMeasuringMin and takes the first formula's symbol as
            // MeasuringMin. Three concrete entries are attached, each positioned by a pair of
            // grading-point symbols from the second group.
            dimension = dimensionTable.CreateTableItem();
            dimension.UseMeasuringMin = A.CUJ.J(194596) != 0;
            dimension.ConstructionInfo = A.MXI.J(A.HUJ.J(142851));
            dimension.FormulaId = Lanvemex.Components.Translations.Translator.Translate(A.HUJ.J(143297));
            dimension.Symbol = A.MXI.J(A.HUJ.J(146017));
            dimension.MeasuringMin = A.MXI.J(A.HUJ.J(143483));
            dimensionSizeData = dimension.CreateSizeSpecificData();
            dimensionSizeData.ShapeSizeId = new Guid(A.HUJ.J(135272));
            dimension.AddSizeSpecificDimensioningData(dimensionSizeData);
            concreteData = dimension.CreateConcreteData();
            concreteData.PositionX = A.MXI.J(A.HUJ.J(146028));
            concreteData.PositionY = A.MXI.J(A.HUJ.J(146039));
            concreteData.RotationAngle = A.CUJ.acqt(194600);
            concreteData.MakeHorizontal = A.CUJ.acqt(194608);
            dimension.AddConcreteDimensioningData(concreteData);
            concreteData = dimension.CreateConcreteData();
            concreteData.PositionX = A.MXI.J(A.HUJ.J(146050));
            concreteData.PositionY = A.MXI.J(A.HUJ.J(146006));
            concreteData.RotationAngle = A.CUJ.acqt(194616);
            concreteData.MakeHorizontal = A.CUJ.acqt(194624);
            dimension.AddConcreteDimensioningData(concreteData);
            concreteData = dimension.CreateConcreteData();
            concreteData.PositionX = A.MXI.J(A.HUJ.J(142951));
            concreteData.PositionY = A.MXI.J(A.HUJ.J(143242));
            concreteData.RotationAngle = A.CUJ.acqt(194632);
            concreteData.MakeHorizontal = A.CUJ.acqt(194640);
            dimension.AddConcreteDimensioningData(concreteData);
            dimensionTable.CreateTableRow(dimension);
            // Fifth row, with five concrete entries. All five share PositionX A.HUJ.J(146028), the
            // sixth grading point's symbol, and walk PositionY through five different point
            // symbols. Four of those Y symbols belong to the dependency-free points added at the
            // end of the grading point table.
            dimension = dimensionTable.CreateTableItem();
            dimension.ConstructionInfo = A.MXI.J(A.HUJ.J(142851));
            dimension.FormulaId = Lanvemex.Components.Translations.Translator.Translate(A.HUJ.J(143297));
            dimension.Symbol = A.MXI.J(A.HUJ.J(146061));
            dimension.MeasuringMax = A.MXI.J(A.HUJ.J(138685));
            dimensionSizeData = dimension.CreateSizeSpecificData();
            dimensionSizeData.ShapeSizeId = new Guid(A.HUJ.J(135272));
            dimension.AddSizeSpecificDimensioningData(dimensionSizeData);
            concreteData = dimension.CreateConcreteData();
            concreteData.PositionX = A.MXI.J(A.HUJ.J(146028));
            concreteData.PositionY = A.MXI.J(A.HUJ.J(142951));
            concreteData.RotationAngle = A.CUJ.acqt(194648);
            concreteData.MakeHorizontal = A.CUJ.acqt(194656);
            dimension.AddConcreteDimensioningData(concreteData);
            concreteData = dimension.CreateConcreteData();
            concreteData.PositionX = A.MXI.J(A.HUJ.J(146028));
            concreteData.PositionY = A.MXI.J(A.HUJ.J(142962));
            concreteData.RotationAngle = A.CUJ.acqt(194664);
            concreteData.MakeHorizontal = A.CUJ.acqt(194672);
            dimension.AddConcreteDimensioningData(concreteData);
            concreteData = dimension.CreateConcreteData();
            concreteData.PositionX = A.MXI.J(A.HUJ.J(146028));
            concreteData.PositionY = A.MXI.J(A.HUJ.J(143006));
            concreteData.RotationAngle = A.CUJ.acqt(194680);
            concreteData.MakeHorizontal = A.CUJ.acqt(194688);
            dimension.AddConcreteDimensioningData(concreteData);
            concreteData = dimension.CreateConcreteData();
            concreteData.PositionX = A.MXI.J(A.HUJ.J(146028));
            concreteData.PositionY = A.MXI.J(A.HUJ.J(151765));
            concreteData.RotationAngle = A.CUJ.acqt(194696);
            concreteData.MakeHorizontal = A.CUJ.acqt(194704);
            dimension.AddConcreteDimensioningData(concreteData);
            concreteData = dimension.CreateConcreteData();
            concreteData.PositionX = A.MXI.J(A.HUJ.J(146028));
            concreteData.PositionY = A.MXI.J(A.HUJ.J(142995));
            concreteData.RotationAngle = A.CUJ.acqt(194712);
            concreteData.MakeHorizontal = A.CUJ.acqt(194720);
            dimension.AddConcreteDimensioningData(concreteData);
            dimensionTable.CreateTableRow(dimension);
            ITableRefGradingPoint gradingPointTable;
            ITableItemRefGradingPoint gradingPoint;
            IGradingPointDependencyRef dependency;
            // Grading point section: sixteen rows. Eleven have at least one dependency, built with
            // CreateDependencyRef from an integer cast to GradingPointDependendyKind. Most of
            // those dependencies give an Orientation and name another point's symbol in
            // DependencyId. The last five rows have no dependency at all.
            gradingPointTable = shapeData.Grading.TableGradingPoint;
            gradingPoint = gradingPointTable.CreateTableItem();
            gradingPoint.ConstructionInfo = A.MXI.J(A.HUJ.J(74527));
            // The enum casts accept any integer. C# does not check that the value is a defined
            // member, so an undefined value is stored as is and left to whatever reads the enum.
            dependency = gradingPoint.CreateDependencyRef((GradingPointDependendyKind)A.CUJ.J(194728));
            dependency.Orientation = (GradingPointDependencyOrientation)(A.CUJ.J(194732));
            // DependencyId names another point by its symbol. This first point depends on the
            // third point, and the third depends back on the first. The second and fourth points
            // refer to each other in the same way. The four points of the first group therefore
            // form two pairs that name each other.
            dependency.DependencyId = A.MXI.J(A.HUJ.J(143597));
            gradingPoint.AddDependencyRef(dependency);
            gradingPoint.FormulaId = Lanvemex.Components.Translations.Translator.Translate(A.HUJ.J(143297));
            gradingPoint.Symbol = A.MXI.J(A.HUJ.J(143744));
            gradingPointTable.CreateTableRow(gradingPoint);
            gradingPoint = gradingPointTable.CreateTableItem();
            gradingPoint.ConstructionInfo = A.MXI.J(A.HUJ.J(74527));
            dependency = gradingPoint.CreateDependencyRef((GradingPointDependendyKind)A.CUJ.J(194736));
            dependency.Orientation = (GradingPointDependencyOrientation)(A.CUJ.J(194740));
            dependency.DependencyId = A.MXI.J(A.HUJ.J(143588));
            gradingPoint.AddDependencyRef(dependency);
            gradingPoint.FormulaId = Lanvemex.Components.Translations.Translator.Translate(A.HUJ.J(143297));
            gradingPoint.Symbol = A.MXI.J(A.HUJ.J(143651));
            gradingPointTable.CreateTableRow(gradingPoint);
            gradingPoint = gradingPointTable.CreateTableItem();
            gradingPoint.ConstructionInfo = A.MXI.J(A.HUJ.J(74527));
            dependency = gradingPoint.CreateDependencyRef((GradingPointDependendyKind)A.CUJ.J(194744));
            dependency.Orientation = (GradingPointDependencyOrientation)(A.CUJ.J(194748));
            dependency.DependencyId = A.MXI.J(A.HUJ.J(143744));
            gradingPoint.AddDependencyRef(dependency);
            gradingPoint.FormulaId = Lanvemex.Components.Translations.Translator.Translate(A.HUJ.J(143297));
            gradingPoint.Symbol = A.MXI.J(A.HUJ.J(143597));
            gradingPointTable.CreateTableRow(gradingPoint);
            gradingPoint = gradingPointTable.CreateTableItem();
            gradingPoint.ConstructionInfo = A.MXI.J(A.HUJ.J(74527));
            dependency = gradingPoint.CreateDependencyRef((GradingPointDependendyKind)A.CUJ.J(194752));
            dependency.Orientation = (GradingPointDependencyOrientation)(A.CUJ.J(194756));
            dependency.DependencyId = A.MXI.J(A.HUJ.J(143651));
            gradingPoint.AddDependencyRef(dependency);
            gradingPoint.FormulaId = Lanvemex.Components.Translations.Translator.Translate(A.HUJ.J(143297));
            gradingPoint.Symbol = A.MXI.J(A.HUJ.J(143588));
            gradingPointTable.CreateTableRow(gradingPoint);
            // Fifth point, the first of the second group. It sets IsOverAxis, and its dependency
            // uses SizeSpecificPointId instead of Orientation and DependencyId, pointing at the
            // sixth point's symbol. Its own symbol, A.HUJ.J(146070), is used by the sixth point
            // and by the first mark on the second shape.
            gradingPoint = gradingPointTable.CreateTableItem();
            gradingPoint.ConstructionInfo = A.MXI.J(A.HUJ.J(142851));
            gradingPoint.FormulaId = Lanvemex.Components.Translations.Translator.Translate(A.HUJ.J(143297));
            gradingPoint.IsOverAxis = A.CUJ.J(194760) != 0;
            dependency = gradingPoint.CreateDependencyRef((GradingPointDependendyKind)A.CUJ.J(194764));
            dependency.SizeSpecificPointId = A.MXI.J(A.HUJ.J(146028));
            gradingPoint.AddDependencyRef(dependency);
            gradingPoint.Symbol = A.MXI.J(A.HUJ.J(146070));
            gradingPointTable.CreateTableRow(gradingPoint);
            // Sixth point, the only row with two dependencies. The first is oriented on the eighth
            // point's symbol; the second is size-specific on the fifth point. Its own symbol,
            // A.HUJ.J(146028), is the PositionX of every concrete entry in the last dimension row.
            gradingPoint = gradingPointTable.CreateTableItem();
            gradingPoint.ConstructionInfo = A.MXI.J(A.HUJ.J(142851));
            dependency = gradingPoint.CreateDependencyRef((GradingPointDependendyKind)A.CUJ.J(194768));
            dependency.Orientation = (GradingPointDependencyOrientation)(A.CUJ.J(194772));
            dependency.DependencyId = A.MXI.J(A.HUJ.J(146039));
            gradingPoint.AddDependencyRef(dependency);
            gradingPoint.FormulaId = Lanvemex.Components.Translations.Translator.Translate(A.HUJ.J(143297));
            dependency = gradingPoint.CreateDependencyRef((GradingPointDependendyKind)A.CUJ.J(194776));
            dependency.SizeSpecificPointId = A.MXI.J(A.HUJ.J(146070));
            gradingPoint.AddDependencyRef(dependency);
            gradingPoint.Symbol = A.MXI.J(A.HUJ.J(146028));
            gradingPointTable.CreateTableRow(gradingPoint);
            // Points seven to eleven each depend on exactly one other point. Their symbols, with
            // the sixth point's, are the GradingIncrementId values of the second shape's first six
            // lines, in order. The seventh point's symbol, A.HUJ.J(146050), is also the fabric
            // piece's ContourId.
            gradingPoint = gradingPointTable.CreateTableItem();
            gradingPoint.ConstructionInfo = A.MXI.J(A.HUJ.J(142851));
            dependency = gradingPoint.CreateDependencyRef((GradingPointDependendyKind)A.CUJ.J(194780));
            dependency.Orientation = (GradingPointDependencyOrientation)(A.CUJ.J(194784));
            dependency.DependencyId = A.MXI.J(A.HUJ.J(146006));
            gradingPoint.AddDependencyRef(dependency);
            gradingPoint.FormulaId = Lanvemex.Components.Translations.Translator.Translate(A.HUJ.J(143297));
            gradingPoint.Symbol = A.MXI.J(A.HUJ.J(146050));
            gradingPointTable.CreateTableRow(gradingPoint);
            gradingPoint = gradingPointTable.CreateTableItem();
            gradingPoint.ConstructionInfo = A.MXI.J(A.HUJ.J(142851));
            dependency = gradingPoint.CreateDependencyRef((GradingPointDependendyKind)A.CUJ.J(194788));
            dependency.Orientation = (GradingPointDependencyOrientation)(A.CUJ.J(194792));
            dependency.DependencyId = A.MXI.J(A.HUJ.J(146028));
            gradingPoint.AddDependencyRef(dependency);
            gradingPoint.FormulaId = Lanvemex.Components.Translations.Translator.Translate(A.HUJ.J(143297));
            gradingPoint.Symbol = A.MXI.J(A.HUJ.J(146039));
            gradingPointTable.CreateTableRow(gradingPoint);
            gradingPoint = gradingPointTable.CreateTableItem();
            gradingPoint.ConstructionInfo = A.MXI.J(A.HUJ.J(142851));
            dependency = gradingPoint.CreateDependencyRef((GradingPointDependendyKind)A.CUJ.J(194796));
            dependency.Orientation = (GradingPointDependencyOrientation)(A.CUJ.J(194800));
            dependency.DependencyId = A.MXI.J(A.HUJ.J(146050));
            gradingPoint.AddDependencyRef(dependency);
            gradingPoint.FormulaId = Lanvemex.Components.Translations.Translator.Translate(A.HUJ.J(143297));
            gradingPoint.Symbol = A.MXI.J(A.HUJ.J(146006));
            gradingPointTable.CreateTableRow(gradingPoint);
            gradingPoint = gradingPointTable.CreateTableItem();
            gradingPoint.ConstructionInfo = A.MXI.J(A.HUJ.J(142851));
            dependency = gradingPoint.CreateDependencyRef((GradingPointDependendyKind)A.CUJ.J(194804));
            dependency.Orientation = (GradingPointDependencyOrientation)(A.CUJ.J(194808));
            dependency.DependencyId = A.MXI.J(A.HUJ.J(143242));
            gradingPoint.AddDependencyRef(dependency);
            gradingPoint.FormulaId = Lanvemex.Components.Translations.Translator.Translate(A.HUJ.J(143297));
            gradingPoint.Symbol = A.MXI.J(A.HUJ.J(142951));
            gradingPointTable.CreateTableRow(gradingPoint);
            gradingPoint = gradingPointTable.CreateTableItem();
            gradingPoint.ConstructionInfo = A.MXI.J(A.HUJ.J(142851));
            dependency = gradingPoint.CreateDependencyRef((GradingPointDependendyKind)A.CUJ.J(194812));
            dependency.Orientation = (GradingPointDependencyOrientation)(A.CUJ.J(194816));
            dependency.DependencyId = A.MXI.J(A.HUJ.J(142951));
            gradingPoint.AddDependencyRef(dependency);
            gradingPoint.FormulaId = Lanvemex.Components.Translations.Translator.Translate(A.HUJ.J(143297));
            gradingPoint.Symbol = A.MXI.J(A.HUJ.J(143242));
            gradingPointTable.CreateTableRow(gradingPoint);
            // The last five points have only a ConstructionInfo, the shared FormulaId and a
            // symbol. Their symbols are, in order, the GradingIncrementId values of the seventh to
            // eleventh lines on the second shape.
            gradingPoint = gradingPointTable.CreateTableItem();
            gradingPoint.ConstructionInfo = A.MXI.J(A.HUJ.J(142851));
            gradingPoint.FormulaId = Lanvemex.Components.Translations.Translator.Translate(A.HUJ.J(143297));
            gradingPoint.Symbol = A.MXI.J(A.HUJ.J(142962));
            gradingPointTable.CreateTableRow(gradingPoint);
            gradingPoint = gradingPointTable.CreateTableItem();
            gradingPoint.ConstructionInfo = A.MXI.J(A.HUJ.J(142851));
            gradingPoint.FormulaId = Lanvemex.Components.Translations.Translator.Translate(A.HUJ.J(143297));
            gradingPoint.Symbol = A.MXI.J(A.HUJ.J(143006));
            gradingPointTable.CreateTableRow(gradingPoint);
            gradingPoint = gradingPointTable.CreateTableItem();
            gradingPoint.ConstructionInfo = A.MXI.J(A.HUJ.J(142851));
            gradingPoint.FormulaId = Lanvemex.Components.Translations.Translator.Translate(A.HUJ.J(143297));
            gradingPoint.Symbol = A.MXI.J(A.HUJ.J(151765));
            gradingPointTable.CreateTableRow(gradingPoint);
            gradingPoint = gradingPointTable.CreateTableItem();
            gradingPoint.ConstructionInfo = A.MXI.J(A.HUJ.J(142851));
            gradingPoint.FormulaId = Lanvemex.Components.Translations.Translator.Translate(A.HUJ.J(143297));
            gradingPoint.Symbol = A.MXI.J(A.HUJ.J(142995));
            gradingPointTable.CreateTableRow(gradingPoint);
            gradingPoint = gradingPointTable.CreateTableItem();
            gradingPoint.ConstructionInfo = A.MXI.J(A.HUJ.J(142851));
            gradingPoint.FormulaId = Lanvemex.Components.Translations.Translator.Translate(A.HUJ.J(143297));
            gradingPoint.Symbol = A.MXI.J(A.HUJ.J(151732));
            gradingPointTable.CreateTableRow(gradingPoint);
            ITableRefFabricPiece fabricPieceTable;
            ITableItemRefFabricPiece fabricPiece;
            // Fabric piece section: a single row. Its Symbol is the A.HUJ.J(142851) value that the
            // second group uses as ConstructionInfo and that the second single shape uses as
            // ConstructionInfoId. Its ContourId is the seventh grading point's symbol.
            fabricPieceTable = shapeData.Grading.TableFabricPiece;
            fabricPiece = fabricPieceTable.CreateTableItem();
            // ShapeKind and LinkingRowPosition are integer casts to enums. As with the grading
            // point kinds, undefined values pass through unchecked.
            fabricPiece.ShapeKind = (SingleShapeKind)(A.CUJ.J(194820));
            fabricPiece.FormulaId = Lanvemex.Components.Translations.Translator.Translate(A.HUJ.J(143297));
            fabricPiece.ContourId = A.MXI.J(A.HUJ.J(146050));
            fabricPiece.BoundingShapeId = A.MXI.J(A.HUJ.J(143775));
            fabricPiece.LinkingRowPosition = (LinkingRowPositionKind)(A.CUJ.J(194824));
            // Two seam allowance objects are created from the fabric piece. The first is given
            // IsValid and ShapeID1, the second IsValid and ShapeID2. Each reads its own flag and
            // its own translated id expression.
            IProtectionRowsRef lowerSeamAllowance = fabricPiece.CreateSeamAllowance();
            lowerSeamAllowance.IsValid = A.CUJ.J(194828) != 0;
            lowerSeamAllowance.ShapeID1 = Lanvemex.Components.Translations.Translator.Translate(A.HUJ.J(145096));
            IProtectionRowsRef upperSeamAllowance = fabricPiece.CreateSeamAllowance();
            upperSeamAllowance.IsValid = A.CUJ.J(194832) != 0;
            upperSeamAllowance.ShapeID2 = Lanvemex.Components.Translations.Translator.Translate(A.HUJ.J(145169));
            fabricPiece.ShapeID2 = Lanvemex.Components.Translations.Translator.Translate(A.HUJ.J(145242));
            fabricPiece.Symbol = A.MXI.J(A.HUJ.J(142851));
            // Unlike the other id fields in the method, TranslationCommentContourId takes the
            // A.HUJ.J value directly, without passing it through Translate.
            fabricPiece.TranslationCommentContourId = A.HUJ.J(145315);
            fabricPieceTable.CreateTableRow(fabricPiece);
            // Looks for an existing size whose SizeSetId equals the translated size-set key. The
            // static object.Equals returns true when both arguments are null and otherwise defers
            // to the first argument's Equals, so a null SizeSetId matches only a null key.
            // FirstOrDefault stops at the first match, so if several sizes share the id, the
            // earliest is used.
            IShapeSize shapeSize = shapeData.ShapeSizes.FirstOrDefault(a => Equals(a.SizeSetId, Lanvemex.Components.Translations.Translator.Translate(A.HUJ.J(135272))));
            // When no size matches, a new one is created and given the same translated SizeSetId.
            // A later run of the lookup above then finds this size instead of creating another.
            // IsValid is set from its own A.CUJ.J flag.
            if (shapeSize is null)
            {
                shapeSize = shapeData.CreateSize(A.HUJ.J(74325));
                shapeSize.IsValid = A.CUJ.J(194836) != 0;
                shapeSize.SizeSetId = Lanvemex.Components.Translations.Translator.Translate(A.HUJ.J(135272));
            }
            ISingleShape singleShape;
            IShapeElement shapeElement;
            Key16 mirrorKey;
            ITableRefShapeLine lineTable;
            ITableItemRefShapeLine line;
            // First single shape. Any tests whether the resolved size already holds a shape whose
            // id key equals the A.CUJ.J(447056) value. If none does, the shape is built from
            // scratch; otherwise the else branch extends an existing shape's outline and line
            // table.
            if (!shapeSize.SingleShapes.Any(a => ((a.GetShapeId()).Key == A.CUJ.J(447056))))
            {
                // CreateSingleShape receives the size found or created above, so the new shape is
                // made under that size rather than under any other size in shapeData.
                singleShape = shapeData.CreateSingleShape(shapeSize);
                shapeElement = singleShape.Outline;
                singleShape.SetGenerationStep(A.CUJ.J(194840), A.CUJ.J(194844));
                singleShape.ShapeInputType = (ShapeInputType)(byte)A.CUJ.J(194848);
                // ConstructionInfoId carries the A.HUJ.J(74527) value shared by the first group of
                // dimension and grading point rows.
                singleShape.ConstructionInfoId = A.MXI.J(A.HUJ.J(74527));
                shapeElement = singleShape.Outline;
                // This create path sets MirrorType and then registers four ids with AddShapeIdRef.
                // The else path registers the same total of four ids through two SetShapeId and
                // two AddShapeIdRef calls. The line table gets four rows in both paths.
                shapeElement.MirrorType = (ShapeMirrorType)(byte)A.CUJ.J(194852);
                shapeElement.AddShapeIdRef(new Key16((ushort)A.CUJ.J(194856)));
                shapeElement.AddShapeIdRef(new Key16((ushort)A.CUJ.J(194860)));
                shapeElement.AddShapeIdRef(new Key16((ushort)A.CUJ.J(194864)));
                shapeElement.AddShapeIdRef(new Key16((ushort)A.CUJ.J(194868)));
                // Each line row gets a curve type, start, end and centre point numbers, a
                // construction line number, start and end directions, and a close point id. It
                // also gets a GradingIncrementId naming one of the four first-group grading
                // points, in the order second, fourth, first, third.
                lineTable = singleShape.TableShapeLine;
                line = lineTable.CreateTableItem();
                line.ShapeCurveTypeForMainLine = (ShapeCurveType)(byte)A.CUJ.J(194872);
                line.StartShapePoint = A.CUJ.J(194876);
                line.EndShapePoint = A.CUJ.J(194880);
                // Accuracy and ClosePointId are cast to ushort, so values outside 0 to 65535 wrap
                // in an unchecked build. The shape point and construction line fields take the int
                // unchanged.
                line.Accuracy = (ushort)A.CUJ.J(194884);
                line.CenterShapePoint = A.CUJ.J(194888);
                line.ConstructionLine = A.CUJ.J(194892);
                line.StartDirection = A.CUJ.acqt(194896);
                line.EndDirection = A.CUJ.acqt(194904);
                line.ClosePointId = (ushort)A.CUJ.J(194912);
                line.ShapeMainLineType = (ShapeMainLineType)(byte)A.CUJ.J(194916);
                line.GradingIncrementId = A.MXI.J(A.HUJ.J(143651));
                // SetS writes values under string keys that the compiler cannot check, so any
                // spelling must match wherever these keys are read. Only the first two lines of
                // this shape write the three Reference keys.
                line.SetS("Reference.LabelText", A.CUJ.J(194920));
                line.SetS("Reference.FormsetId", A.CUJ.J(194924));
                line.SetS("Reference.LineId", A.CUJ.J(194928));
                line.Symbol = A.MXI.J(A.HUJ.J(144088));
                // Each of the four lines gets a different translated tag. The third and fourth
                // tags, A.HUJ.J(136345) and A.HUJ.J(136375), are reused by several lines on the
                // second shape.
                line.TagRefKeyOrId = Lanvemex.Components.Translations.Translator.Translate(A.HUJ.J(136285));
                lineTable.CreateTableRow(line);
                line = lineTable.CreateTableItem();
                line.ShapeCurveTypeForMainLine = (ShapeCurveType)(byte)A.CUJ.J(194932);
                // The second and fourth lines set LineLocationForMainLine, and the first and third
                // leave it unset. The same pattern holds in the else branch.
                line.LineLocationForMainLine = (LineLocation)(byte)A.CUJ.J(194936);
                line.StartShapePoint = A.CUJ.J(194940);
                line.EndShapePoint = A.CUJ.J(194944);
                line.Accuracy = (ushort)A.CUJ.J(194948);
                line.CenterShapePoint = A.CUJ.J(194952);
                line.ConstructionLine = A.CUJ.J(194956);
                line.StartDirection = A.CUJ.acqt(194960);
                line.EndDirection = A.CUJ.acqt(194968);
                line.ClosePointId = (ushort)A.CUJ.J(194976);
                line.ShapeMainLineType = (ShapeMainLineType)(byte)A.CUJ.J(194980);
                line.GradingIncrementId = A.MXI.J(A.HUJ.J(143588));
                line.SetS("Reference.LabelText", A.CUJ.J(194984));
                line.SetS("Reference.FormsetId", A.CUJ.J(194988));
                line.SetS("Reference.LineId", A.CUJ.J(194992));
                line.Symbol = A.MXI.J(A.HUJ.J(144099));
                line.TagRefKeyOrId = Lanvemex.Components.Translations.Translator.Translate(A.HUJ.J(136315));
                lineTable.CreateTableRow(line);
                line = lineTable.CreateTableItem();
                line.ShapeCurveTypeForMainLine = (ShapeCurveType)(byte)A.CUJ.J(194996);
                line.StartShapePoint = A.CUJ.J(195000);
                line.EndShapePoint = A.CUJ.J(195004);
                line.CenterShapePoint = A.CUJ.J(195008);
                line.ConstructionLine = A.CUJ.J(195012);
                line.StartDirection = A.CUJ.acqt(195016);
                line.EndDirection = A.CUJ.acqt(195024);
                line.ClosePointId = (ushort)A.CUJ.J(195032);
                line.ShapeMainLineType = (ShapeMainLineType)(byte)A.CUJ.J(195036);
                // The third and fourth lines set GradingReferenceId to one shared translated value
                // and write no SetS keys. They also leave Accuracy unset, unlike the first two
                // lines.
                line.GradingReferenceId = Lanvemex.Components.Translations.Translator.Translate(A.HUJ.J(145485));
                line.GradingIncrementId = A.MXI.J(A.HUJ.J(143744));
                line.Symbol = A.MXI.J(A.HUJ.J(144132));
                line.TagRefKeyOrId = Lanvemex.Components.Translations.Translator.Translate(A.HUJ.J(136345));
                lineTable.CreateTableRow(line);
                line = lineTable.CreateTableItem();
                line.ShapeCurveTypeForMainLine = (ShapeCurveType)(byte)A.CUJ.J(195040);
                line.LineLocationForMainLine = (LineLocation)(byte)A.CUJ.J(195044);
                line.StartShapePoint = A.CUJ.J(195048);
                line.EndShapePoint = A.CUJ.J(195052);
                line.CenterShapePoint = A.CUJ.J(195056);
                line.ConstructionLine = A.CUJ.J(195060);
                line.StartDirection = A.CUJ.acqt(195064);
                line.EndDirection = A.CUJ.acqt(195072);
                line.ClosePointId = (ushort)A.CUJ.J(195080);
                line.ShapeMainLineType = (ShapeMainLineType)(byte)A.CUJ.J(195084);
                line.GradingReferenceId = Lanvemex.Components.Translations.Translator.Translate(A.HUJ.J(145485));
                line.GradingIncrementId = A.MXI.J(A.HUJ.J(143597));
                line.Symbol = A.MXI.J(A.HUJ.J(144143));
                line.TagRefKeyOrId = Lanvemex.Components.Translations.Translator.Translate(A.HUJ.J(136375));
                lineTable.CreateTableRow(line);
            }
            else
            {
                // Else path: the shape is fetched with FirstOrDefault using the A.CUJ.J(447060)
                // value as the key. If no shape in the size has that key, singleShape is null and
                // reading Outline on the next line throws NullReferenceException.
                singleShape = shapeSize.SingleShapes.FirstOrDefault(a => (a.GetShapeId()).Key == A.CUJ.J(447060));
                shapeElement = singleShape.Outline;
                // mirrorKey is the first entry of the outline's internal data whose Key leaves the
                // given remainder after division by the given divisor. With a divisor of 10 and a
                // remainder of 3, for example, a key of 23 matches and 24 does not. If nothing
                // matches, FirstOrDefault yields the default Key16.
                mirrorKey = shapeElement.GetShapeElementInternalData().FirstOrDefault(a => a.Key % A.CUJ.J(447064) == A.CUJ.J(447068));
                // Both SetShapeId calls use the one mirrorKey found above, so the search runs
                // once. Each call also passes a new Key16 and its own A.CUJ.J flag.
                shapeElement.SetShapeId(new Key16((ushort)A.CUJ.J(195088)), mirrorKey, A.CUJ.J(195092) != 0);
                shapeElement.SetShapeId(new Key16((ushort)A.CUJ.J(195096)), mirrorKey, A.CUJ.J(195100) != 0);
                shapeElement.AddShapeIdRef(new Key16((ushort)A.CUJ.J(195104)));
                shapeElement.AddShapeIdRef(new Key16((ushort)A.CUJ.J(195108)));
                // The four line rows rebuilt here match the create path one for one in symbols,
                // tags, grading increments and which fields are set. Only their A.CUJ inputs
                // differ, so a symbol or tag change in one path needs the same change in the
                // other.
                lineTable = singleShape.TableShapeLine;
                line = lineTable.CreateTableItem();
                line.ShapeCurveTypeForMainLine = (ShapeCurveType)(byte)A.CUJ.J(195112);
                line.StartShapePoint = A.CUJ.J(195116);
                line.EndShapePoint = A.CUJ.J(195120);
                line.Accuracy = (ushort)A.CUJ.J(195124);
                line.CenterShapePoint = A.CUJ.J(195128);
                line.ConstructionLine = A.CUJ.J(195132);
                line.StartDirection = A.CUJ.acqt(195136);
                line.EndDirection = A.CUJ.acqt(195144);
                line.ClosePointId = (ushort)A.CUJ.J(195152);
                line.ShapeMainLineType = (ShapeMainLineType)(byte)A.CUJ.J(195156);
                line.GradingIncrementId = A.MXI.J(A.HUJ.J(143651));
                line.SetS("Reference.LabelText", A.CUJ.J(195160));
                line.SetS("Reference.FormsetId", A.CUJ.J(195164));
                line.SetS("Reference.LineId", A.CUJ.J(195168));
                line.Symbol = A.MXI.J(A.HUJ.J(144088));
                line.TagRefKeyOrId = Lanvemex.Components.Translations.Translator.Translate(A.HUJ.J(136285));
                lineTable.CreateTableRow(line);
                line = lineTable.CreateTableItem();
                line.ShapeCurveTypeForMainLine = (ShapeCurveType)(byte)A.CUJ.J(195172);
                line.LineLocationForMainLine = (LineLocation)(byte)A.CUJ.J(195176);
                line.StartShapePoint = A.CUJ.J(195180);
                line.EndShapePoint = A.CUJ.J(195184);
                line.Accuracy = (ushort)A.CUJ.J(195188);
                line.CenterShapePoint = A.CUJ.J(195192);
                line.ConstructionLine = A.CUJ.J(195196);
                line.StartDirection = A.CUJ.acqt(195200);
                line.EndDirection = A.CUJ.acqt(195208);
                line.ClosePointId = (ushort)A.CUJ.J(195216);
                line.ShapeMainLineType = (ShapeMainLineType)(byte)A.CUJ.J(195220);
                line.GradingIncrementId = A.MXI.J(A.HUJ.J(143588));
                line.SetS("Reference.LabelText", A.CUJ.J(195224));
                line.SetS("Reference.FormsetId", A.CUJ.J(195228));
                line.SetS("Reference.LineId", A.CUJ.J(195232));
                line.Symbol = A.MXI.J(A.HUJ.J(144099));
                line.TagRefKeyOrId = Lanvemex.Components.Translations.Translator.Translate(A.HUJ.J(136315));
                lineTable.CreateTableRow(line);
                line = lineTable.CreateTableItem();
                line.ShapeCurveTypeForMainLine = (ShapeCurveType)(byte)A.CUJ.J(195236);
                line.StartShapePoint = A.CUJ.J(195240);
                line.EndShapePoint = A.CUJ.J(195244);
                line.CenterShapePoint = A.CUJ.J(195248);
                line.ConstructionLine = A.CUJ.J(195252);
                line.StartDirection = A.CUJ.acqt(195256);
                line.EndDirection = A.CUJ.acqt(195264);
                line.ClosePointId = (ushort)A.CUJ.J(195272);
                line.ShapeMainLineType = (ShapeMainLineType)(byte)A.CUJ.J(195276);
                line.GradingReferenceId = Lanvemex.Components.Translations.Translator.Translate(A.HUJ.J(145485));
                line.GradingIncrementId = A.MXI.J(A.HUJ.J(143744));
                line.Symbol = A.MXI.J(A.HUJ.J(144132));
                line.TagRefKeyOrId = Lanvemex.Components.Translations.Translator.Translate(A.HUJ.J(136345));
                lineTable.CreateTableRow(line);
                line = lineTable.CreateTableItem();
                line.ShapeCurveTypeForMainLine = (ShapeCurveType)(byte)A.CUJ.J(195280);
                line.LineLocationForMainLine = (LineLocation)(byte)A.CUJ.J(195284);
                line.StartShapePoint = A.CUJ.J(195288);
                line.EndShapePoint = A.CUJ.J(195292);
                line.CenterShapePoint = A.CUJ.J(195296);
                line.ConstructionLine = A.CUJ.J(195300);
                line.StartDirection = A.CUJ.acqt(195304);
                line.EndDirection = A.CUJ.acqt(195312);
                line.ClosePointId = (ushort)A.CUJ.J(195320);
                line.ShapeMainLineType = (ShapeMainLineType)(byte)A.CUJ.J(195324);
                line.GradingReferenceId = Lanvemex.Components.Translations.Translator.Translate(A.HUJ.J(145485));
                line.GradingIncrementId = A.MXI.J(A.HUJ.J(143597));
                line.Symbol = A.MXI.J(A.HUJ.J(144143));
                line.TagRefKeyOrId = Lanvemex.Components.Translations.Translator.Translate(A.HUJ.J(136375));
                lineTable.CreateTableRow(line);
            }
            ITableRefShapeMark markTable;
            ITableItemRefShapeMark mark;
            // Second single shape, keyed by the A.CUJ.J(447072) value and built under the same
            // size. It follows the same create-or-extend split as the first shape, with eleven
            // ids, eleven line rows and five marks in both paths.
            if (!shapeSize.SingleShapes.Any(a => ((a.GetShapeId()).Key == A.CUJ.J(447072))))
            {
                singleShape = shapeData.CreateSingleShape(shapeSize);
                shapeElement = singleShape.Outline;
                singleShape.SetGenerationStep(A.CUJ.J(195328), A.CUJ.J(195332));
                singleShape.ShapeInputType = (ShapeInputType)(byte)A.CUJ.J(195336);
                // ConstructionInfoId is A.HUJ.J(142851), the value used by the second group of
                // dimension and grading point rows and by the fabric piece Symbol.
                singleShape.ConstructionInfoId = A.MXI.J(A.HUJ.J(142851));
                shapeElement = singleShape.Outline;
                // The create path sets MirrorType and registers eleven ids. The else path reaches
                // the same eleven through five SetShapeId and six AddShapeIdRef calls.
                shapeElement.MirrorType = (ShapeMirrorType)(byte)A.CUJ.J(195340);
                shapeElement.AddShapeIdRef(new Key16((ushort)A.CUJ.J(195344)));
                shapeElement.AddShapeIdRef(new Key16((ushort)A.CUJ.J(195348)));
                shapeElement.AddShapeIdRef(new Key16((ushort)A.CUJ.J(195352)));
                shapeElement.AddShapeIdRef(new Key16((ushort)A.CUJ.J(195356)));
                shapeElement.AddShapeIdRef(new Key16((ushort)A.CUJ.J(195360)));
                shapeElement.AddShapeIdRef(new Key16((ushort)A.CUJ.J(195364)));
                shapeElement.AddShapeIdRef(new Key16((ushort)A.CUJ.J(195368)));
                shapeElement.AddShapeIdRef(new Key16((ushort)A.CUJ.J(195372)));
                shapeElement.AddShapeIdRef(new Key16((ushort)A.CUJ.J(195376)));
                shapeElement.AddShapeIdRef(new Key16((ushort)A.CUJ.J(195380)));
                shapeElement.AddShapeIdRef(new Key16((ushort)A.CUJ.J(195384)));
                lineTable = singleShape.TableShapeLine;
                line = lineTable.CreateTableItem();
                line.ShapeCurveTypeForMainLine = (ShapeCurveType)(byte)A.CUJ.J(195388);
                line.StartShapePoint = A.CUJ.J(195392);
                line.EndShapePoint = A.CUJ.J(195396);
                line.CenterShapePoint = A.CUJ.J(195400);
                line.ConstructionLine = A.CUJ.J(195404);
                line.StartDirection = A.CUJ.acqt(195408);
                line.EndDirection = A.CUJ.acqt(195416);
                line.ClosePointId = (ushort)A.CUJ.J(195424);
                // None of the first six lines sets ShapeMainLineType or ConstructionLineId. Their
                // GradingIncrementId values are the symbols of grading points six to eleven, one
                // per line in order.
                line.GradingIncrementId = A.MXI.J(A.HUJ.J(146028));
                line.Symbol = A.MXI.J(A.HUJ.J(141905));
                lineTable.CreateTableRow(line);
                line = lineTable.CreateTableItem();
                line.ShapeCurveTypeForMainLine = (ShapeCurveType)(byte)A.CUJ.J(195428);
                line.StartShapePoint = A.CUJ.J(195432);
                line.EndShapePoint = A.CUJ.J(195436);
                line.CenterShapePoint = A.CUJ.J(195440);
                line.ConstructionLine = A.CUJ.J(195444);
                line.StartDirection = A.CUJ.acqt(195448);
                line.EndDirection = A.CUJ.acqt(195456);
                line.ClosePointId = (ushort)A.CUJ.J(195464);
                line.GradingIncrementId = A.MXI.J(A.HUJ.J(146050));
                // IsInput is set only on the second and fourth lines, in both paths. Every other
                // line leaves it unset.
                line.IsInput = A.CUJ.J(195468) != 0;
                line.Symbol = A.MXI.J(A.HUJ.J(141965));
                lineTable.CreateTableRow(line);
                line = lineTable.CreateTableItem();
                line.ShapeCurveTypeForMainLine = (ShapeCurveType)(byte)A.CUJ.J(195472);
                line.LineLocationForMainLine = (LineLocation)(byte)A.CUJ.J(195476);
                line.StartShapePoint = A.CUJ.J(195480);
                line.EndShapePoint = A.CUJ.J(195484);
                line.CenterShapePoint = A.CUJ.J(195488);
                line.ConstructionLine = A.CUJ.J(195492);
                line.StartDirection = A.CUJ.acqt(195496);
                line.EndDirection = A.CUJ.acqt(195504);
                line.ClosePointId = (ushort)A.CUJ.J(195512);
                line.GradingIncrementId = A.MXI.J(A.HUJ.J(146039));
                line.Symbol = A.MXI.J(A.HUJ.J(141935));
                // Tags are shared between lines here. The third and fourth lines use one tag, the
                // seventh and ninth use another, and the eighth, tenth and eleventh use a third.
                // The first two lines get no tag.
                line.TagRefKeyOrId = Lanvemex.Components.Translations.Translator.Translate(A.HUJ.J(141946));
                lineTable.CreateTableRow(line);
                line = lineTable.CreateTableItem();
                line.ShapeCurveTypeForMainLine = (ShapeCurveType)(byte)A.CUJ.J(195516);
                line.LineLocationForMainLine = (LineLocation)(byte)A.CUJ.J(195520);
                line.StartShapePoint = A.CUJ.J(195524);
                line.EndShapePoint = A.CUJ.J(195528);
                line.CenterShapePoint = A.CUJ.J(195532);
                line.ConstructionLine = A.CUJ.J(195536);
                line.StartDirection = A.CUJ.acqt(195540);
                line.EndDirection = A.CUJ.acqt(195548);
                line.ClosePointId = (ushort)A.CUJ.J(195556);
                line.GradingIncrementId = A.MXI.J(A.HUJ.J(146006));
                line.IsInput = A.CUJ.J(195560) != 0;
                line.Symbol = A.MXI.J(A.HUJ.J(141976));
                line.TagRefKeyOrId = Lanvemex.Components.Translations.Translator.Translate(A.HUJ.J(141946));
                lineTable.CreateTableRow(line);
                line = lineTable.CreateTableItem();
                line.ShapeCurveTypeForMainLine = (ShapeCurveType)(byte)A.CUJ.J(195564);
                line.StartShapePoint = A.CUJ.J(195568);
                line.EndShapePoint = A.CUJ.J(195572);
                line.CenterShapePoint = A.CUJ.J(195576);
                line.ConstructionLine = A.CUJ.J(195580);
                line.StartDirection = A.CUJ.acqt(195584);
                line.EndDirection = A.CUJ.acqt(195592);
                line.ClosePointId = (ushort)A.CUJ.J(195600);
                line.GradingIncrementId = A.MXI.J(A.HUJ.J(142951));
                line.Symbol = A.MXI.J(A.HUJ.J(144173));
                line.TagRefKeyOrId = Lanvemex.Components.Translations.Translator.Translate(A.HUJ.J(135659));
                lineTable.CreateTableRow(line);
                line = lineTable.CreateTableItem();
                line.ShapeCurveTypeForMainLine = (ShapeCurveType)(byte)A.CUJ.J(195604);
                line.LineLocationForMainLine = (LineLocation)(byte)A.CUJ.J(195608);
                line.StartShapePoint = A.CUJ.J(195612);
                line.EndShapePoint = A.CUJ.J(195616);
                line.CenterShapePoint = A.CUJ.J(195620);
                line.ConstructionLine = A.CUJ.J(195624);
                line.StartDirection = A.CUJ.acqt(195628);
                line.EndDirection = A.CUJ.acqt(195636);
                line.ClosePointId = (ushort)A.CUJ.J(195644);
                line.GradingIncrementId = A.MXI.J(A.HUJ.J(143242));
                line.Symbol = A.MXI.J(A.HUJ.J(144203));
                line.TagRefKeyOrId = Lanvemex.Components.Translations.Translator.Translate(A.HUJ.J(135719));
                lineTable.CreateTableRow(line);
                line = lineTable.CreateTableItem();
                line.ShapeCurveTypeForMainLine = (ShapeCurveType)(byte)A.CUJ.J(195648);
                line.StartShapePoint = A.CUJ.J(195652);
                line.EndShapePoint = A.CUJ.J(195656);
                line.CenterShapePoint = A.CUJ.J(195660);
                line.ConstructionLine = A.CUJ.J(195664);
                line.StartDirection = A.CUJ.acqt(195668);
                line.EndDirection = A.CUJ.acqt(195676);
                line.ClosePointId = (ushort)A.CUJ.J(195684);
                // From the seventh line on, ShapeMainLineType is set. Every one of these lines
                // except the eighth also gets a ConstructionLineId, built from a ushort cast that
                // wraps the same way as the other Key16 values.
                line.ShapeMainLineType = (ShapeMainLineType)(byte)A.CUJ.J(195688);
                line.GradingIncrementId = A.MXI.J(A.HUJ.J(142962));
                line.ConstructionLineId = new Key16((ushort)A.CUJ.J(195692));
                line.Symbol = A.MXI.J(A.HUJ.J(145653));
                line.TagRefKeyOrId = Lanvemex.Components.Translations.Translator.Translate(A.HUJ.J(136345));
                lineTable.CreateTableRow(line);
                line = lineTable.CreateTableItem();
                line.ShapeCurveTypeForMainLine = (ShapeCurveType)(byte)A.CUJ.J(195696);
                line.LineLocationForMainLine = (LineLocation)(byte)A.CUJ.J(195700);
                line.StartShapePoint = A.CUJ.J(195704);
                line.EndShapePoint = A.CUJ.J(195708);
                line.CenterShapePoint = A.CUJ.J(195712);
                line.ConstructionLine = A.CUJ.J(195716);
                line.StartDirection = A.CUJ.acqt(195720);
                line.EndDirection = A.CUJ.acqt(195728);
                line.ClosePointId = (ushort)A.CUJ.J(195736);
                line.ShapeMainLineType = (ShapeMainLineType)(byte)A.CUJ.J(195740);
                line.GradingIncrementId = A.MXI.J(A.HUJ.J(143006));
                line.Symbol = A.MXI.J(A.HUJ.J(145664));
                line.TagRefKeyOrId = Lanvemex.Components.Translations.Translator.Translate(A.HUJ.J(136375));
                lineTable.CreateTableRow(line);
                line = lineTable.CreateTableItem();
                line.ShapeCurveTypeForMainLine = (ShapeCurveType)(byte)A.CUJ.J(195744);
                line.StartShapePoint = A.CUJ.J(195748);
                line.EndShapePoint = A.CUJ.J(195752);
                line.CenterShapePoint = A.CUJ.J(195756);
                line.ConstructionLine = A.CUJ.J(195760);
                line.StartDirection = A.CUJ.acqt(195764);
                line.EndDirection = A.CUJ.acqt(195772);
                line.ClosePointId = (ushort)A.CUJ.J(195780);
                line.ShapeMainLineType = (ShapeMainLineType)(byte)A.CUJ.J(195784);
                line.GradingIncrementId = A.MXI.J(A.HUJ.J(151765));
                line.ConstructionLineId = new Key16((ushort)A.CUJ.J(195788));
                line.Symbol = A.MXI.J(A.HUJ.J(152270));
                line.TagRefKeyOrId = Lanvemex.Components.Translations.Translator.Translate(A.HUJ.J(136345));
                lineTable.CreateTableRow(line);
                line = lineTable.CreateTableItem();
                line.ShapeCurveTypeForMainLine = (ShapeCurveType)(byte)A.CUJ.J(195792);
                line.LineLocationForMainLine = (LineLocation)(byte)A.CUJ.J(195796);
                line.StartShapePoint = A.CUJ.J(195800);
                line.EndShapePoint = A.CUJ.J(195804);
                line.CenterShapePoint = A.CUJ.J(195808);
                line.ConstructionLine = A.CUJ.J(195812);
                line.StartDirection = A.CUJ.acqt(195816);
                line.EndDirection = A.CUJ.acqt(195824);
                line.ClosePointId = (ushort)A.CUJ.J(195832);
                line.ShapeMainLineType = (ShapeMainLineType)(byte)A.CUJ.J(195836);
                line.GradingIncrementId = A.MXI.J(A.HUJ.J(142995));
                line.ConstructionLineId = new Key16((ushort)A.CUJ.J(195840));
                line.Symbol = A.MXI.J(A.HUJ.J(145675));
                line.TagRefKeyOrId = Lanvemex.Components.Translations.Translator.Translate(A.HUJ.J(136375));
                lineTable.CreateTableRow(line);
                line = lineTable.CreateTableItem();
                line.ShapeCurveTypeForMainLine = (ShapeCurveType)(byte)A.CUJ.J(195844);
                line.LineLocationForMainLine = (LineLocation)(byte)A.CUJ.J(195848);
                line.StartShapePoint = A.CUJ.J(195852);
                line.EndShapePoint = A.CUJ.J(195856);
                line.CenterShapePoint = A.CUJ.J(195860);
                line.ConstructionLine = A.CUJ.J(195864);
                line.StartDirection = A.CUJ.acqt(195868);
                line.EndDirection = A.CUJ.acqt(195876);
                line.ClosePointId = (ushort)A.CUJ.J(195884);
                line.ShapeMainLineType = (ShapeMainLineType)(byte)A.CUJ.J(195888);
                line.GradingIncrementId = A.MXI.J(A.HUJ.J(151732));
                line.ConstructionLineId = new Key16((ushort)A.CUJ.J(195892));
                line.Symbol = A.MXI.J(A.HUJ.J(152292));
                line.TagRefKeyOrId = Lanvemex.Components.Translations.Translator.Translate(A.HUJ.J(136375));
                lineTable.CreateTableRow(line);
                // Mark table. The first mark is a side mark with a colour, a content kind and
                // text, and its GradingIncrementId is the fifth grading point's symbol. The other
                // four are typed line marks; they share NewPart and GradingIncrementId and differ
                // in type, line position, colour, SvgRect, XConstrcLine and symbol.
                markTable = singleShape.TableShapeMark;
                mark = markTable.CreateTableItem();
                mark.SideName = (ShapeSide)(byte)A.CUJ.J(195896);
                mark.MarkColor = A.CUJ.J(195900);
                mark.GradingIncrementId = A.MXI.J(A.HUJ.J(146070));
                mark.MarkContentKind = (MarkContentKind)(byte)A.CUJ.J(195904);
                // MarkText is read through A.SXR.J rather than through A.MXI.J, the call used for
                // every symbol in this method.
                mark.MarkText = A.SXR.J(A.HUJ.J(141987));
                mark.Symbol = A.MXI.J(A.HUJ.J(66254));
                markTable.CreateTableRow(mark);
                mark = markTable.CreateTableItem();
                mark.MarkType = (ShapeMarkKind)(byte)A.CUJ.J(195908);
                mark.MarkLinePosition = (ShapeMarkLinePos)(byte)A.CUJ.J(195912);
                mark.NewPart = Lanvemex.Components.Translations.Translator.Translate(A.HUJ.J(145686));
                mark.MarkColor = A.CUJ.J(195916);
                // SvgRect and XConstrcLine are each built from two values passed straight to the
                // Position constructor: doubles read with A.CUJ.acqt and ints read with A.CUJ.J.
                mark.SvgRect = new Position<double>(A.CUJ.acqt(195920), A.CUJ.acqt(195928));
                // The four line marks share the A.HUJ.J(62417) increment, which is not the symbol
                // of any grading point added in this method, unlike the first mark's increment.
                mark.GradingIncrementId = A.MXI.J(A.HUJ.J(62417));
                mark.XConstrcLine = new Position<int>(A.CUJ.J(195936), A.CUJ.J(195940));
                mark.Symbol = A.MXI.J(A.HUJ.J(142479));
                markTable.CreateTableRow(mark);
                mark = markTable.CreateTableItem();
                mark.MarkType = (ShapeMarkKind)(byte)A.CUJ.J(195944);
                mark.MarkLinePosition = (ShapeMarkLinePos)(byte)A.CUJ.J(195948);
                mark.NewPart = Lanvemex.Components.Translations.Translator.Translate(A.HUJ.J(145686));
                mark.MarkColor = A.CUJ.J(195952);
                mark.SvgRect = new Position<double>(A.CUJ.acqt(195956), A.CUJ.acqt(195964));
                mark.GradingIncrementId = A.MXI.J(A.HUJ.J(62417));
                mark.XConstrcLine = new Position<int>(A.CUJ.J(195972), A.CUJ.J(195976));
                mark.Symbol = A.MXI.J(A.HUJ.J(145759));
                markTable.CreateTableRow(mark);
                mark = markTable.CreateTableItem();
                mark.MarkType = (ShapeMarkKind)(byte)A.CUJ.J(195980);
                mark.MarkLinePosition = (ShapeMarkLinePos)(byte)A.CUJ.J(195984);
                mark.NewPart = Lanvemex.Components.Translations.Translator.Translate(A.HUJ.J(145686));
                mark.MarkColor = A.CUJ.J(195988);
                mark.SvgRect = new Position<double>(A.CUJ.acqt(195992), A.CUJ.acqt(196000));
                mark.GradingIncrementId = A.MXI.J(A.HUJ.J(62417));
                mark.XConstrcLine = new Position<int>(A.CUJ.J(196008), A.CUJ.J(196012));
                mark.Symbol = A.MXI.J(A.HUJ.J(149259));
                markTable.CreateTableRow(mark);
                mark = markTable.CreateTableItem();
                mark.MarkType = (ShapeMarkKind)(byte)A.CUJ.J(196016);
                mark.MarkLinePosition = (ShapeMarkLinePos)(byte)A.CUJ.J(196020);
                mark.NewPart = Lanvemex.Components.Translations.Translator.Translate(A.HUJ.J(145686));
                mark.MarkColor = A.CUJ.J(196024);
                mark.SvgRect = new Position<double>(A.CUJ.acqt(196028), A.CUJ.acqt(196036));
                mark.GradingIncrementId = A.MXI.J(A.HUJ.J(62417));
                mark.XConstrcLine = new Position<int>(A.CUJ.J(196044), A.CUJ.J(196048));
                mark.Symbol = A.MXI.J(A.HUJ.J(152303));
                markTable.CreateTableRow(mark);
            }
            else
            {
                // Else path for the second shape: the existing shape is fetched by the
                // A.CUJ.J(447076) key. As with the first shape, a missing match leaves singleShape
                // null, and the Outline read below would throw.
                singleShape = shapeSize.SingleShapes.FirstOrDefault(a => (a.GetShapeId()).Key == A.CUJ.J(447076));
                shapeElement = singleShape.Outline;
                // mirrorKey is found with the same remainder test as the first shape, using its
                // own divisor and remainder values. The default Key16 is used when no entry of the
                // internal data matches.
                mirrorKey = shapeElement.GetShapeElementInternalData().FirstOrDefault(a => a.Key % A.CUJ.J(447080) == A.CUJ.J(447084));
                // All five SetShapeId calls share the one mirrorKey. The six AddShapeIdRef calls
                // that follow bring the total to the eleven ids of the create path.
                shapeElement.SetShapeId(new Key16((ushort)A.CUJ.J(196052)), mirrorKey, A.CUJ.J(196056) != 0);
                shapeElement.SetShapeId(new Key16((ushort)A.CUJ.J(196060)), mirrorKey, A.CUJ.J(196064) != 0);
                shapeElement.SetShapeId(new Key16((ushort)A.CUJ.J(196068)), mirrorKey, A.CUJ.J(196072) != 0);
                shapeElement.SetShapeId(new Key16((ushort)A.CUJ.J(196076)), mirrorKey, A.CUJ.J(196080) != 0);
                shapeElement.SetShapeId(new Key16((ushort)A.CUJ.J(196084)), mirrorKey, A.CUJ.J(196088) != 0);
                shapeElement.AddShapeIdRef(new Key16((ushort)A.CUJ.J(196092)));
                shapeElement.AddShapeIdRef(new Key16((ushort)A.CUJ.J(196096)));
                shapeElement.AddShapeIdRef(new Key16((ushort)A.CUJ.J(196100)));
                shapeElement.AddShapeIdRef(new Key16((ushort)A.CUJ.J(196104)));
                shapeElement.AddShapeIdRef(new Key16((ushort)A.CUJ.J(196108)));
                shapeElement.AddShapeIdRef(new Key16((ushort)A.CUJ.J(196112)));
                // The eleven lines rebuilt here repeat the create path field for field: the same
                // symbols, tags, GradingIncrementId values, IsInput lines and ConstructionLineId
                // lines. Only the A.CUJ inputs differ.
                lineTable = singleShape.TableShapeLine;
                line = lineTable.CreateTableItem();
                line.ShapeCurveTypeForMainLine = (ShapeCurveType)(byte)A.CUJ.J(196116);
                line.StartShapePoint = A.CUJ.J(196120);
                line.EndShapePoint = A.CUJ.J(196124);
                line.CenterShapePoint = A.CUJ.J(196128);
                line.ConstructionLine = A.CUJ.J(196132);
                line.StartDirection = A.CUJ.acqt(196136);
                line.EndDirection = A.CUJ.acqt(196144);
                line.ClosePointId = (ushort)A.CUJ.J(196152);
                line.GradingIncrementId = A.MXI.J(A.HUJ.J(146028));
                line.Symbol = A.MXI.J(A.HUJ.J(141905));
                lineTable.CreateTableRow(line);
                line = lineTable.CreateTableItem();
                line.ShapeCurveTypeForMainLine = (ShapeCurveType)(byte)A.CUJ.J(196156);
                line.StartShapePoint = A.CUJ.J(196160);
                line.EndShapePoint = A.CUJ.J(196164);
                line.CenterShapePoint = A.CUJ.J(196168);
                line.ConstructionLine = A.CUJ.J(196172);
                line.StartDirection = A.CUJ.acqt(196176);
                line.EndDirection = A.CUJ.acqt(196184);
                line.ClosePointId = (ushort)A.CUJ.J(196192);
                line.GradingIncrementId = A.MXI.J(A.HUJ.J(146050));
                line.IsInput = A.CUJ.J(196196) != 0;
                line.Symbol = A.MXI.J(A.HUJ.J(141965));
                lineTable.CreateTableRow(line);
                line = lineTable.CreateTableItem();
                line.ShapeCurveTypeForMainLine = (ShapeCurveType)(byte)A.CUJ.J(196200);
                line.LineLocationForMainLine = (LineLocation)(byte)A.CUJ.J(196204);
                line.StartShapePoint = A.CUJ.J(196208);
                line.EndShapePoint = A.CUJ.J(196212);
                line.CenterShapePoint = A.CUJ.J(196216);
                line.ConstructionLine = A.CUJ.J(196220);
                line.StartDirection = A.CUJ.acqt(196224);
                line.EndDirection = A.CUJ.acqt(196232);
                line.ClosePointId = (ushort)A.CUJ.J(196240);
                line.GradingIncrementId = A.MXI.J(A.HUJ.J(146039));
                line.Symbol = A.MXI.J(A.HUJ.J(141935));
                line.TagRefKeyOrId = Lanvemex.Components.Translations.Translator.Translate(A.HUJ.J(141946));
                lineTable.CreateTableRow(line);
                line = lineTable.CreateTableItem();
                line.ShapeCurveTypeForMainLine = (ShapeCurveType)(byte)A.CUJ.J(196244);
                line.LineLocationForMainLine = (LineLocation)(byte)A.CUJ.J(196248);
                line.StartShapePoint = A.CUJ.J(196252);
                line.EndShapePoint = A.CUJ.J(196256);
                line.CenterShapePoint = A.CUJ.J(196260);
                line.ConstructionLine = A.CUJ.J(196264);
                line.StartDirection = A.CUJ.acqt(196268);
                line.EndDirection = A.CUJ.acqt(196276);
                line.ClosePointId = (ushort)A.CUJ.J(196284);
                line.GradingIncrementId = A.MXI.J(A.HUJ.J(146006));
                line.IsInput = A.CUJ.J(196288) != 0;
                line.Symbol = A.MXI.J(A.HUJ.J(141976));
                line.TagRefKeyOrId = Lanvemex.Components.Translations.Translator.Translate(A.HUJ.J(141946));
                lineTable.CreateTableRow(line);
                line = lineTable.CreateTableItem();
                line.ShapeCurveTypeForMainLine = (ShapeCurveType)(byte)A.CUJ.J(196292);
                line.StartShapePoint = A.CUJ.J(196296);
                line.EndShapePoint = A.CUJ.J(196300);
                line.CenterShapePoint = A.CUJ.J(196304);
                line.ConstructionLine = A.CUJ.J(196308);
                line.StartDirection = A.CUJ.acqt(196312);
                line.EndDirection = A.CUJ.acqt(196320);
                line.ClosePointId = (ushort)A.CUJ.J(196328);
                line.GradingIncrementId = A.MXI.J(A.HUJ.J(142951));
                line.Symbol = A.MXI.J(A.HUJ.J(144173));
                line.TagRefKeyOrId = Lanvemex.Components.Translations.Translator.Translate(A.HUJ.J(135659));
                lineTable.CreateTableRow(line);
                line = lineTable.CreateTableItem();
                line.ShapeCurveTypeForMainLine = (ShapeCurveType)(byte)A.CUJ.J(196332);
                line.LineLocationForMainLine = (LineLocation)(byte)A.CUJ.J(196336);
                line.StartShapePoint = A.CUJ.J(196340);
                line.EndShapePoint = A.CUJ.J(196344);
                line.CenterShapePoint = A.CUJ.J(196348);
                line.ConstructionLine = A.CUJ.J(196352);
                line.StartDirection = A.CUJ.acqt(196356);
                line.EndDirection = A.CUJ.acqt(196364);
                line.ClosePointId = (ushort)A.CUJ.J(196372);
                line.GradingIncrementId = A.MXI.J(A.HUJ.J(143242));
                line.Symbol = A.MXI.J(A.HUJ.J(144203));
                line.TagRefKeyOrId = Lanvemex.Components.Translations.Translator.Translate(A.HUJ.J(135719));
                lineTable.CreateTableRow(line);
                line = lineTable.CreateTableItem();
                line.ShapeCurveTypeForMainLine = (ShapeCurveType)(byte)A.CUJ.J(196376);
                line.StartShapePoint = A.CUJ.J(196380);
                line.EndShapePoint = A.CUJ.J(196384);
                line.CenterShapePoint = A.CUJ.J(196388);
                line.ConstructionLine = A.CUJ.J(196392);
                line.StartDirection = A.CUJ.acqt(196396);
                line.EndDirection = A.CUJ.acqt(196404);
                line.ClosePointId = (ushort)A.CUJ.J(196412);
                line.ShapeMainLineType = (ShapeMainLineType)(byte)A.CUJ.J(196416);
                line.GradingIncrementId = A.MXI.J(A.HUJ.J(142962));
                line.ConstructionLineId = new Key16((ushort)A.CUJ.J(196420));
                line.Symbol = A.MXI.J(A.HUJ.J(145653));
                line.TagRefKeyOrId = Lanvemex.Components.Translations.Translator.Translate(A.HUJ.J(136345));
                lineTable.CreateTableRow(line);
                line = lineTable.CreateTableItem();
                line.ShapeCurveTypeForMainLine = (ShapeCurveType)(byte)A.CUJ.J(196424);
                line.LineLocationForMainLine = (LineLocation)(byte)A.CUJ.J(196428);
                line.StartShapePoint = A.CUJ.J(196432);
                line.EndShapePoint = A.CUJ.J(196436);
                line.CenterShapePoint = A.CUJ.J(196440);
                line.ConstructionLine = A.CUJ.J(196444);
                line.StartDirection = A.CUJ.acqt(196448);
                line.EndDirection = A.CUJ.acqt(196456);
                line.ClosePointId = (ushort)A.CUJ.J(196464);
                line.ShapeMainLineType = (ShapeMainLineType)(byte)A.CUJ.J(196468);
                line.GradingIncrementId = A.MXI.J(A.HUJ.J(143006));
                line.Symbol = A.MXI.J(A.HUJ.J(145664));
                line.TagRefKeyOrId = Lanvemex.Components.Translations.Translator.Translate(A.HUJ.J(136375));
                lineTable.CreateTableRow(line);
                line = lineTable.CreateTableItem();
                line.ShapeCurveTypeForMainLine = (ShapeCurveType)(byte)A.CUJ.J(196472);
                line.StartShapePoint = A.CUJ.J(196476);
                line.EndShapePoint = A.CUJ.J(196480);
                line.CenterShapePoint = A.CUJ.J(196484);
                line.ConstructionLine = A.CUJ.J(196488);
                line.StartDirection = A.CUJ.acqt(196492);
                line.EndDirection = A.CUJ.acqt(196500);
                line.ClosePointId = (ushort)A.CUJ.J(196508);
                line.ShapeMainLineType = (ShapeMainLineType)(byte)A.CUJ.J(196512);
                line.GradingIncrementId = A.MXI.J(A.HUJ.J(151765));
                line.ConstructionLineId = new Key16((ushort)A.CUJ.J(196516));
                line.Symbol = A.MXI.J(A.HUJ.J(152270));
                line.TagRefKeyOrId = Lanvemex.Components.Translations.Translator.Translate(A.HUJ.J(136345));
                lineTable.CreateTableRow(line);
                line = lineTable.CreateTableItem();
                line.ShapeCurveTypeForMainLine = (ShapeCurveType)(byte)A.CUJ.J(196520);
                line.LineLocationForMainLine = (LineLocation)(byte)A.CUJ.J(196524);
                line.StartShapePoint = A.CUJ.J(196528);
                line.EndShapePoint = A.CUJ.J(196532);
                line.CenterShapePoint = A.CUJ.J(196536);
                line.ConstructionLine = A.CUJ.J(196540);
                line.StartDirection = A.CUJ.acqt(196544);
                line.EndDirection = A.CUJ.acqt(196552);
                line.ClosePointId = (ushort)A.CUJ.J(196560);
                line.ShapeMainLineType = (ShapeMainLineType)(byte)A.CUJ.J(196564);
                line.GradingIncrementId = A.MXI.J(A.HUJ.J(142995));
                line.ConstructionLineId = new Key16((ushort)A.CUJ.J(196568));
                line.Symbol = A.MXI.J(A.HUJ.J(145675));
                line.TagRefKeyOrId = Lanvemex.Components.Translations.Translator.Translate(A.HUJ.J(136375));
                lineTable.CreateTableRow(line);
                line = lineTable.CreateTableItem();
                line.ShapeCurveTypeForMainLine = (ShapeCurveType)(byte)A.CUJ.J(196572);
                line.LineLocationForMainLine = (LineLocation)(byte)A.CUJ.J(196576);
                line.StartShapePoint = A.CUJ.J(196580);
                line.EndShapePoint = A.CUJ.J(196584);
                line.CenterShapePoint = A.CUJ.J(196588);
                line.ConstructionLine = A.CUJ.J(196592);
                line.StartDirection = A.CUJ.acqt(196596);
                line.EndDirection = A.CUJ.acqt(196604);
                line.ClosePointId = (ushort)A.CUJ.J(196612);
                line.ShapeMainLineType = (ShapeMainLineType)(byte)A.CUJ.J(196616);
                line.GradingIncrementId = A.MXI.J(A.HUJ.J(151732));
                line.ConstructionLineId = new Key16((ushort)A.CUJ.J(196620));
                line.Symbol = A.MXI.J(A.HUJ.J(152292));
                line.TagRefKeyOrId = Lanvemex.Components.Translations.Translator.Translate(A.HUJ.J(136375));
                lineTable.CreateTableRow(line);
                // The five marks are also added on this path, repeating the create path's symbols,
                // increments, NewPart values and field choices. Any change to a mark has to be
                // made in both paths to keep the two shapes alike.
                markTable = singleShape.TableShapeMark;
                mark = markTable.CreateTableItem();
                mark.SideName = (ShapeSide)(byte)A.CUJ.J(196624);
                mark.MarkColor = A.CUJ.J(196628);
                mark.GradingIncrementId = A.MXI.J(A.HUJ.J(146070));
                mark.MarkContentKind = (MarkContentKind)(byte)A.CUJ.J(196632);
                mark.MarkText = A.SXR.J(A.HUJ.J(141987));
                mark.Symbol = A.MXI.J(A.HUJ.J(66254));
                markTable.CreateTableRow(mark);
                mark = markTable.CreateTableItem();
                mark.MarkType = (ShapeMarkKind)(byte)A.CUJ.J(196636);
                mark.MarkLinePosition = (ShapeMarkLinePos)(byte)A.CUJ.J(196640);
                mark.NewPart = Lanvemex.Components.Translations.Translator.Translate(A.HUJ.J(145686));
                mark.MarkColor = A.CUJ.J(196644);
                mark.SvgRect = new Position<double>(A.CUJ.acqt(196648), A.CUJ.acqt(196656));
                mark.GradingIncrementId = A.MXI.J(A.HUJ.J(62417));
                mark.XConstrcLine = new Position<int>(A.CUJ.J(196664), A.CUJ.J(196668));
                mark.Symbol = A.MXI.J(A.HUJ.J(142479));
                markTable.CreateTableRow(mark);
                mark = markTable.CreateTableItem();
                mark.MarkType = (ShapeMarkKind)(byte)A.CUJ.J(196672);
                mark.MarkLinePosition = (ShapeMarkLinePos)(byte)A.CUJ.J(196676);
                mark.NewPart = Lanvemex.Components.Translations.Translator.Translate(A.HUJ.J(145686));
                mark.MarkColor = A.CUJ.J(196680);
                mark.SvgRect = new Position<double>(A.CUJ.acqt(196684), A.CUJ.acqt(196692));
                mark.GradingIncrementId = A.MXI.J(A.HUJ.J(62417));
                mark.XConstrcLine = new Position<int>(A.CUJ.J(196700), A.CUJ.J(196704));
                mark.Symbol = A.MXI.J(A.HUJ.J(145759));
                markTable.CreateTableRow(mark);
                mark = markTable.CreateTableItem();
                mark.MarkType = (ShapeMarkKind)(byte)A.CUJ.J(196708);
                mark.MarkLinePosition = (ShapeMarkLinePos)(byte)A.CUJ.J(196712);
                mark.NewPart = Lanvemex.Components.Translations.Translator.Translate(A.HUJ.J(145686));
                mark.MarkColor = A.CUJ.J(196716);
                mark.SvgRect = new Position<double>(A.CUJ.acqt(196720), A.CUJ.acqt(196728));
                mark.GradingIncrementId = A.MXI.J(A.HUJ.J(62417));
                mark.XConstrcLine = new Position<int>(A.CUJ.J(196736), A.CUJ.J(196740));
                mark.Symbol = A.MXI.J(A.HUJ.J(149259));
                markTable.CreateTableRow(mark);
                mark = markTable.CreateTableItem();
                mark.MarkType = (ShapeMarkKind)(byte)A.CUJ.J(196744);
                mark.MarkLinePosition = (ShapeMarkLinePos)(byte)A.CUJ.J(196748);
                mark.NewPart = Lanvemex.Components.Translations.Translator.Translate(A.HUJ.J(145686));
                mark.MarkColor = A.CUJ.J(196752);
                mark.SvgRect = new Position<double>(A.CUJ.acqt(196756), A.CUJ.acqt(196764));
                mark.GradingIncrementId = A.MXI.J(A.HUJ.J(62417));
                mark.XConstrcLine = new Position<int>(A.CUJ.J(196772), A.CUJ.J(196776));
                mark.Symbol = A.MXI.J(A.HUJ.J(152303));
                markTable.CreateTableRow(mark);
            }
        }
    }
}
