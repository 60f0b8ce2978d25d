/*
 * Fills a shape data object with one fixed template. It sets the active grading size, then appends
 * measurement, formula, dimensioning, grading point and fabric piece entries to the grading
 * tables. After that it makes sure a shape size with the same code exists and attaches six shape
 * lines and a notch mark to a single shape in it. Every table entry is made by calling Create on
 * its table, setting properties, then calling Add. Entries point at each other only through
 * numeric keys, so changing one key can break links to entries elsewhere in this file.
 */
using System;
using System.Linq;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Data.Templates
{
    /// <summary>
    /// The GUID string in this attribute is the same one written as the measurement entry's Guid
    /// and as every ShapeSizeId below, so a change here leaves those values pointing at the old
    /// GUID unless they are edited too.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("2c61ccb8-8cd3-42e4-bc87-8c9269d7a644")]
    public sealed class TelrozoTemplateSetter83 : ITelrozoTemplateSetter
    {
        /// <summary>
        /// Holds no fields, so all behaviour lives in SetTemplateData and the instance carries
        /// nothing between calls.
        /// </summary>
        public TelrozoTemplateSetter83()
        {
        }

        /// <summary>
        /// Writes the whole template into shapeData in one pass, without reading any existing table
        /// entries first. Only the shape size and the single shape are looked up before anything is
        /// created. A second call on the same shape data therefore appends another copy of every
        /// grading table entry, while the shape size lookup reuses the size made by the first call.
        /// </summary>
        public void SetTemplateData(IShapeData shapeData)
        {
            // All table writes until the shape size lookup go through this grading object, so the
            // template's tables belong to the grading data and not to a particular shape size.
            PatternData.Grading.IGradingData globalShape = shapeData.Grading;
            // This code is the same value the shape size lookup near the end matches on SizeCode,
            // which ties the active size to the size that receives the single shape.
            globalShape.ActiveSizeKey = 135272;

            // First table: a single measurement entry with one size-specific data record bound to
            // the template GUID.
            ITableRefMeasurement sizeSpecMeasurementOrFormulaTable = globalShape.TableMeasurement;
            ITableItemRefMeasurement bodyHeightRef = sizeSpecMeasurementOrFormulaTable.Create();
            bodyHeightRef.NameKey = 152812;
            bodyHeightRef.ShortNameImageKey = 152885;
            // Stored as a string here, while ShapeSizeId below takes the same text parsed into a
            // Guid.
            bodyHeightRef.Guid = "2c61ccb8-8cd3-42e4-bc87-8c9269d7a644";
            ISizeSpecificMeasurementOrFormulaData bodyHeight = bodyHeightRef.CreateSizeSpecificMeasurementOrFormulaData();
            bodyHeight.ShapeSizeId = new Guid("2c61ccb8-8cd3-42e4-bc87-8c9269d7a644");
            // The enum value is cast to byte before it lands in a 16-bit property, so only its low
            // 8 bits are kept. Values up to 255 pass through unchanged.
            bodyHeight.SubTypeAsUInt16 = (byte)UnitSize16.SmallInteger;
            // The size-specific record is created by the entry and then added back to it. Creating
            // the record alone is not shown to attach it.
            bodyHeightRef.AddSizeSpecificMeasurementOrFormulaData(bodyHeight);
            sizeSpecMeasurementOrFormulaTable.Add(bodyHeightRef);

            // Second table: one formula entry. Its ShortNameImageKey 153032 is the key the first
            // dimensioning entry later uses as its MeasurementKey.
            ITableRefFormula sizeSpecMeasurementOrFormulaTable2 = globalShape.TableFormula;
            ITableItemRefFormula bellyRef = sizeSpecMeasurementOrFormulaTable2.Create();
            // The expression is a digit string, not an arithmetic expression, so it passes through
            // as text.
            bellyRef.FormulaExpression = "152894";
            // A fixed six-slot array. The first four keys are the same values used as dimensioning
            // source and target keys and as grading point short names. The fourth is the only
            // entry with the flag set to true.
            bellyRef.UsedMeasurementOrFormula = new UsedMeasurementOrFormulaReference[6]
            {
                new UsedMeasurementOrFormulaReference(false, 144928),
                new UsedMeasurementOrFormulaReference(false, 144939),
                new UsedMeasurementOrFormulaReference(false, 144950),
                new UsedMeasurementOrFormulaReference(true, 144906),
                new UsedMeasurementOrFormulaReference(false, 0),
                new UsedMeasurementOrFormulaReference(false, 0)
            };
            bellyRef.NameKey = 152812;
            bellyRef.ShortNameImageKey = 153032;
            bellyRef.Guid = "d0ac4e57-42cc-47bd-b818-7164fc586211";
            ISizeSpecificMeasurementOrFormulaData belly = bellyRef.CreateSizeSpecificMeasurementOrFormulaData();
            belly.ShapeSizeId = new Guid("2c61ccb8-8cd3-42e4-bc87-8c9269d7a644");
            // Uses the same byte cast as the measurement entry, so again only the enum's low 8
            // bits reach the 16-bit property.
            belly.SubTypeAsUInt16 = (byte)UnitSize16.LargeInteger;
            bellyRef.AddSizeSpecificMeasurementOrFormulaData(belly);
            sizeSpecMeasurementOrFormulaTable2.Add(bellyRef);

            // Third table: two dimensioning entries, each holding one size-specific record and two
            // concrete source-to-target pairs.
            ITableRefDimensioning sizeSpecDimensionsTable = globalShape.TableDimensioning;
            ITableItemRefDimensioning dimensioningRef = sizeSpecDimensionsTable.Create();
            // Only this first dimensioning entry sets IsHorizontal. The second keeps whatever
            // Create gives it.
            dimensioningRef.IsHorizontal = false;
            dimensioningRef.FormatKey = 144837;
            dimensioningRef.NameKey = 152812;
            dimensioningRef.ShortNameImageKey = 153128;
            // Points at the formula entry through its ShortNameImageKey 153032 and not through its
            // Guid.
            dimensioningRef.MeasurementKey = new Key16?((Key16)153032);
            ISizeSpecificDimensioningData dimensioningDataRef1 = dimensioningRef.CreateSizeSpecificDimensioningData();
            dimensioningDataRef1.ShapeSizeId = new Guid("2c61ccb8-8cd3-42e4-bc87-8c9269d7a644");
            dimensioningRef.AddSizeSpecificDimensioningData(dimensioningDataRef1);
            IConcreteDimensioningData dimensioning1 = dimensioningRef.CreateConcreteDimensioningData();
            dimensioning1.SourceMeasurementKey = 144928;
            dimensioning1.TargetMeasurementKey = 144939;
            // SortValue and SortValueInEditor run 0, then 1 within each dimensioning entry. They
            // rank the two concrete pairs of one entry, and the second entry starts again at 0.
            dimensioning1.SortValue = 0;
            dimensioning1.SortValueInEditor = 0;
            dimensioningRef.AddConcreteDimensioningData(dimensioning1);
            IConcreteDimensioningData dimensioning2 = dimensioningRef.CreateConcreteDimensioningData();
            dimensioning2.SourceMeasurementKey = 144950;
            dimensioning2.TargetMeasurementKey = 144906;
            dimensioning2.SortValue = 1;
            dimensioning2.SortValueInEditor = 1;
            dimensioningRef.AddConcreteDimensioningData(dimensioning2);
            sizeSpecDimensionsTable.Add(dimensioningRef);

            // The same variable is reused for a fresh entry. The first entry was already added, so
            // reassigning it does not touch that entry.
            dimensioningRef = sizeSpecDimensionsTable.Create();
            dimensioningRef.FormatKey = 144837;
            dimensioningRef.NameKey = 152812;
            dimensioningRef.ShortNameImageKey = 153139;
            // This entry links through FormulaKey, and its key 152885 is the measurement entry's
            // ShortNameImageKey. So the two dimensioning entries cross-reference the formula and
            // the measurement in the opposite way to what their property names suggest.
            dimensioningRef.FormulaKey = new Key16?((Key16)152885);
            ISizeSpecificDimensioningData dimensioningDataRef2 = dimensioningRef.CreateSizeSpecificDimensioningData();
            dimensioningDataRef2.ShapeSizeId = new Guid("2c61ccb8-8cd3-42e4-bc87-8c9269d7a644");
            dimensioningRef.AddSizeSpecificDimensioningData(dimensioningDataRef2);
            IConcreteDimensioningData dimensioning3 = dimensioningRef.CreateConcreteDimensioningData();
            // Both concrete pairs of this entry start from 144928. One ends at 144950 and the
            // other at 144853, the short-name key of the sixth grading point.
            dimensioning3.SourceMeasurementKey = 144928;
            dimensioning3.TargetMeasurementKey = 144950;
            dimensioning3.SortValue = 0;
            dimensioning3.SortValueInEditor = 0;
            dimensioningRef.AddConcreteDimensioningData(dimensioning3);
            IConcreteDimensioningData dimensioning4 = dimensioningRef.CreateConcreteDimensioningData();
            dimensioning4.SourceMeasurementKey = 144928;
            dimensioning4.TargetMeasurementKey = 144853;
            dimensioning4.SortValue = 1;
            dimensioning4.SortValueInEditor = 1;
            dimensioningRef.AddConcreteDimensioningData(dimensioning4);
            sizeSpecDimensionsTable.Add(dimensioningRef);

            // Fourth table: seven grading points. Each one's ShortNameImageKey is the key that
            // later dependencies and shape line FormatKeys refer to.
            ITableRefGradingPoint gradingPointTable = globalShape.TableGradingPoint;
            ITableItemRefGradingPoint gradingPointRef = gradingPointTable.Create();
            gradingPointRef.FormatKey = 144837;
            gradingPointRef.NameKey = 152812;
            // The first point is the only one with IsVertical set and the only one with no
            // vertical dependency. Its single horizontal dependency reads measurement 144928.
            gradingPointRef.IsVertical = true;
            IGradingPointDependencyRef gradingPointDependency = gradingPointRef.CreateDependency(GradingPointDependendyKind.HorizontalSource);
            gradingPointDependency.HorizontalDependencyMeasurementDefinitionKey = new Key16?((Key16)144928);
            gradingPointRef.AddDependency(gradingPointDependency);
            // Key 145052 is named again by the second point's horizontal dependency and by the
            // notch mark's FormatKey, so the point and the mark stay linked through this value.
            gradingPointRef.ShortNameImageKey = 145052;
            gradingPointTable.Add(gradingPointRef);

            // The second point is the only one with two dependencies. It has a vertical one on
            // 144939 with top rotation, and a horizontal one on 145052, the first point.
            gradingPointRef = gradingPointTable.Create();
            gradingPointRef.FormatKey = 144837;
            gradingPointDependency = gradingPointRef.CreateDependency(GradingPointDependendyKind.VerticalSource);
            gradingPointDependency.Orientation = GradingPointDependencyOrientation.Rotation_Top;
            gradingPointDependency.VerticalDependencyMeasurementDefinitionKey = new Key16?((Key16)144939);
            gradingPointRef.AddDependency(gradingPointDependency);
            gradingPointRef.NameKey = 152812;
            // Reassigning the dependency variable is safe here because the vertical dependency was
            // already added to the point before this line.
            gradingPointDependency = gradingPointRef.CreateDependency(GradingPointDependendyKind.HorizontalSource);
            gradingPointDependency.HorizontalDependencyMeasurementDefinitionKey = new Key16?((Key16)145052);
            gradingPointRef.AddDependency(gradingPointDependency);
            gradingPointRef.ShortNameImageKey = 144928;
            gradingPointTable.Add(gradingPointRef);

            // The third through seventh points share one shape. Each has a single vertical
            // dependency with top rotation, and only the source key and the short name differ.
            gradingPointRef = gradingPointTable.Create();
            gradingPointRef.FormatKey = 144837;
            gradingPointDependency = gradingPointRef.CreateDependency(GradingPointDependendyKind.VerticalSource);
            gradingPointDependency.Orientation = GradingPointDependencyOrientation.Rotation_Top;
            // The third point depends on 144928, the second point's short name. The fourth point
            // depends on 144906, which is the fifth point's short name.
            gradingPointDependency.VerticalDependencyMeasurementDefinitionKey = new Key16?((Key16)144928);
            gradingPointRef.AddDependency(gradingPointDependency);
            gradingPointRef.NameKey = 152812;
            gradingPointRef.ShortNameImageKey = 144939;
            gradingPointTable.Add(gradingPointRef);

            gradingPointRef = gradingPointTable.Create();
            gradingPointRef.FormatKey = 144837;
            gradingPointDependency = gradingPointRef.CreateDependency(GradingPointDependendyKind.VerticalSource);
            gradingPointDependency.Orientation = GradingPointDependencyOrientation.Rotation_Top;
            gradingPointDependency.VerticalDependencyMeasurementDefinitionKey = new Key16?((Key16)144906);
            gradingPointRef.AddDependency(gradingPointDependency);
            gradingPointRef.NameKey = 152812;
            gradingPointRef.ShortNameImageKey = 144950;
            gradingPointTable.Add(gradingPointRef);

            gradingPointRef = gradingPointTable.Create();
            gradingPointRef.FormatKey = 144837;
            gradingPointDependency = gradingPointRef.CreateDependency(GradingPointDependendyKind.VerticalSource);
            gradingPointDependency.Orientation = GradingPointDependencyOrientation.Rotation_Top;
            gradingPointDependency.VerticalDependencyMeasurementDefinitionKey = new Key16?((Key16)144950);
            gradingPointRef.AddDependency(gradingPointDependency);
            gradingPointRef.NameKey = 152812;
            gradingPointRef.ShortNameImageKey = 144906;
            gradingPointTable.Add(gradingPointRef);

            // The sixth point depends on 144875, the seventh point's short name, and the seventh
            // depends on 144853, the sixth point's short name. Each of the two reads the other.
            gradingPointRef = gradingPointTable.Create();
            gradingPointRef.FormatKey = 144837;
            gradingPointDependency = gradingPointRef.CreateDependency(GradingPointDependendyKind.VerticalSource);
            gradingPointDependency.Orientation = GradingPointDependencyOrientation.Rotation_Top;
            gradingPointDependency.VerticalDependencyMeasurementDefinitionKey = new Key16?((Key16)144875);
            gradingPointRef.AddDependency(gradingPointDependency);
            gradingPointRef.NameKey = 152812;
            gradingPointRef.ShortNameImageKey = 144853;
            gradingPointTable.Add(gradingPointRef);

            gradingPointRef = gradingPointTable.Create();
            gradingPointRef.FormatKey = 144837;
            gradingPointDependency = gradingPointRef.CreateDependency(GradingPointDependendyKind.VerticalSource);
            gradingPointDependency.Orientation = GradingPointDependencyOrientation.Rotation_Top;
            gradingPointDependency.VerticalDependencyMeasurementDefinitionKey = new Key16?((Key16)144853);
            gradingPointRef.AddDependency(gradingPointDependency);
            gradingPointRef.NameKey = 152812;
            gradingPointRef.ShortNameImageKey = 144875;
            gradingPointTable.Add(gradingPointRef);

            // Fifth table: one fabric piece whose start grading point key 144928 is the second
            // point's short name.
            ITableRefFabricPiece fabricPieceTable = globalShape.TableFabricPiece;
            ITableItemRefFabricPiece fabricPieceRef = fabricPieceTable.Create();
            fabricPieceRef.SingleShapeKind = SingleShapeKind.Simple;
            fabricPieceRef.NameKey = 152812;
            fabricPieceRef.StartGradingPointKey = 144928;
            fabricPieceRef.EndGradingPointObjectBindingID = 0;
            fabricPieceRef.EndGradingPointKey = 143775;
            fabricPieceRef.LinkingRowPositionKind = LinkingRowPositionKind.Start;
            // ProtectionRowsRef is read twice. The first reference sets TurnProtectionKindKey and
            // the second sets TurnProtectionKind2Key, with both setting ActiveState to true.
            IProtectionRowsRef fabricPieceProtectionRowsRef1 = fabricPieceRef.ProtectionRowsRef;
            fabricPieceProtectionRowsRef1.ActiveState = true;
            fabricPieceProtectionRowsRef1.TurnProtectionKindKey = 143784;
            IProtectionRowsRef fabricPieceProtectionRowsRef2 = fabricPieceRef.ProtectionRowsRef;
            fabricPieceProtectionRowsRef2.ActiveState = true;
            fabricPieceProtectionRowsRef2.TurnProtectionKind2Key = 143857;
            fabricPieceRef.FillKindKey = 143930;
            fabricPieceRef.ShortNameImageKey = 144837;
            fabricPieceRef.TextFieldKey = 153148;
            // Key1 takes a digit string, unlike the numeric key properties around it.
            fabricPieceRef.Key1 = "153167";
            fabricPieceTable.Add(fabricPieceRef);

            // Matches on the same code set as ActiveSizeKey at the top. With no match
            // FirstOrDefault returns null, and that drives the creation branch below.
            IShapeSize shapeSize = shapeData.ShapeSizes.FirstOrDefault(item => item.SizeCode == 135272);

            if (shapeSize == null)
            {
                // A new size gets its SizeCode only after creation, so the code assigned just
                // after this call is what makes the next call find it.
                shapeSize = shapeData.CreateShapeSize("");
                // EnsureAllData is set only on a newly created size. A size that already existed
                // keeps its own setting.
                shapeSize.EnsureAllData = true;
                shapeSize.SizeCode = 135272;
            }

            // Chooses between two paths. If no single shape in the size carries key 447312, a new
            // single shape is built with its own bindings. Otherwise the else branch extends a
            // single shape looked up by key 447316. Both paths add the same six lines and one
            // mark.
            if (!shapeSize.SingleShapes.Any(item => item.MetaData.Key.Key == 447312))
            {
                // The new single shape is created against the size found or made above, tying it
                // to that size.
                ISingleShape ownSingleShape = shapeData.CreateSingleShape(shapeSize);
                IShapeElement ownSingleShapeElement = ownSingleShape.Create();
                // Binds the new single shape with two fixed keys. This call exists only in this
                // branch, and the else branch uses SetBinding2 on an element instead.
                ownSingleShape.SetBinding(153175, 153184);
                ownSingleShape.ShapeInputType = ShapeInputType.Input;
                ownSingleShape.CreationOptionsKey = 144837;
                // The element that receives the bound-object keys comes from the AddIShapeElement
                // property, not from the Create call just above.
                IShapeElement invisibleBindingSingleShapeElement = ownSingleShape.AddIShapeElement;
                invisibleBindingSingleShapeElement.MirrorType = ShapeMirrorType.Simple;
                // This branch registers six consecutive bound keys from 153200 to 153230. The else
                // branch registers only the first three.
                invisibleBindingSingleShapeElement.AddIsBoundObject2ShapeElementKey(153200);
                invisibleBindingSingleShapeElement.AddIsBoundObject2ShapeElementKey(153206);
                invisibleBindingSingleShapeElement.AddIsBoundObject2ShapeElementKey(153212);
                invisibleBindingSingleShapeElement.AddIsBoundObject2ShapeElementKey(153218);
                invisibleBindingSingleShapeElement.AddIsBoundObject2ShapeElementKey(153224);
                invisibleBindingSingleShapeElement.AddIsBoundObject2ShapeElementKey(153230);

                // The six shape lines below mirror the six grading points from the second onward.
                // Each line's FormatKey equals one point's ShortNameImageKey, in the order 144928,
                // 144939, 144950, 144906, 144853, 144875.
                ITableRefShapeLine refShapeLine = ownSingleShape.TableShapeLine;

                ITableItemRefShapeLine itemRefShapeLine = refShapeLine.Create();
                itemRefShapeLine.GUIDKey = 153235;
                itemRefShapeLine.PatternNameKey = 153244;
                itemRefShapeLine.ColorGUIDKey = 153253;
                // Stroke width key, minimum and maximum are identical on all six lines, as are
                // LineWidthAsUInt16 = 8.
                itemRefShapeLine.StrokeWidthKey = 153262;
                itemRefShapeLine.StrokeWidthMin = 153280;
                itemRefShapeLine.StrokeWidthMax = 153298;
                itemRefShapeLine.LineWidthAsUInt16 = 8;
                itemRefShapeLine.FormatKey = 144928;
                itemRefShapeLine.ShortNameImageKey = 141905;
                itemRefShapeLine.TextFieldKey = 141916;
                refShapeLine.Add(itemRefShapeLine);

                itemRefShapeLine = refShapeLine.Create();
                // Only the second, fourth and sixth lines set LineLocationForMainLine, to Bottom,
                // LeftHalf and RightHalf. The others keep the value Create leaves.
                itemRefShapeLine.LineLocationForMainLine = LineLocation.Bottom;
                itemRefShapeLine.GUIDKey = 153340;
                itemRefShapeLine.PatternNameKey = 153348;
                itemRefShapeLine.ColorGUIDKey = 153253;
                itemRefShapeLine.StrokeWidthKey = 153262;
                itemRefShapeLine.StrokeWidthMin = 153280;
                itemRefShapeLine.StrokeWidthMax = 153298;
                itemRefShapeLine.LineWidthAsUInt16 = 8;
                itemRefShapeLine.FormatKey = 144939;
                itemRefShapeLine.ShortNameImageKey = 141935;
                itemRefShapeLine.TextFieldKey = 141946;
                refShapeLine.Add(itemRefShapeLine);

                itemRefShapeLine = refShapeLine.Create();
                itemRefShapeLine.GUIDKey = 153352;
                itemRefShapeLine.PatternNameKey = 153361;
                // The third line uses dash length 32. The fourth to sixth use 8, and the first two
                // set no dash length.
                itemRefShapeLine.DashLengthAsUInt16 = 32;
                itemRefShapeLine.ColorGUIDKey = 153370;
                itemRefShapeLine.StrokeWidthKey = 153262;
                itemRefShapeLine.StrokeWidthMin = 153280;
                itemRefShapeLine.StrokeWidthMax = 153298;
                itemRefShapeLine.LineWidthAsUInt16 = 8;
                itemRefShapeLine.FormatKey = 144950;
                itemRefShapeLine.ShortNameImageKey = 141965;
                itemRefShapeLine.TextFieldKey = 142387;
                refShapeLine.Add(itemRefShapeLine);

                itemRefShapeLine = refShapeLine.Create();
                itemRefShapeLine.LineLocationForMainLine = LineLocation.LeftHalf;
                itemRefShapeLine.GUIDKey = 153379;
                itemRefShapeLine.PatternNameKey = 153388;
                itemRefShapeLine.DashLengthAsUInt16 = 8;
                itemRefShapeLine.ColorGUIDKey = 153397;
                itemRefShapeLine.StrokeWidthKey = 153262;
                itemRefShapeLine.StrokeWidthMin = 153280;
                itemRefShapeLine.StrokeWidthMax = 153298;
                itemRefShapeLine.LineWidthAsUInt16 = 8;
                itemRefShapeLine.FormatKey = 144906;
                itemRefShapeLine.ShortNameImageKey = 141976;
                itemRefShapeLine.TextFieldKey = 144154;
                refShapeLine.Add(itemRefShapeLine);

                itemRefShapeLine = refShapeLine.Create();
                itemRefShapeLine.GUIDKey = 153403;
                itemRefShapeLine.PatternNameKey = 153412;
                itemRefShapeLine.DashLengthAsUInt16 = 8;
                itemRefShapeLine.ColorGUIDKey = 153368;
                itemRefShapeLine.StrokeWidthKey = 153262;
                itemRefShapeLine.StrokeWidthMin = 153280;
                itemRefShapeLine.StrokeWidthMax = 153298;
                itemRefShapeLine.LineWidthAsUInt16 = 8;
                itemRefShapeLine.FormatKey = 144853;
                itemRefShapeLine.ShortNameImageKey = 144173;
                itemRefShapeLine.TextFieldKey = 144184;
                refShapeLine.Add(itemRefShapeLine);

                itemRefShapeLine = refShapeLine.Create();
                itemRefShapeLine.LineLocationForMainLine = LineLocation.RightHalf;
                itemRefShapeLine.GUIDKey = 153421;
                itemRefShapeLine.PatternNameKey = 153430;
                itemRefShapeLine.DashLengthAsUInt16 = 8;
                itemRefShapeLine.ColorGUIDKey = 153439;
                itemRefShapeLine.StrokeWidthKey = 153262;
                itemRefShapeLine.StrokeWidthMin = 153280;
                itemRefShapeLine.StrokeWidthMax = 153298;
                itemRefShapeLine.LineWidthAsUInt16 = 8;
                itemRefShapeLine.FormatKey = 144875;
                itemRefShapeLine.ShortNameImageKey = 144203;
                itemRefShapeLine.TextFieldKey = 144214;
                refShapeLine.Add(itemRefShapeLine);

                // A single notch mark on the outside. Its FormatKey 145052 is the first grading
                // point's short name.
                ITableRefShapeMark refShapeMark = ownSingleShape.TableShapeMark;
                ITableItemRefShapeMark itemRefShapeMark = refShapeMark.Create();
                itemRefShapeMark.KnittingElementAlignment = ShapeSide.Outside;
                itemRefShapeMark.ColorGUIDKey = 153401;
                itemRefShapeMark.FormatKey = 145052;
                itemRefShapeMark.MarkContentKind = MarkContentKind.Notch;
                itemRefShapeMark.NameKey = 141987;
                itemRefShapeMark.ShortNameImageKey = 66254;
                refShapeMark.Add(itemRefShapeMark);
            }
            else
            {
                // This branch looks the single shape up by key 447316 and uses the result
                // directly. The checked key on the if line was 447312.
                ISingleShape singleShape = shapeSize.SingleShapes.FirstOrDefault(item => item.MetaData.Key.Key == 447316);
                IShapeElement internalAdditionalElement = singleShape.AddIShapeElement;
                // Picks the first internal data key that is even. For keys 5, 8, 10 it yields 8.
                // If none is even, FirstOrDefault returns default(Key16), and that default key is
                // passed to the three bindings below.
                Key16 key = internalAdditionalElement.GetShapeElementInternalData().FirstOrDefault(item => (item.Key % 2) == 0);
                // All three bindings share the same chosen key and the same true flag. Only the
                // first argument changes.
                internalAdditionalElement.SetBinding2(153456, key, true);
                internalAdditionalElement.SetBinding2(153462, key, true);
                internalAdditionalElement.SetBinding2(153468, key, true);
                // Only the first three of the six bound keys used in the creation branch are
                // registered here.
                internalAdditionalElement.AddIsBoundObject2ShapeElementKey(153200);
                internalAdditionalElement.AddIsBoundObject2ShapeElementKey(153206);
                internalAdditionalElement.AddIsBoundObject2ShapeElementKey(153212);

                // From here to the end, the six lines and the notch mark repeat the creation
                // branch value for value. A change to a line or the mark in one branch must be
                // repeated here for the branches to stay equal.
                ITableRefShapeLine refShapeLine = singleShape.TableShapeLine;

                ITableItemRefShapeLine itemRefShapeLine = refShapeLine.Create();
                itemRefShapeLine.GUIDKey = 153235;
                itemRefShapeLine.PatternNameKey = 153244;
                itemRefShapeLine.ColorGUIDKey = 153253;
                itemRefShapeLine.StrokeWidthKey = 153262;
                itemRefShapeLine.StrokeWidthMin = 153280;
                itemRefShapeLine.StrokeWidthMax = 153298;
                itemRefShapeLine.LineWidthAsUInt16 = 8;
                itemRefShapeLine.FormatKey = 144928;
                itemRefShapeLine.ShortNameImageKey = 141905;
                itemRefShapeLine.TextFieldKey = 141916;
                refShapeLine.Add(itemRefShapeLine);

                itemRefShapeLine = refShapeLine.Create();
                itemRefShapeLine.LineLocationForMainLine = LineLocation.Bottom;
                itemRefShapeLine.GUIDKey = 153340;
                itemRefShapeLine.PatternNameKey = 153348;
                itemRefShapeLine.ColorGUIDKey = 153253;
                itemRefShapeLine.StrokeWidthKey = 153262;
                itemRefShapeLine.StrokeWidthMin = 153280;
                itemRefShapeLine.StrokeWidthMax = 153298;
                itemRefShapeLine.LineWidthAsUInt16 = 8;
                itemRefShapeLine.FormatKey = 144939;
                itemRefShapeLine.ShortNameImageKey = 141935;
                itemRefShapeLine.TextFieldKey = 141946;
                refShapeLine.Add(itemRefShapeLine);

                itemRefShapeLine = refShapeLine.Create();
                itemRefShapeLine.GUIDKey = 153352;
                itemRefShapeLine.PatternNameKey = 153361;
                // As in the creation branch, only this third line uses dash length 32.
                itemRefShapeLine.DashLengthAsUInt16 = 32;
                itemRefShapeLine.ColorGUIDKey = 153370;
                itemRefShapeLine.StrokeWidthKey = 153262;
                itemRefShapeLine.StrokeWidthMin = 153280;
                itemRefShapeLine.StrokeWidthMax = 153298;
                itemRefShapeLine.LineWidthAsUInt16 = 8;
                itemRefShapeLine.FormatKey = 144950;
                itemRefShapeLine.ShortNameImageKey = 141965;
                itemRefShapeLine.TextFieldKey = 142387;
                refShapeLine.Add(itemRefShapeLine);

                itemRefShapeLine = refShapeLine.Create();
                itemRefShapeLine.LineLocationForMainLine = LineLocation.LeftHalf;
                itemRefShapeLine.GUIDKey = 153379;
                itemRefShapeLine.PatternNameKey = 153388;
                itemRefShapeLine.DashLengthAsUInt16 = 8;
                itemRefShapeLine.ColorGUIDKey = 153397;
                itemRefShapeLine.StrokeWidthKey = 153262;
                itemRefShapeLine.StrokeWidthMin = 153280;
                itemRefShapeLine.StrokeWidthMax = 153298;
                itemRefShapeLine.LineWidthAsUInt16 = 8;
                itemRefShapeLine.FormatKey = 144906;
                itemRefShapeLine.ShortNameImageKey = 141976;
                itemRefShapeLine.TextFieldKey = 144154;
                refShapeLine.Add(itemRefShapeLine);

                itemRefShapeLine = refShapeLine.Create();
                itemRefShapeLine.GUIDKey = 153403;
                itemRefShapeLine.PatternNameKey = 153412;
                itemRefShapeLine.DashLengthAsUInt16 = 8;
                itemRefShapeLine.ColorGUIDKey = 153368;
                itemRefShapeLine.StrokeWidthKey = 153262;
                itemRefShapeLine.StrokeWidthMin = 153280;
                itemRefShapeLine.StrokeWidthMax = 153298;
                itemRefShapeLine.LineWidthAsUInt16 = 8;
                itemRefShapeLine.FormatKey = 144853;
                itemRefShapeLine.ShortNameImageKey = 144173;
                itemRefShapeLine.TextFieldKey = 144184;
                refShapeLine.Add(itemRefShapeLine);

                itemRefShapeLine = refShapeLine.Create();
                // The sixth line again carries RightHalf and FormatKey 144875, the seventh grading
                // point's short name, matching the creation branch.
                itemRefShapeLine.LineLocationForMainLine = LineLocation.RightHalf;
                itemRefShapeLine.GUIDKey = 153421;
                itemRefShapeLine.PatternNameKey = 153430;
                itemRefShapeLine.DashLengthAsUInt16 = 8;
                itemRefShapeLine.ColorGUIDKey = 153439;
                itemRefShapeLine.StrokeWidthKey = 153262;
                itemRefShapeLine.StrokeWidthMin = 153280;
                itemRefShapeLine.StrokeWidthMax = 153298;
                itemRefShapeLine.LineWidthAsUInt16 = 8;
                itemRefShapeLine.FormatKey = 144875;
                itemRefShapeLine.ShortNameImageKey = 144203;
                itemRefShapeLine.TextFieldKey = 144214;
                refShapeLine.Add(itemRefShapeLine);

                // Same notch mark as the creation branch, added to the existing single shape's
                // mark table.
                ITableRefShapeMark refShapeMark = singleShape.TableShapeMark;
                ITableItemRefShapeMark itemRefShapeMark = refShapeMark.Create();
                itemRefShapeMark.KnittingElementAlignment = ShapeSide.Outside;
                itemRefShapeMark.ColorGUIDKey = 153401;
                itemRefShapeMark.FormatKey = 145052;
                itemRefShapeMark.MarkContentKind = MarkContentKind.Notch;
                itemRefShapeMark.NameKey = 141987;
                itemRefShapeMark.ShortNameImageKey = 66254;
                refShapeMark.Add(itemRefShapeMark);
            }
        }
    }
}
