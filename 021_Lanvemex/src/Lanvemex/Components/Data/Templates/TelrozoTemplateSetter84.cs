/*
 * Fills a shape-data object with one fixed template. It appends one measurement entry, one formula
 * entry, two dimensioning entries, five grading-point entries and one fabric-piece entry to the
 * tables that shapeData exposes, and each entry that carries size data uses the same size GUID. It
 * then finds or creates the shape size whose series id equals that GUID. If that size has no
 * coordinates shape, it builds one with six corner points, five lines and a mark. Otherwise it
 * resets string and point ids on the existing coordinates shape and appends the same five lines
 * and mark. Every entry follows the same sequence: a table factory creates the item, its
 * properties are set, and Add inserts it.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Data.Templates
{
	/// <summary>
	/// This attribute carries the same GUID string that is used below as ShapeSizeId and as the
	/// size-series id, so all of them must change together.
	/// </summary>
	[Guid("4a7e52e5-0610-4607-bfe0-3fd83e683b04")]
	public sealed class TelrozoTemplateSetter84 : ITelrozoTemplateSetter
	{
		/// <summary>
		/// Builds every part of the template in one call. The first statement calls shapeData
		/// directly, so a null argument ends in a NullReferenceException before any table is
		/// touched.
		/// </summary>
		public void SetTemplateData(IShapeData shapeData)
		{
		// Measurements table
		ITableRefMeasurement measurementsTable = shapeData.GetMeasurementsTable();
		// The factory only creates the item. It becomes part of the table when Add is called after
		// all of its fields and size data have been set.
		ITableItemRefMeasurement measurementItem = measurementsTable.CreateMeasurementsTableItemRef();
		measurementItem.MeasurementsTableKind = MeasurementsTableKind.PatternPieceLayoutConstructionMeasurements;
		measurementItem.BaseKind = MeasurementBaseKind.AnyMeasured;
		// "270" is the same id that the fabric piece below uses as its BaseShapeUserId.
		measurementItem.UserId = "270";
		// The size-specific record is created by the item and tagged with the template GUID. It is
		// attached through AddSizeSpecificMeasurementOrFormulaData only after its length has been
		// set.
		ISizeSpecificMeasurementOrFormulaData measurementSizeData = measurementItem.CreateSizeSpecificMeasurementOrFormulaData();
		measurementSizeData.ShapeSizeId = new Guid("4a7e52e5-0610-4607-bfe0-3fd83e683b04");
		// The length is 147.8 cm.
		measurementSizeData.LengthInCm = 147.8;
		measurementItem.AddSizeSpecificMeasurementOrFormulaData(measurementSizeData);
		measurementsTable.Add(measurementItem);

		// Formulas table
		ITableRefFormula formulasTable = shapeData.GetFormulasTable();
		ITableItemRefFormula formulaItem = formulasTable.CreateFormulaTableItemRef();
		// The formula's user id is a string, while the references below identify their targets by
		// numeric Key16 values.
		formulaItem.UserId = "G1_19_v";
		// The first reference is flagged true and points at key 169. The seven that follow are
		// flagged false and all point at the same key, 8196.
		formulaItem.UsedMeasurementOrFormula = new UsedMeasurementOrFormulaReference[]
			{
				new UsedMeasurementOrFormulaReference(true, new Key16((ushort) 169)),
				new UsedMeasurementOrFormulaReference(false, new Key16((ushort) 8196)),
				new UsedMeasurementOrFormulaReference(false, new Key16((ushort) 8196)),
				new UsedMeasurementOrFormulaReference(false, new Key16((ushort) 8196)),
				new UsedMeasurementOrFormulaReference(false, new Key16((ushort) 8196)),
				new UsedMeasurementOrFormulaReference(false, new Key16((ushort) 8196)),
				new UsedMeasurementOrFormulaReference(false, new Key16((ushort) 8196)),
				new UsedMeasurementOrFormulaReference(false, new Key16((ushort) 8196))
			};
		// Unlike the measurement, the formula's size record receives only the size GUID and no
		// length. The value comes from FormulaExpression.
		ISizeSpecificMeasurementOrFormulaData formulaSizeData = formulaItem.CreateSizeSpecificMeasurementOrFormulaData();
		formulaSizeData.ShapeSizeId = new Guid("4a7e52e5-0610-4607-bfe0-3fd83e683b04");
		// The expression combines F[...] terms by addition. It is stored as a string here and
		// evaluated elsewhere.
		formulaItem.FormulaExpression = "F[23v]+F[25v]+F[27v]+F[27v]";
		formulaItem.AddSizeSpecificMeasurementOrFormulaData(formulaSizeData);
		formulasTable.Add(formulaItem);

		// Dimensionings table
		ITableRefDimensioning dimensioningsTable = shapeData.GetDimensioningsTable();
		// This is the first of two dimensioning items. IsDirectional is set only on this one, so
		// the second keeps whatever the factory gives it.
		ITableItemRefDimensioning dimensioningItem = dimensioningsTable.CreateDimensioningTableItemRef();
		dimensioningItem.IsDirectional = true;
		// DimensioningType is an int property, so the enum value is cast.
		dimensioningItem.DimensioningType = (int)DimensioningType.InternalLength;
		dimensioningItem.BaseShapeUserId = "133";
		dimensioningItem.UserId = "1";
		// ImagedPointsBaseShapeUserId is nullable, so the Key16 is wrapped explicitly. This item
		// uses key 132 and the second uses 130.
		dimensioningItem.ImagedPointsBaseShapeUserId = new Nullable<Key16>(new Key16((ushort) 132));
		// The size record holds only the GUID and is attached before the concrete dimensionings
		// are added.
		ISizeSpecificDimensioningData firstDimensioningSizeData = dimensioningItem.CreateSizeSpecificDimensioningData();
		firstDimensioningSizeData.ShapeSizeId = new Guid("4a7e52e5-0610-4607-bfe0-3fd83e683b04");
		dimensioningItem.AddSizeSpecificDimensioningData(firstDimensioningSizeData);
		// The two concrete entries of this item mirror each other. The first runs from 4096 to
		// 4097 with both origin values 1, and the second runs from 4097 back to 4096 with both
		// origin values -1.
		IConcreteDimensioningData firstConcreteDimensioning = dimensioningItem.CreateConcreteDimensioningData();
		firstConcreteDimensioning.StartGradingPointKey = new Key16((ushort) 4096);
		firstConcreteDimensioning.EndGradingPointKey = new Key16((ushort) 4097);
		firstConcreteDimensioning.OriginFromValue = 1;
		firstConcreteDimensioning.OriginToValue = 1;
		dimensioningItem.AddConcreteDimensioningData(firstConcreteDimensioning);
		IConcreteDimensioningData secondConcreteDimensioning = dimensioningItem.CreateConcreteDimensioningData();
		secondConcreteDimensioning.StartGradingPointKey = new Key16((ushort) 4097);
		secondConcreteDimensioning.EndGradingPointKey = new Key16((ushort) 4096);
		secondConcreteDimensioning.OriginFromValue = -1;
		secondConcreteDimensioning.OriginToValue = -1;
		dimensioningItem.AddConcreteDimensioningData(secondConcreteDimensioning);
		dimensioningsTable.Add(dimensioningItem);
		// The variable is reused for the second item. The first item was already passed to Add
		// before this reassignment.
		dimensioningItem = dimensioningsTable.CreateDimensioningTableItemRef();
		dimensioningItem.DimensioningType = (int)DimensioningType.InternalLength;
		dimensioningItem.BaseShapeUserId = "133";
		dimensioningItem.UserId = "2";
		dimensioningItem.ImagedPointsBaseShapeUserId = new Nullable<Key16>(new Key16((ushort) 130));
		ISizeSpecificDimensioningData secondDimensioningSizeData = dimensioningItem.CreateSizeSpecificDimensioningData();
		secondDimensioningSizeData.ShapeSizeId = new Guid("4a7e52e5-0610-4607-bfe0-3fd83e683b04");
		dimensioningItem.AddSizeSpecificDimensioningData(secondDimensioningSizeData);
		// Both concrete entries of the second item start at 4096. They end at 4098 and 4099, and
		// every origin value is 1.
		IConcreteDimensioningData thirdConcreteDimensioning = dimensioningItem.CreateConcreteDimensioningData();
		thirdConcreteDimensioning.StartGradingPointKey = new Key16((ushort) 4096);
		thirdConcreteDimensioning.EndGradingPointKey = new Key16((ushort) 4098);
		thirdConcreteDimensioning.OriginFromValue = 1;
		thirdConcreteDimensioning.OriginToValue = 1;
		dimensioningItem.AddConcreteDimensioningData(thirdConcreteDimensioning);
		IConcreteDimensioningData fourthConcreteDimensioning = dimensioningItem.CreateConcreteDimensioningData();
		fourthConcreteDimensioning.StartGradingPointKey = new Key16((ushort) 4096);
		fourthConcreteDimensioning.EndGradingPointKey = new Key16((ushort) 4099);
		fourthConcreteDimensioning.OriginFromValue = 1;
		fourthConcreteDimensioning.OriginToValue = 1;
		dimensioningItem.AddConcreteDimensioningData(fourthConcreteDimensioning);
		dimensioningsTable.Add(dimensioningItem);

		// Grading points table
		ITableRefGradingPoint gradingPointsTable = shapeData.GetGradingPointsTable();
		// Each of the five grading-point items gets BaseShapeUserId "133" before its dependencies
		// are created and "134" just before Add. Any edit must keep both assignments in that order
		// for each item.
		ITableItemRefGradingPoint gradingPointItem = gradingPointsTable.CreateGradingPointTableItemRef();
		gradingPointItem.BaseShapeUserId = "133";
		gradingPointItem.UserId = "1";
		// Only this first point is marked as an input point. It has a single Dimension dependency
		// instead of formula modifiers.
		gradingPointItem.IsInputPoint = true;
		// Dependencies are created by the item itself, with the kind chosen up front. A Dimension
		// dependency is bound through DimensioningUserId.
		IGradingPointDependencyRef dimensionDependency1 = gradingPointItem.CreateDependency(GradingPointDependendyKind.Dimension);
		dimensionDependency1.DimensioningUserId = new Nullable<Key16>(new Key16((ushort) 4096));
		gradingPointItem.AddDependency(dimensionDependency1);
		gradingPointItem.BaseShapeUserId = "134";
		gradingPointsTable.Add(gradingPointItem);
		gradingPointItem = gradingPointsTable.CreateGradingPointTableItemRef();
		gradingPointItem.BaseShapeUserId = "133";
		// A FormulaValueModifier dependency is bound through FormulaUserId, and its Orientation
		// says which coordinate the formula value changes and in which direction. Here it adds
		// formula key 4099 to Y.
		IGradingPointDependencyRef formulaDependency1 = gradingPointItem.CreateDependency(GradingPointDependendyKind.FormulaValueModifier);
		formulaDependency1.Orientation = GradingPointDependencyOrientation.AddToY;
		formulaDependency1.FormulaUserId = new Nullable<Key16>(new Key16((ushort) 4099));
		gradingPointItem.AddDependency(formulaDependency1);
		// UserId is assigned between the two dependencies. This second point combines the formula
		// modifier above with a Dimension dependency on key 4098.
		gradingPointItem.UserId = "2";
		IGradingPointDependencyRef dimensionDependency2 = gradingPointItem.CreateDependency(GradingPointDependendyKind.Dimension);
		dimensionDependency2.DimensioningUserId = new Nullable<Key16>(new Key16((ushort) 4098));
		gradingPointItem.AddDependency(dimensionDependency2);
		gradingPointItem.BaseShapeUserId = "134";
		gradingPointsTable.Add(gradingPointItem);
		gradingPointItem = gradingPointsTable.CreateGradingPointTableItemRef();
		gradingPointItem.BaseShapeUserId = "133";
		// The third point carries two modifiers: it subtracts formula 4096 from X and formula 4097
		// from Y.
		IGradingPointDependencyRef formulaDependency2 = gradingPointItem.CreateDependency(GradingPointDependendyKind.FormulaValueModifier);
		formulaDependency2.Orientation = GradingPointDependencyOrientation.SubtractFromX;
		formulaDependency2.FormulaUserId = new Nullable<Key16>(new Key16((ushort) 4096));
		gradingPointItem.AddDependency(formulaDependency2);
		gradingPointItem.UserId = "3";
		IGradingPointDependencyRef formulaDependency3 = gradingPointItem.CreateDependency(GradingPointDependendyKind.FormulaValueModifier);
		formulaDependency3.Orientation = GradingPointDependencyOrientation.SubtractFromY;
		formulaDependency3.FormulaUserId = new Nullable<Key16>(new Key16((ushort) 4097));
		gradingPointItem.AddDependency(formulaDependency3);
		gradingPointItem.BaseShapeUserId = "134";
		gradingPointsTable.Add(gradingPointItem);
		gradingPointItem = gradingPointsTable.CreateGradingPointTableItemRef();
		gradingPointItem.BaseShapeUserId = "133";
		// The fourth point subtracts formula 4097 from X and adds formula 4099 to Y.
		IGradingPointDependencyRef formulaDependency4 = gradingPointItem.CreateDependency(GradingPointDependendyKind.FormulaValueModifier);
		formulaDependency4.Orientation = GradingPointDependencyOrientation.SubtractFromX;
		formulaDependency4.FormulaUserId = new Nullable<Key16>(new Key16((ushort) 4097));
		gradingPointItem.AddDependency(formulaDependency4);
		gradingPointItem.UserId = "4";
		IGradingPointDependencyRef formulaDependency5 = gradingPointItem.CreateDependency(GradingPointDependendyKind.FormulaValueModifier);
		formulaDependency5.Orientation = GradingPointDependencyOrientation.AddToY;
		formulaDependency5.FormulaUserId = new Nullable<Key16>(new Key16((ushort) 4099));
		gradingPointItem.AddDependency(formulaDependency5);
		gradingPointItem.BaseShapeUserId = "134";
		gradingPointsTable.Add(gradingPointItem);
		// The fifth point gets no UserId assignment. It carries one modifier that adds formula
		// 4097 to X.
		gradingPointItem = gradingPointsTable.CreateGradingPointTableItemRef();
		gradingPointItem.BaseShapeUserId = "133";
		IGradingPointDependencyRef formulaDependency6 = gradingPointItem.CreateDependency(GradingPointDependendyKind.FormulaValueModifier);
		formulaDependency6.Orientation = GradingPointDependencyOrientation.AddToX;
		formulaDependency6.FormulaUserId = new Nullable<Key16>(new Key16((ushort) 4097));
		gradingPointItem.AddDependency(formulaDependency6);
		gradingPointItem.BaseShapeUserId = "134";
		gradingPointsTable.Add(gradingPointItem);

		// Fabric pieces table
		ITableRefFabricPiece fabricPiecesTable = shapeData.GetFabricPiecesTable();
		// The fabric piece ties base shape "270" to piece id "133". Piece id "133" is also the
		// BaseShapeUserId used by the dimensioning entries, by the grading points before their
		// final assignment, and by the coordinates shape.
		ITableItemRefFabricPiece fabricPieceItem = fabricPiecesTable.CreateFabricPieceTableItemRef();
		fabricPieceItem.SingleShapeKind = SingleShapeKind.Interline;
		fabricPieceItem.BaseShapeUserId = "270";
		fabricPieceItem.FabricPieceUserId = "133";
		fabricPieceItem.FabricPieceStackPosition = 0;
		// FabricPieceType is free text, not an enum.
		fabricPieceItem.FabricPieceType = "Contour Line";
		fabricPieceItem.LinkingRowPositionKind = LinkingRowPositionKind.Bottom;
		// Two protection-row objects are created. Each protects the top row, one with a seam
		// allowance and one with a whole seam allowance, and both allowances are given as the
		// string "0.75".
		IProtectionRowsRef seamProtectionRows = fabricPieceItem.CreateProtectionRowsRef();
		seamProtectionRows.ProtectTop = true;
		seamProtectionRows.UseSeamAllowanceTop = "0.75";
		IProtectionRowsRef wholeSeamProtectionRows = fabricPieceItem.CreateProtectionRowsRef();
		wholeSeamProtectionRows.ProtectTop = true;
		wholeSeamProtectionRows.UseWholeSeamAllowanceTop = "0.75";
		// Grainline and Open are string-typed and set to "0" and "1".
		fabricPieceItem.Grainline = "0";
		fabricPieceItem.Open = "1";
		fabricPiecesTable.Add(fabricPieceItem);
		// FirstOrDefault returns null when no size has this series GUID. Guid's == operator
		// compares values, so a separately constructed Guid still matches.
		IShapeSize shapeSize = shapeData.ShapeSizes.FirstOrDefault(a => a.GetSizeSeriesUserId() == new Guid("4a7e52e5-0610-4607-bfe0-3fd83e683b04"));
		if (shapeSize == null)
			{
				// A missing size is created with the name "0" and stamped with the series GUID, so
				// a later lookup by the same GUID will find it.
				shapeSize = shapeData.CreateShapeSize("0");
				shapeSize.MultipleShapeSizeStateSeriesSpecific = true;
				shapeSize.SetSizeSeriesUserId(new Guid("4a7e52e5-0610-4607-bfe0-3fd83e683b04"));
			}
		// OfType skips any entries in SingleShapes that are not ISingleShape. The branch is chosen
		// by whether a Coordinates shape already exists for this size.
		if (!shapeSize.SingleShapes.OfType<ISingleShape>().Any(a => a.GetShapeInventoryKind() == ShapeInventoryKind.Coordinates))
			{
				// A new coordinates shape is created for the found or created size.
				ISingleShape coordinatesShape = shapeData.CreateShape(shapeSize, ShapeInventoryKind.Coordinates);
				IShapeElement shapeElement = coordinatesShape.GetShapeElement();
				// The mark identifier is offset by 8.165787 in X and 0 in Y for the layout kind
				// given by MarkLayoutConstants.
				coordinatesShape.SetMarkIdentifierPositionOffset(new Measurement(8.165787F, 0f), MarkLayoutConstants.CommonToPatternPieceLayoutKind);
				coordinatesShape.ShapeInputType = ShapeInputType.Measured;
				coordinatesShape.MeasurementBaseShapeUserId = "133";
				// The polygon view of the new shape gets central mirroring and six corner point
				// ids, added in the order 136, 137, 139, 131, 134, 135.
				IShapeElement polygon = coordinatesShape.AsShapePolygon();
				polygon.MirrorType = ShapeMirrorType.Central;
				polygon.SetCornerPointUserId(new Key16((ushort) 136));
				polygon.SetCornerPointUserId(new Key16((ushort) 137));
				polygon.SetCornerPointUserId(new Key16((ushort) 139));
				polygon.SetCornerPointUserId(new Key16((ushort) 131));
				polygon.SetCornerPointUserId(new Key16((ushort) 134));
				polygon.SetCornerPointUserId(new Key16((ushort) 135));
				// The five lines chain their endpoints into a closed loop: 133→134, 134→135,
				// 135→131, 131→136 and 136→133. Changing an endpoint in one line needs the
				// neighbouring line changed as well.
				ITableRefShapeLine shapeLinesTable = coordinatesShape.GetShapeLinesTable();
				ITableItemRefShapeLine shapeLine = shapeLinesTable.CreateShapeLinesTableItemRef();
				// The first two lines set red, green and blue to 0. The last three set only red
				// and green.
				shapeLine.RGBColorRed = 0;
				shapeLine.RGBColorGreen = 0;
				shapeLine.RGBColorBlue = 0;
				shapeLine.PrintType = LinePrintType.Solid;
				shapeLine.RelativeWidth = 1f;
				shapeLine.AbsoluteWidth = 0.2f;
				shapeLine.LineId = 0;
				shapeLine.Point1UserId = new Key16((ushort) 133);
				shapeLine.Point2UserId = new Key16((ushort) 134);
				// StringId and CorrectionLeft receive equal Measurement values on every line. Only
				// the Y part differs between lines.
				shapeLine.StringId = new Measurement(57.85683f, 3.755147f);
				shapeLine.CorrectionLeft = new Measurement(57.85683f, 3.755147f);
				shapeLinesTable.Add(shapeLine);
				shapeLine = shapeLinesTable.CreateShapeLinesTableItemRef();
				shapeLine.LineLocationForMainLine = LineLocation.RightHalf;
				shapeLine.RGBColorRed = 0;
				shapeLine.RGBColorGreen = 0;
				shapeLine.RGBColorBlue = 0;
				shapeLine.PrintType = LinePrintType.Solid;
				shapeLine.RelativeWidth = 1f;
				shapeLine.AbsoluteWidth = 0.2f;
				shapeLine.LineId = 1;
				shapeLine.Point1UserId = new Key16((ushort) 134);
				shapeLine.Point2UserId = new Key16((ushort) 135);
				shapeLine.StringId = new Measurement(57.85683f, 3.755147f);
				shapeLine.CorrectionLeft = new Measurement(57.85683f, 3.755147f);
				shapeLinesTable.Add(shapeLine);
				shapeLine = shapeLinesTable.CreateShapeLinesTableItemRef();
				shapeLine.RGBColorRed = 0;
				shapeLine.RGBColorGreen = 0;
				shapeLine.LineId = 2;
				shapeLine.PrintType = LinePrintType.Solid;
				shapeLine.RelativeWidth = 1f;
				shapeLine.AbsoluteWidth = 0.2f;
				shapeLine.DashNormalLineUp = 2;
				shapeLine.Point1UserId = new Key16((ushort) 135);
				shapeLine.Point2UserId = new Key16((ushort) 131);
				shapeLine.StringId = new Measurement(57.85683f, 3.755417f);
				shapeLine.CorrectionLeft = new Measurement(57.85683f, 3.755417f);
				shapeLinesTable.Add(shapeLine);
				shapeLine = shapeLinesTable.CreateShapeLinesTableItemRef();
				shapeLine.LineLocationForMainLine = LineLocation.LeftHalf;
				shapeLine.RGBColorRed = 0;
				shapeLine.RGBColorGreen = 0;
				shapeLine.LineId = 3;
				shapeLine.PrintType = LinePrintType.CircleDashLong;
				shapeLine.RelativeWidth = 0f;
				shapeLine.AbsoluteWidth = 1f;
				shapeLine.DashNormalLineUp = 2;
				shapeLine.Point1UserId = new Key16((ushort) 131);
				shapeLine.Point2UserId = new Key16((ushort) 136);
				shapeLine.StringId = new Measurement(57.85683f, 3.755782f);
				shapeLine.ShapeMainLineType = ShapeMainLineType.Border;
				shapeLine.CorrectionLeft = new Measurement(57.85683f, 3.755782f);
				shapeLinesTable.Add(shapeLine);
				shapeLine = shapeLinesTable.CreateShapeLinesTableItemRef();
				shapeLine.LineLocationForMainLine = LineLocation.RightHalf;
				shapeLine.RGBColorRed = 0;
				shapeLine.RGBColorGreen = 0;
				shapeLine.LineId = 4;
				shapeLine.PrintType = LinePrintType.CircleDashLong;
				shapeLine.RelativeWidth = 0f;
				shapeLine.AbsoluteWidth = 1f;
				shapeLine.DashNormalLineUp = 2;
				shapeLine.Point1UserId = new Key16((ushort) 136);
				shapeLine.Point2UserId = new Key16((ushort) 133);
				shapeLine.StringId = new Measurement(57.85683f, 3.755472f);
				shapeLine.ShapeMainLineType = ShapeMainLineType.Border;
				shapeLine.CorrectionLeft = new Measurement(57.85683f, 3.755472f);
				shapeLinesTable.Add(shapeLine);
				// A single mark with identifier "5" is added. Its Text1 is a Measurement built
				// from 62.076 millimetres.
				ITableRefShapeMark shapeMarksTable = coordinatesShape.GetShapeMarksTable();
				ITableItemRefShapeMark shapeMark = shapeMarksTable.CreateShapeMarksTableItemRef();
				shapeMark.KnittingElementAlignment = ShapeSide.Output;
				shapeMark.Identifier = "5";
				shapeMark.CorrectionLeft = new Measurement(57.85683f, 3.755472f);
				shapeMark.MarkContentKind = MarkContentKind.None;
				shapeMark.Text1 = Measurement.FromMillimeter(62.076f);
				shapeMark.StringId = new Measurement(57.85683f, 3.755472f);
				shapeMarksTable.Add(shapeMark);
			} else
			{
				// This repeats the size lookup by the same GUID and takes its first coordinates
				// shape, which the Any check above has just shown to exist.
				ISingleShape existingShape = shapeData.ShapeSizes.FirstOrDefault(a => a.GetSizeSeriesUserId() == new Guid("4a7e52e5-0610-4607-bfe0-3fd83e683b04")).SingleShapes.OfType<ISingleShape>().FirstOrDefault(a => a.GetShapeInventoryKind() == ShapeInventoryKind.Coordinates);
				IShapeElement existingElement = existingShape.GetShapeElement();
				// This takes the first line key whose Key value is a multiple of 65536. If no key
				// qualifies, FirstOrDefault yields default(Key16), and that value is what the
				// resets below receive.
				Key16 baseStringId = existingElement.GetShapeLinesTable().Select(a => a.Key).FirstOrDefault(a => a.Key % 65536 == 0);
				// The lines keyed 137, 139 and 136 get their string id reset to that base key,
				// with the flag set to true.
				existingElement.ResetShapeLinesTableItemRefStringId(new Key16((ushort) 137), baseStringId, true);
				existingElement.ResetShapeLinesTableItemRefStringId(new Key16((ushort) 139), baseStringId, true);
				existingElement.ResetShapeLinesTableItemRefStringId(new Key16((ushort) 136), baseStringId, true);
				// Point user id 1 is set for keys 134, 135 and 131 on the existing element.
				existingElement.SetShapeLinesTableItemRefPointUserId1(new Key16((ushort) 134));
				existingElement.SetShapeLinesTableItemRefPointUserId1(new Key16((ushort) 135));
				existingElement.SetShapeLinesTableItemRefPointUserId1(new Key16((ushort) 131));
				// The lines table is taken from the shape, not from its element. The five lines
				// and the mark added from here on copy the new-shape branch value for value, so
				// any edit there must be repeated here.
				ITableRefShapeLine existingLinesTable = existingShape.GetShapeLinesTable();
				ITableItemRefShapeLine existingLine = existingLinesTable.CreateShapeLinesTableItemRef();
				existingLine.RGBColorRed = 0;
				existingLine.RGBColorGreen = 0;
				existingLine.RGBColorBlue = 0;
				existingLine.PrintType = LinePrintType.Solid;
				existingLine.RelativeWidth = 1f;
				existingLine.AbsoluteWidth = 0.2f;
				existingLine.LineId = 0;
				existingLine.Point1UserId = new Key16((ushort) 133);
				existingLine.Point2UserId = new Key16((ushort) 134);
				existingLine.StringId = new Measurement(57.85683f, 3.755147f);
				existingLine.CorrectionLeft = new Measurement(57.85683f, 3.755147f);
				existingLinesTable.Add(existingLine);
				existingLine = existingLinesTable.CreateShapeLinesTableItemRef();
				existingLine.LineLocationForMainLine = LineLocation.RightHalf;
				existingLine.RGBColorRed = 0;
				existingLine.RGBColorGreen = 0;
				existingLine.RGBColorBlue = 0;
				existingLine.PrintType = LinePrintType.Solid;
				existingLine.RelativeWidth = 1f;
				existingLine.AbsoluteWidth = 0.2f;
				existingLine.LineId = 1;
				existingLine.Point1UserId = new Key16((ushort) 134);
				existingLine.Point2UserId = new Key16((ushort) 135);
				existingLine.StringId = new Measurement(57.85683f, 3.755147f);
				existingLine.CorrectionLeft = new Measurement(57.85683f, 3.755147f);
				existingLinesTable.Add(existingLine);
				existingLine = existingLinesTable.CreateShapeLinesTableItemRef();
				existingLine.RGBColorRed = 0;
				existingLine.RGBColorGreen = 0;
				existingLine.LineId = 2;
				existingLine.PrintType = LinePrintType.Solid;
				existingLine.RelativeWidth = 1f;
				existingLine.AbsoluteWidth = 0.2f;
				existingLine.DashNormalLineUp = 2;
				existingLine.Point1UserId = new Key16((ushort) 135);
				existingLine.Point2UserId = new Key16((ushort) 131);
				existingLine.StringId = new Measurement(57.85683f, 3.755417f);
				existingLine.CorrectionLeft = new Measurement(57.85683f, 3.755417f);
				existingLinesTable.Add(existingLine);
				existingLine = existingLinesTable.CreateShapeLinesTableItemRef();
				existingLine.LineLocationForMainLine = LineLocation.LeftHalf;
				existingLine.RGBColorRed = 0;
				existingLine.RGBColorGreen = 0;
				existingLine.LineId = 3;
				existingLine.PrintType = LinePrintType.CircleDashLong;
				existingLine.RelativeWidth = 0f;
				existingLine.AbsoluteWidth = 1f;
				existingLine.DashNormalLineUp = 2;
				existingLine.Point1UserId = new Key16((ushort) 131);
				existingLine.Point2UserId = new Key16((ushort) 136);
				existingLine.StringId = new Measurement(57.85683f, 3.755782f);
				existingLine.ShapeMainLineType = ShapeMainLineType.Border;
				existingLine.CorrectionLeft = new Measurement(57.85683f, 3.755782f);
				existingLinesTable.Add(existingLine);
				existingLine = existingLinesTable.CreateShapeLinesTableItemRef();
				existingLine.LineLocationForMainLine = LineLocation.RightHalf;
				existingLine.RGBColorRed = 0;
				existingLine.RGBColorGreen = 0;
				existingLine.LineId = 4;
				existingLine.PrintType = LinePrintType.CircleDashLong;
				existingLine.RelativeWidth = 0f;
				existingLine.AbsoluteWidth = 1f;
				existingLine.DashNormalLineUp = 2;
				// The last line returns from 136 to 133, which closes the loop.
				existingLine.Point1UserId = new Key16((ushort) 136);
				existingLine.Point2UserId = new Key16((ushort) 133);
				existingLine.StringId = new Measurement(57.85683f, 3.755472f);
				existingLine.ShapeMainLineType = ShapeMainLineType.Border;
				existingLine.CorrectionLeft = new Measurement(57.85683f, 3.755472f);
				existingLinesTable.Add(existingLine);
				// The mark is added to the existing shape's marks table with the same identifier,
				// offsets and 62.076 mm text as in the new-shape branch.
				ITableRefShapeMark shapeMarksTable = existingShape.GetShapeMarksTable();
				ITableItemRefShapeMark shapeMark = shapeMarksTable.CreateShapeMarksTableItemRef();
				shapeMark.KnittingElementAlignment = ShapeSide.Output;
				shapeMark.Identifier = "5";
				shapeMark.CorrectionLeft = new Measurement(57.85683f, 3.755472f);
				shapeMark.MarkContentKind = MarkContentKind.None;
				shapeMark.Text1 = Measurement.FromMillimeter(62.076f);
				shapeMark.StringId = new Measurement(57.85683f, 3.755472f);
				shapeMarksTable.Add(shapeMark);
			}
		}
	}
}
