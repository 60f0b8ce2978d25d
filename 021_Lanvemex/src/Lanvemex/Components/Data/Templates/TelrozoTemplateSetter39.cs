/*
 * Fills a shape-data object with a fixed template. It points the grading at one shape size, named
 * by a single GUID, and appends three dimensioning rows and four grading-point rows to the grading
 * tables. It then works on the shape elements of that same size, looking the size up by the GUID
 * and creating it only when it is absent. If no shape with a given metadata key exists yet, a new
 * single shape with six key points and six shape lines is built and the method returns. Otherwise
 * an existing shape gets three inserted key points, three set key points and six more lines.
 */
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace Lanvemex.Components.Data.Templates
{
    /// <summary>
    /// The fixed GUID attribute gives this setter a stable identity. The class has no fields, so
    /// all of its work happens inside SetTemplateData against the object it is handed.
    /// </summary>
    [Guid("d115c49f-2e8e-4ee5-a3a4-161e27e8738f")]    
    public sealed class TelrozoTemplateSetter39 : ITelrozoTemplateSetter
    {
        /// <summary>
        /// Holds no state; every call to SetTemplateData works only on its argument.
        /// </summary>
        public TelrozoTemplateSetter39()
        {
        }

        /// <summary>
        /// Writes into shapeData in a fixed order: grading selection, dimensioning rows, grading
        /// points, then shape elements. Nothing before the element section checks for earlier rows,
        /// so a second call appends another three dimensioning rows and four grading points. Only
        /// the element section looks at what is already present.
        /// </summary>
        public void SetTemplateData(IShapeData shapeData)
        {
            // This one GUID ties the whole template together. It is the selected size, the
            // Koordinate string of every dimensioning row, the ShapeSizeId of each size-specific
            // entry, the Input of each grading point, and the Id used to find or create the shape
            // size.
            Guid dependingOnXSizeElementGuid = new Guid("d255657b-9704-41fa-9c8e-083b219176a7");

            // Selecting the size comes first, so the grading refers to the same size that the
            // element section later finds or creates.
            shapeData.Grading.SelectedShapeSizeId = dependingOnXSizeElementGuid;

            // Rows are built through the table's NewItem and only become part of the table once
            // they are passed to Add. A row that is configured but never added has no effect.
            ITableRefDimensioning tableRefDimensioning = shapeData.Grading.TableDimensioning;

            #region D0 dimensioning

            // First dimensioning row. It sets Key, whereas the third row sets DependingKey
            // instead. It has one size-specific entry and one concrete range.
            ITableItemRefDimensioning tableItemRefDimensioning_D0_1 = tableRefDimensioning.NewItem();
            // The row is hidden when the looked-up integer is zero; any nonzero value leaves it
            // visible.
            tableItemRefDimensioning_D0_1.IsHidden = Extensions.GetInt32(153840) == 0;
            // All three rows, and every grading point below, take their text from the same lookup
            // id, so they share one Description or Identifier value.
            tableItemRefDimensioning_D0_1.Description = Extensions.GetString(74527);
            // Guid.ToString() uses the hyphenated lowercase "D" format, so Koordinate holds the
            // same text as the GUID literal.
            tableItemRefDimensioning_D0_1.Koordinate = dependingOnXSizeElementGuid.ToString();
            tableItemRefDimensioning_D0_1.FormulaReference = Extensions.GetString(136412);
            // Key16.Parse turns the looked-up string into a key; if that string cannot be parsed,
            // the exception ends the whole template call before the row is added.
            tableItemRefDimensioning_D0_1.Key = Key16.Parse(Extensions.GetString(136403));
            {
                // The size-specific entry is created by the row and then attached with
                // AddSizeSpecificDimensioningData; both calls are needed for the entry to be kept.
                ISizeSpecificDimensioningData sizeSpecificDimensioningData = tableItemRefDimensioning_D0_1.NewSizeSpecificDimensioning();
                // A fresh Guid built from the same literal compares equal to
                // dependingOnXSizeElementGuid, so this entry targets the selected size.
                sizeSpecificDimensioningData.ShapeSizeId = new Guid("d255657b-9704-41fa-9c8e-083b219176a7");
                tableItemRefDimensioning_D0_1.AddSizeSpecificDimensioningData(sizeSpecificDimensioningData);

                // The concrete entry pairs a coefficient and a constant with an input range from
                // Input_Min to Input_Max.
                IConcreteDimensioningData concreteDimensioningData = tableItemRefDimensioning_D0_1.NewConcreteDimensioning();
                // String ids 136183 and 136192 are reused by the first and third grading points
                // and by corner-line approximations further down. Changing what one of these ids
                // returns moves all of those entries together.
                concreteDimensioningData.Linear_Koeff = Extensions.GetString(136183);
                concreteDimensioningData.Linear_Const = Extensions.GetString(136192);
                // Input_Min and Input_Max are decimal lookups, each id spaced eight apart. The
                // integer lookups that surround them are spaced four apart.
                concreteDimensioningData.Input_Min = Extensions.GetDecimal(153844);
                concreteDimensioningData.Input_Max = Extensions.GetDecimal(153852);
                tableItemRefDimensioning_D0_1.AddConcreteDimensioningData(concreteDimensioningData);
            }

            // Adding after all sub-entries are attached means the table receives a fully
            // configured row.
            tableRefDimensioning.Add(tableItemRefDimensioning_D0_1);

            // Second dimensioning row. Unlike the first, its size-specific entry also carries
            // NutType and OrderNo, and it has two concrete ranges.
            ITableItemRefDimensioning tableItemRefDimensioning_D0_2 = tableRefDimensioning.NewItem();
            // Same hidden rule as the first row: a looked-up zero hides it.
            tableItemRefDimensioning_D0_2.IsHidden = Extensions.GetInt32(153860) == 0;
            tableItemRefDimensioning_D0_2.Description = Extensions.GetString(74527);
            tableItemRefDimensioning_D0_2.Koordinate = dependingOnXSizeElementGuid.ToString();
            tableItemRefDimensioning_D0_2.FormulaReference = Extensions.GetString(136174);
            tableItemRefDimensioning_D0_2.Key = Key16.Parse(Extensions.GetString(136129));
            {
                ISizeSpecificDimensioningData sizeSpecificDimensioningData = tableItemRefDimensioning_D0_2.NewSizeSpecificDimensioning();
                sizeSpecificDimensioningData.ShapeSizeId = new Guid("d255657b-9704-41fa-9c8e-083b219176a7");
                // NutType is read as a decimal, not an integer.
                sizeSpecificDimensioningData.NutType = Extensions.GetDecimal(153864);
                // The cast to short keeps only the low 16 bits. A lookup of 70000, for example,
                // would become 4464, because 70000 − 65536 = 4464.
                sizeSpecificDimensioningData.OrderNo = (short)Extensions.GetInt32(153872);
                tableItemRefDimensioning_D0_2.AddSizeSpecificDimensioningData(sizeSpecificDimensioningData);

                // The coefficient and constant ids 136201 and 136210 reappear as the Value and
                // Distance of the second and fourth grading points.
                IConcreteDimensioningData concreteDimensioningData = tableItemRefDimensioning_D0_2.NewConcreteDimensioning();
                concreteDimensioningData.Linear_Koeff = Extensions.GetString(136201);
                concreteDimensioningData.Linear_Const = Extensions.GetString(136210);
                concreteDimensioningData.Input_Min = Extensions.GetDecimal(153876);
                concreteDimensioningData.Input_Max = Extensions.GetDecimal(153884);
                tableItemRefDimensioning_D0_2.AddConcreteDimensioningData(concreteDimensioningData);
            }

            {
                // A second concrete entry on the same row adds another coefficient, constant and
                // input range. Both entries stay attached to this row in the order they are added.
                IConcreteDimensioningData concreteDimensioningData = tableItemRefDimensioning_D0_2.NewConcreteDimensioning();
                concreteDimensioningData.Linear_Koeff = Extensions.GetString(137467);
                concreteDimensioningData.Linear_Const = Extensions.GetString(137476);
                concreteDimensioningData.Input_Min = Extensions.GetDecimal(153892);
                concreteDimensioningData.Input_Max = Extensions.GetDecimal(153900);
                tableItemRefDimensioning_D0_2.AddConcreteDimensioningData(concreteDimensioningData);
            }

            // The row is added only after both concrete ranges are in place.
            tableRefDimensioning.Add(tableItemRefDimensioning_D0_2);

            // Third row has no IsHidden assignment, so its visibility is whatever NewItem starts
            // with.
            ITableItemRefDimensioning tableItemRefDimensioning_D0_3 = tableRefDimensioning.NewItem();
            tableItemRefDimensioning_D0_3.Description = Extensions.GetString(74527);
            tableItemRefDimensioning_D0_3.Koordinate = dependingOnXSizeElementGuid.ToString();
            tableItemRefDimensioning_D0_3.FormulaReference = Extensions.GetString(136241);
            // DependingKey takes a nullable Key16. The explicit cast wraps the parsed key, so the
            // value stored is never null here.
            tableItemRefDimensioning_D0_3.DependingKey = (Key16?)Key16.Parse(Extensions.GetString(136230));
            {
                ISizeSpecificDimensioningData sizeSpecificDimensioningData = tableItemRefDimensioning_D0_3.NewSizeSpecificDimensioning();
                sizeSpecificDimensioningData.ShapeSizeId = new Guid("d255657b-9704-41fa-9c8e-083b219176a7");
                tableItemRefDimensioning_D0_3.AddSizeSpecificDimensioningData(sizeSpecificDimensioningData);

                IConcreteDimensioningData concreteDimensioningData = tableItemRefDimensioning_D0_3.NewConcreteDimensioning();
                concreteDimensioningData.Linear_Koeff = Extensions.GetString(135495);
                concreteDimensioningData.Linear_Const = Extensions.GetString(136192);
                concreteDimensioningData.Input_Min = Extensions.GetDecimal(153908);
                concreteDimensioningData.Input_Max = Extensions.GetDecimal(153916);
                tableItemRefDimensioning_D0_3.AddConcreteDimensioningData(concreteDimensioningData);
            }

            // After this Add, the dimensioning table holds three new rows for the selected size.
            tableRefDimensioning.Add(tableItemRefDimensioning_D0_3);
            #endregion

            // Grading points follow the same NewItem / configure / Add pattern as dimensioning
            // rows.
            ITableRefGradingPoint tableRefGradingPoint = shapeData.Grading.TableGradingPoint;

            #region Grading Points

            // One variable is reused for all four points. Each NewItem call gives a fresh item, so
            // earlier points already added are not overwritten.
            ITableItemRefGradingPoint tableItemRefGradingPoint;
            tableItemRefGradingPoint = tableRefGradingPoint.NewItem();
            tableItemRefGradingPoint.Identifier = Extensions.GetString(74527);
            // The dependency object is obtained from the item for a given kind and must then be
            // attached with AddGradingPointDependency.
            IGradingPointDependencyRef gradingPointDependencyRef1 = tableItemRefGradingPoint.GradingPointDependency(GradingPointDependendyKind.GradingPoint_200000_Kind);
            // All four points use the same kind and orientation; they differ only in their
            // Distance and Value lookups.
            gradingPointDependencyRef1.Orientation = GradingPointDependencyOrientation.Depending_100000_Orientation;
            // The Distance key here is parsed from the string that the first dimensioning row uses
            // as Linear_Const, and Value uses that row's Linear_Koeff id.
            gradingPointDependencyRef1.Distance = (Key16?)Key16.Parse(Extensions.GetString(136192));
            tableItemRefGradingPoint.AddGradingPointDependency(gradingPointDependencyRef1);
            // Input names the selected shape size, the same GUID used for the dimensioning rows.
            tableItemRefGradingPoint.Input = new Guid("d255657b-9704-41fa-9c8e-083b219176a7");
            // Value holds the looked-up string as text, while Distance held the same kind of
            // lookup parsed into a key.
            tableItemRefGradingPoint.Value = Extensions.GetString(136183);
            // Each point is added before the next NewItem call, which keeps the four points in
            // table order.
            tableRefGradingPoint.Add(tableItemRefGradingPoint);

            // Second point pairs the ids of the second row's first concrete range: Distance from
            // 136210 and Value from 136201.
            tableItemRefGradingPoint = tableRefGradingPoint.NewItem();
            tableItemRefGradingPoint.Identifier = Extensions.GetString(74527);
            IGradingPointDependencyRef gradingPointDependencyRef2 = tableItemRefGradingPoint.GradingPointDependency(GradingPointDependendyKind.GradingPoint_200000_Kind);
            gradingPointDependencyRef2.Orientation = GradingPointDependencyOrientation.Depending_100000_Orientation;
            // The Distance string is parsed with Key16.Parse, so it must be a text form that
            // parser accepts.
            gradingPointDependencyRef2.Distance = (Key16?)Key16.Parse(Extensions.GetString(136210));
            tableItemRefGradingPoint.AddGradingPointDependency(gradingPointDependencyRef2);
            tableItemRefGradingPoint.Input = new Guid("d255657b-9704-41fa-9c8e-083b219176a7");
            tableItemRefGradingPoint.Value = Extensions.GetString(136201);
            tableRefGradingPoint.Add(tableItemRefGradingPoint);

            // Third point swaps the first point's pair: Distance now comes from 136183 and Value
            // from 136192.
            tableItemRefGradingPoint = tableRefGradingPoint.NewItem();
            tableItemRefGradingPoint.Identifier = Extensions.GetString(74527);
            IGradingPointDependencyRef gradingPointDependencyRef3 = tableItemRefGradingPoint.GradingPointDependency(GradingPointDependendyKind.GradingPoint_200000_Kind);
            gradingPointDependencyRef3.Orientation = GradingPointDependencyOrientation.Depending_100000_Orientation;
            // Parsing 136183 here means that string must also be a valid key text, not only a
            // coefficient.
            gradingPointDependencyRef3.Distance = (Key16?)Key16.Parse(Extensions.GetString(136183));
            tableItemRefGradingPoint.AddGradingPointDependency(gradingPointDependencyRef3);
            tableItemRefGradingPoint.Input = new Guid("d255657b-9704-41fa-9c8e-083b219176a7");
            tableItemRefGradingPoint.Value = Extensions.GetString(136192);
            tableRefGradingPoint.Add(tableItemRefGradingPoint);

            // Fourth point swaps the second point's pair: Distance from 136201 and Value from
            // 136210.
            tableItemRefGradingPoint = tableRefGradingPoint.NewItem();
            tableItemRefGradingPoint.Identifier = Extensions.GetString(74527);
            IGradingPointDependencyRef gradingPointDependencyRef4 = tableItemRefGradingPoint.GradingPointDependency(GradingPointDependendyKind.GradingPoint_200000_Kind);
            gradingPointDependencyRef4.Orientation = GradingPointDependencyOrientation.Depending_100000_Orientation;
            gradingPointDependencyRef4.Distance = (Key16?)Key16.Parse(Extensions.GetString(136201));
            tableItemRefGradingPoint.AddGradingPointDependency(gradingPointDependencyRef4);
            tableItemRefGradingPoint.Input = new Guid("d255657b-9704-41fa-9c8e-083b219176a7");
            tableItemRefGradingPoint.Value = Extensions.GetString(136210);
            tableRefGradingPoint.Add(tableItemRefGradingPoint);

            #endregion

            #region Elements

            #region stencil back
            // The shape-size search uses the same GUID as the grading selection, so the elements
            // land on the selected size.
            IEnumerable<IShapeSize> _shapeSizesStencilBack = shapeData.ShapeSizes;
            // FirstOrDefault returns null when no size has this Id, which is the signal to create
            // one.
            IShapeSize _shapeSizeStencilBack = _shapeSizesStencilBack.FirstOrDefault((shapeSize) => ((shapeSize.Id == new Guid("d255657b-9704-41fa-9c8e-083b219176a7"))));
            if (_shapeSizeStencilBack == null)
            {
                // The new size gets the name passed here. FlagVisible and Id are set only for a
                // newly created size, so an existing size keeps its own flags.
                _shapeSizeStencilBack = shapeData.NewShapeSize("Schablonenrücken");

                // Visible when the looked-up integer is nonzero. This is the reverse test of the
                // dimensioning rows' IsHidden, where zero means hidden.
                _shapeSizeStencilBack.FlagVisible = Extensions.GetInt32(153956) != 0;
                // Setting Id lets later calls, and the grading entries above, find this size by
                // the same GUID.
                _shapeSizeStencilBack.Id = new Guid("d255657b-9704-41fa-9c8e-083b219176a7");
            }
            #endregion

            #region newly added shape elements
            // The key lookup inside the lambda is evaluated for each shape examined until Any
            // finds a match. The branch below runs only when no shape on this size carries that
            // metadata key.
            if (!_shapeSizeStencilBack.Shapes().Any((shape) => ((shape.MetaData.Key.Key == Extensions.GetInt32(446376)))))
            {
                // The new single shape is created through shapeData on the chosen size.
                ISingleShape singleShapeCornerPoint = shapeData.AddSingleShape(_shapeSizeStencilBack);
                IShapeElement shapeElementCornerPoint = singleShapeCornerPoint.PredefinedShape();
                // Both type arguments come from integer lookups and are passed in this order.
                singleShapeCornerPoint.SetShapeOfType(Extensions.GetInt32(153960), Extensions.GetInt32(153964));
                // Narrowing to byte before the enum cast keeps only the low 8 bits. For example, a
                // lookup of 257 would become 1.
                singleShapeCornerPoint.ShapeInputType = (ShapeInputType)(byte)Extensions.GetInt32(153968);
                singleShapeCornerPoint.Position = Extensions.GetString(74527);

                // Key points are set on the shape's sub-element, not on the predefined element
                // obtained just above.
                IShapeElement subShapeElementMirror = singleShapeCornerPoint.SubShapeElement();
                // The mirror type uses the same byte-then-enum narrowing as the input type.
                subShapeElementMirror.MirrorType = (ShapeMirrorType)(byte)Extensions.GetInt32(153972);
                // Each Key16 is built from a looked-up integer cut to 16 bits. Six SetKeyPoint
                // calls follow in a fixed order.
                subShapeElementMirror.SetKeyPoint(new Key16((ushort)Extensions.GetInt32(153976)));
                subShapeElementMirror.SetKeyPoint(new Key16((ushort)Extensions.GetInt32(153980)));
                subShapeElementMirror.SetKeyPoint(new Key16((ushort)Extensions.GetInt32(153984)));
                subShapeElementMirror.SetKeyPoint(new Key16((ushort)Extensions.GetInt32(153988)));
                subShapeElementMirror.SetKeyPoint(new Key16((ushort)Extensions.GetInt32(153992)));
                subShapeElementMirror.SetKeyPoint(new Key16((ushort)Extensions.GetInt32(153996)));

                // Shape lines for the new shape go into its own line table, separate from the
                // grading tables.
                ITableRefShapeLine tableRefShapeLineCornerPoint = singleShapeCornerPoint.TableRefShapeLine();
                ITableItemRefShapeLine tableItemRefShapeLineCornerPoint;

                // The six lines alternate between two layouts. The first four alternate between
                // line rows that carry MainLine settings and key-point rows marked by KeyPoint and
                // start/end flags. The last two are line rows without MainLine settings.
                tableItemRefShapeLineCornerPoint = tableRefShapeLineCornerPoint.NewItem();
                // This row sets ShapeCurveTypeForMainLine and ShapeMainLineType, but no
                // LineLocationForMainLine, unlike the third row.
                tableItemRefShapeLineCornerPoint.ShapeCurveTypeForMainLine = (ShapeCurveType)(byte)Extensions.GetInt32(154000);
                tableItemRefShapeLineCornerPoint.LegPoint = Extensions.GetInt32(154004);
                tableItemRefShapeLineCornerPoint.CornerPointType = Extensions.GetInt32(154008);
                // CornerPointMirroring keeps the low 16 bits of the lookup.
                tableItemRefShapeLineCornerPoint.CornerPointMirroring = (ushort)Extensions.GetInt32(154012);
                tableItemRefShapeLineCornerPoint.Angle1 = Extensions.GetInt32(154016);
                tableItemRefShapeLineCornerPoint.Angle2 = Extensions.GetInt32(154020);
                tableItemRefShapeLineCornerPoint.StartLine = Extensions.GetDecimal(154024);
                tableItemRefShapeLineCornerPoint.EndLine = Extensions.GetDecimal(154032);
                // CutKeyPoint is likewise narrowed to ushort.
                tableItemRefShapeLineCornerPoint.CutKeyPoint = (ushort)Extensions.GetInt32(154040);
                tableItemRefShapeLineCornerPoint.ShapeMainLineType = (ShapeMainLineType)(byte)Extensions.GetInt32(154044);
                // The approximation strings 136183, 136192, 136201 and 136210 are the same lookups
                // used as dimensioning coefficients and constants and as grading-point values.
                tableItemRefShapeLineCornerPoint.CornerLineApproximation = Extensions.GetString(136183);
                // MainLine is reached through the row, so these four settings apply to this row's
                // main line.
                tableItemRefShapeLineCornerPoint.MainLine.VertexPointType = Extensions.GetInt32(154048);
                tableItemRefShapeLineCornerPoint.MainLine.IsClosedLine = Extensions.GetInt32(154052) != 0;
                tableItemRefShapeLineCornerPoint.MainLine.PenAngle = Extensions.GetInt32(154056);
                tableItemRefShapeLineCornerPoint.MainLine.IsJunctionLine = Extensions.GetInt32(154060) != 0;
                // Value and StitchId ids here are repeated exactly by the matching row in the
                // existing-shape branch, so both branches produce the same texts.
                tableItemRefShapeLineCornerPoint.Value = Extensions.GetString(136274);
                tableItemRefShapeLineCornerPoint.StitchId = Extensions.GetString(136285);
                // Each row is added before the variable is reassigned by the next NewItem.
                tableRefShapeLineCornerPoint.Add(tableItemRefShapeLineCornerPoint);

                // Key-point row: it sets ShapeMainLineType first, names a key point by string, and
                // marks start and end with flags that are true when their lookup is nonzero.
                tableItemRefShapeLineCornerPoint = tableRefShapeLineCornerPoint.NewItem();
                tableItemRefShapeLineCornerPoint.ShapeMainLineType = (ShapeMainLineType)(byte)Extensions.GetInt32(154064);
                tableItemRefShapeLineCornerPoint.LegPoint = Extensions.GetInt32(154068);
                tableItemRefShapeLineCornerPoint.CornerPointType = Extensions.GetInt32(154072);
                tableItemRefShapeLineCornerPoint.Angle1 = Extensions.GetInt32(154076);
                tableItemRefShapeLineCornerPoint.Angle2 = Extensions.GetInt32(154080);
                tableItemRefShapeLineCornerPoint.StartLine = Extensions.GetDecimal(154084);
                tableItemRefShapeLineCornerPoint.EndLine = Extensions.GetDecimal(154092);
                // The KeyPoint text id 66254 is shared by every key-point row in both branches.
                tableItemRefShapeLineCornerPoint.KeyPoint = Extensions.GetString(66254);
                tableItemRefShapeLineCornerPoint.IsStartPoint = Extensions.GetInt32(154100) != 0;
                tableItemRefShapeLineCornerPoint.IsEndPoint = Extensions.GetInt32(154104) != 0;
                tableItemRefShapeLineCornerPoint.Value = Extensions.GetString(137129);
                tableItemRefShapeLineCornerPoint.StitchId = Extensions.GetString(137140);
                tableRefShapeLineCornerPoint.Add(tableItemRefShapeLineCornerPoint);

                // Third row repeats the first layout and adds LineLocationForMainLine, narrowed to
                // byte before the enum cast.
                tableItemRefShapeLineCornerPoint = tableRefShapeLineCornerPoint.NewItem();
                tableItemRefShapeLineCornerPoint.ShapeCurveTypeForMainLine = (ShapeCurveType)(byte)Extensions.GetInt32(154108);
                // LineLocation gets the same byte narrowing as the other enums.
                tableItemRefShapeLineCornerPoint.LineLocationForMainLine = (LineLocation)(byte)Extensions.GetInt32(154112);
                tableItemRefShapeLineCornerPoint.LegPoint = Extensions.GetInt32(154116);
                tableItemRefShapeLineCornerPoint.CornerPointType = Extensions.GetInt32(154120);
                tableItemRefShapeLineCornerPoint.CornerPointMirroring = (ushort)Extensions.GetInt32(154124);
                tableItemRefShapeLineCornerPoint.Angle1 = Extensions.GetInt32(154128);
                tableItemRefShapeLineCornerPoint.Angle2 = Extensions.GetInt32(154132);
                tableItemRefShapeLineCornerPoint.StartLine = Extensions.GetDecimal(154136);
                tableItemRefShapeLineCornerPoint.EndLine = Extensions.GetDecimal(154144);
                tableItemRefShapeLineCornerPoint.CutKeyPoint = (ushort)Extensions.GetInt32(154152);
                tableItemRefShapeLineCornerPoint.ShapeMainLineType = (ShapeMainLineType)(byte)Extensions.GetInt32(154156);
                tableItemRefShapeLineCornerPoint.CornerLineApproximation = Extensions.GetString(136192);
                tableItemRefShapeLineCornerPoint.MainLine.VertexPointType = Extensions.GetInt32(154160);
                tableItemRefShapeLineCornerPoint.MainLine.IsClosedLine = Extensions.GetInt32(154164) != 0;
                tableItemRefShapeLineCornerPoint.MainLine.PenAngle = Extensions.GetInt32(154168);
                tableItemRefShapeLineCornerPoint.MainLine.IsJunctionLine = Extensions.GetInt32(154172) != 0;
                tableItemRefShapeLineCornerPoint.Value = Extensions.GetString(136304);
                tableItemRefShapeLineCornerPoint.StitchId = Extensions.GetString(136315);
                tableRefShapeLineCornerPoint.Add(tableItemRefShapeLineCornerPoint);

                // Fourth row is a key-point row like the second, with a LineLocationForMainLine
                // setting added.
                tableItemRefShapeLineCornerPoint = tableRefShapeLineCornerPoint.NewItem();
                tableItemRefShapeLineCornerPoint.LineLocationForMainLine = (LineLocation)(byte)Extensions.GetInt32(154176);
                tableItemRefShapeLineCornerPoint.ShapeMainLineType = (ShapeMainLineType)(byte)Extensions.GetInt32(154180);
                tableItemRefShapeLineCornerPoint.LegPoint = Extensions.GetInt32(154184);
                tableItemRefShapeLineCornerPoint.CornerPointType = Extensions.GetInt32(154188);
                tableItemRefShapeLineCornerPoint.Angle1 = Extensions.GetInt32(154192);
                tableItemRefShapeLineCornerPoint.Angle2 = Extensions.GetInt32(154196);
                tableItemRefShapeLineCornerPoint.StartLine = Extensions.GetDecimal(154200);
                tableItemRefShapeLineCornerPoint.EndLine = Extensions.GetDecimal(154208);
                tableItemRefShapeLineCornerPoint.KeyPoint = Extensions.GetString(66254);
                tableItemRefShapeLineCornerPoint.IsStartPoint = Extensions.GetInt32(154216) != 0;
                tableItemRefShapeLineCornerPoint.IsEndPoint = Extensions.GetInt32(154220) != 0;
                tableItemRefShapeLineCornerPoint.Value = Extensions.GetString(137159);
                tableItemRefShapeLineCornerPoint.StitchId = Extensions.GetString(137170);
                tableRefShapeLineCornerPoint.Add(tableItemRefShapeLineCornerPoint);

                // Fifth row is a plain line row with no ShapeMainLineType and no MainLine
                // settings.
                tableItemRefShapeLineCornerPoint = tableRefShapeLineCornerPoint.NewItem();
                tableItemRefShapeLineCornerPoint.ShapeCurveTypeForMainLine = (ShapeCurveType)(byte)Extensions.GetInt32(154224);
                tableItemRefShapeLineCornerPoint.LegPoint = Extensions.GetInt32(154228);
                tableItemRefShapeLineCornerPoint.CornerPointType = Extensions.GetInt32(154232);
                tableItemRefShapeLineCornerPoint.Angle1 = Extensions.GetInt32(154236);
                tableItemRefShapeLineCornerPoint.Angle2 = Extensions.GetInt32(154240);
                tableItemRefShapeLineCornerPoint.StartLine = Extensions.GetDecimal(154244);
                tableItemRefShapeLineCornerPoint.EndLine = Extensions.GetDecimal(154252);
                tableItemRefShapeLineCornerPoint.CutKeyPoint = (ushort)Extensions.GetInt32(154260);
                tableItemRefShapeLineCornerPoint.CornerLineApproximation = Extensions.GetString(136201);
                tableItemRefShapeLineCornerPoint.Value = Extensions.GetString(136334);
                tableItemRefShapeLineCornerPoint.StitchId = Extensions.GetString(136345);
                tableRefShapeLineCornerPoint.Add(tableItemRefShapeLineCornerPoint);

                // Sixth row matches the fifth and adds a line location.
                tableItemRefShapeLineCornerPoint = tableRefShapeLineCornerPoint.NewItem();
                tableItemRefShapeLineCornerPoint.ShapeCurveTypeForMainLine = (ShapeCurveType)(byte)Extensions.GetInt32(154264);
                tableItemRefShapeLineCornerPoint.LineLocationForMainLine = (LineLocation)(byte)Extensions.GetInt32(154268);
                tableItemRefShapeLineCornerPoint.LegPoint = Extensions.GetInt32(154272);
                tableItemRefShapeLineCornerPoint.CornerPointType = Extensions.GetInt32(154276);
                tableItemRefShapeLineCornerPoint.Angle1 = Extensions.GetInt32(154280);
                tableItemRefShapeLineCornerPoint.Angle2 = Extensions.GetInt32(154284);
                tableItemRefShapeLineCornerPoint.StartLine = Extensions.GetDecimal(154288);
                tableItemRefShapeLineCornerPoint.EndLine = Extensions.GetDecimal(154296);
                tableItemRefShapeLineCornerPoint.CutKeyPoint = (ushort)Extensions.GetInt32(154304);
                tableItemRefShapeLineCornerPoint.CornerLineApproximation = Extensions.GetString(136210);
                tableItemRefShapeLineCornerPoint.Value = Extensions.GetString(136364);
                tableItemRefShapeLineCornerPoint.StitchId = Extensions.GetString(136375);
                tableRefShapeLineCornerPoint.Add(tableItemRefShapeLineCornerPoint);
                // The return means that a newly built shape is never also passed through the
                // existing-shape branch below, so only one branch runs per call.
                return;
            }
            #endregion

            #region existing shape element
            // This branch is reached only when a shape with key 446376 already exists. It then
            // looks on the same size for a shape whose key matches a different lookup, 446380.
            ISingleShape singleShapeEndPoint = _shapeSizeStencilBack.Shapes().FirstOrDefault((shape) => ((shape.MetaData.Key.Key == Extensions.GetInt32(446380))));
            // Key points are edited on the found shape's sub-element.
            IShapeElement subShapeElementEndPoint = singleShapeEndPoint.SubShapeElement();
            // The chosen anchor is the first key whose value leaves a set remainder when divided
            // by a looked-up divisor. For example, with divisor 10 and remainder 3, the keys 7, 13
            // and 23 give 13.
            Key16 firstKeyPoint = subShapeElementEndPoint.KeyPoints().FirstOrDefault((key) => key.Key % Extensions.GetInt32(446384) == Extensions.GetInt32(446388));
            // Each of the three inserts uses the same anchor, and its third argument is true when
            // its lookup is nonzero. They run in this order.
            subShapeElementEndPoint.InsertKeyPoint(new Key16((ushort)Extensions.GetInt32(154308)), firstKeyPoint, Extensions.GetInt32(154312) != 0);
            subShapeElementEndPoint.InsertKeyPoint(new Key16((ushort)Extensions.GetInt32(154316)), firstKeyPoint, Extensions.GetInt32(154320) != 0);
            subShapeElementEndPoint.InsertKeyPoint(new Key16((ushort)Extensions.GetInt32(154324)), firstKeyPoint, Extensions.GetInt32(154328) != 0);
            // After the inserts, three more key points are set with SetKeyPoint, as in the
            // new-shape branch.
            subShapeElementEndPoint.SetKeyPoint(new Key16((ushort)Extensions.GetInt32(154332)));
            subShapeElementEndPoint.SetKeyPoint(new Key16((ushort)Extensions.GetInt32(154336)));
            subShapeElementEndPoint.SetKeyPoint(new Key16((ushort)Extensions.GetInt32(154340)));

            // New lines are appended to the existing shape's line table; rows already in it are
            // left in place.
            ITableRefShapeLine tableRefShapeLineEndPoint = singleShapeEndPoint.TableRefShapeLine();
            // The six rows below use fresh integer ids but the same string ids as the six rows of
            // the new-shape branch.
            ITableItemRefShapeLine tableItemRefShapeLineEndPoint = tableRefShapeLineEndPoint.NewItem();
            tableItemRefShapeLineEndPoint.ShapeCurveTypeForMainLine = (ShapeCurveType)(byte)Extensions.GetInt32(154344);
            tableItemRefShapeLineEndPoint.LegPoint = Extensions.GetInt32(154348);
            tableItemRefShapeLineEndPoint.CornerPointType = Extensions.GetInt32(154352);
            tableItemRefShapeLineEndPoint.CornerPointMirroring = (ushort)Extensions.GetInt32(154356);
            tableItemRefShapeLineEndPoint.Angle1 = Extensions.GetInt32(154360);
            tableItemRefShapeLineEndPoint.Angle2 = Extensions.GetInt32(154364);
            tableItemRefShapeLineEndPoint.StartLine = Extensions.GetDecimal(154368);
            tableItemRefShapeLineEndPoint.EndLine = Extensions.GetDecimal(154376);
            tableItemRefShapeLineEndPoint.CutKeyPoint = (ushort)Extensions.GetInt32(154384);
            tableItemRefShapeLineEndPoint.ShapeMainLineType = (ShapeMainLineType)(byte)Extensions.GetInt32(154388);
            // Same approximation lookup as the first new-shape row.
            tableItemRefShapeLineEndPoint.CornerLineApproximation = Extensions.GetString(136183);
            tableItemRefShapeLineEndPoint.MainLine.VertexPointType = Extensions.GetInt32(154392);
            tableItemRefShapeLineEndPoint.MainLine.IsClosedLine = Extensions.GetInt32(154396) != 0;
            tableItemRefShapeLineEndPoint.MainLine.PenAngle = Extensions.GetInt32(154400);
            tableItemRefShapeLineEndPoint.MainLine.IsJunctionLine = Extensions.GetInt32(154404) != 0;
            // Value and StitchId repeat the first new-shape row's ids.
            tableItemRefShapeLineEndPoint.Value = Extensions.GetString(136274);
            tableItemRefShapeLineEndPoint.StitchId = Extensions.GetString(136285);
            tableRefShapeLineEndPoint.Add(tableItemRefShapeLineEndPoint);

            // Key-point row, laid out like the second row of the new-shape branch.
            tableItemRefShapeLineEndPoint = tableRefShapeLineEndPoint.NewItem();
            tableItemRefShapeLineEndPoint.ShapeMainLineType = (ShapeMainLineType)(byte)Extensions.GetInt32(154408);
            tableItemRefShapeLineEndPoint.LegPoint = Extensions.GetInt32(154412);
            tableItemRefShapeLineEndPoint.CornerPointType = Extensions.GetInt32(154416);
            tableItemRefShapeLineEndPoint.Angle1 = Extensions.GetInt32(154420);
            tableItemRefShapeLineEndPoint.Angle2 = Extensions.GetInt32(154424);
            tableItemRefShapeLineEndPoint.StartLine = Extensions.GetDecimal(154428);
            tableItemRefShapeLineEndPoint.EndLine = Extensions.GetDecimal(154436);
            tableItemRefShapeLineEndPoint.KeyPoint = Extensions.GetString(66254);
            tableItemRefShapeLineEndPoint.IsStartPoint = Extensions.GetInt32(154444) != 0;
            tableItemRefShapeLineEndPoint.IsEndPoint = Extensions.GetInt32(154448) != 0;
            tableItemRefShapeLineEndPoint.Value = Extensions.GetString(137129);
            tableItemRefShapeLineEndPoint.StitchId = Extensions.GetString(137140);
            tableRefShapeLineEndPoint.Add(tableItemRefShapeLineEndPoint);

            // Line row with a line location, matching the new-shape branch's third row.
            tableItemRefShapeLineEndPoint = tableRefShapeLineEndPoint.NewItem();
            tableItemRefShapeLineEndPoint.ShapeCurveTypeForMainLine = (ShapeCurveType)(byte)Extensions.GetInt32(154452);
            tableItemRefShapeLineEndPoint.LineLocationForMainLine = (LineLocation)(byte)Extensions.GetInt32(154456);
            tableItemRefShapeLineEndPoint.LegPoint = Extensions.GetInt32(154460);
            tableItemRefShapeLineEndPoint.CornerPointType = Extensions.GetInt32(154464);
            tableItemRefShapeLineEndPoint.CornerPointMirroring = (ushort)Extensions.GetInt32(154468);
            tableItemRefShapeLineEndPoint.Angle1 = Extensions.GetInt32(154472);
            tableItemRefShapeLineEndPoint.Angle2 = Extensions.GetInt32(154476);
            tableItemRefShapeLineEndPoint.StartLine = Extensions.GetDecimal(154480);
            tableItemRefShapeLineEndPoint.EndLine = Extensions.GetDecimal(154488);
            tableItemRefShapeLineEndPoint.CutKeyPoint = (ushort)Extensions.GetInt32(154496);
            tableItemRefShapeLineEndPoint.ShapeMainLineType = (ShapeMainLineType)(byte)Extensions.GetInt32(154500);
            tableItemRefShapeLineEndPoint.CornerLineApproximation = Extensions.GetString(136192);
            tableItemRefShapeLineEndPoint.MainLine.VertexPointType = Extensions.GetInt32(154504);
            tableItemRefShapeLineEndPoint.MainLine.IsClosedLine = Extensions.GetInt32(154508) != 0;
            tableItemRefShapeLineEndPoint.MainLine.PenAngle = Extensions.GetInt32(154512);
            tableItemRefShapeLineEndPoint.MainLine.IsJunctionLine = Extensions.GetInt32(154516) != 0;
            tableItemRefShapeLineEndPoint.Value = Extensions.GetString(136304);
            tableItemRefShapeLineEndPoint.StitchId = Extensions.GetString(136315);
            tableRefShapeLineEndPoint.Add(tableItemRefShapeLineEndPoint);

            // Key-point row with a line location, like the fourth new-shape row.
            tableItemRefShapeLineEndPoint = tableRefShapeLineEndPoint.NewItem();
            tableItemRefShapeLineEndPoint.LineLocationForMainLine = (LineLocation)(byte)Extensions.GetInt32(154520);
            tableItemRefShapeLineEndPoint.ShapeMainLineType = (ShapeMainLineType)(byte)Extensions.GetInt32(154524);
            tableItemRefShapeLineEndPoint.LegPoint = Extensions.GetInt32(154528);
            tableItemRefShapeLineEndPoint.CornerPointType = Extensions.GetInt32(154532);
            tableItemRefShapeLineEndPoint.Angle1 = Extensions.GetInt32(154536);
            tableItemRefShapeLineEndPoint.Angle2 = Extensions.GetInt32(154540);
            tableItemRefShapeLineEndPoint.StartLine = Extensions.GetDecimal(154544);
            tableItemRefShapeLineEndPoint.EndLine = Extensions.GetDecimal(154552);
            tableItemRefShapeLineEndPoint.KeyPoint = Extensions.GetString(66254);
            tableItemRefShapeLineEndPoint.IsStartPoint = Extensions.GetInt32(154560) != 0;
            tableItemRefShapeLineEndPoint.IsEndPoint = Extensions.GetInt32(154564) != 0;
            tableItemRefShapeLineEndPoint.Value = Extensions.GetString(137159);
            tableItemRefShapeLineEndPoint.StitchId = Extensions.GetString(137170);
            tableRefShapeLineEndPoint.Add(tableItemRefShapeLineEndPoint);

            // Plain line row with no main-line type or MainLine settings, like the fifth new-shape
            // row.
            tableItemRefShapeLineEndPoint = tableRefShapeLineEndPoint.NewItem();
            tableItemRefShapeLineEndPoint.ShapeCurveTypeForMainLine = (ShapeCurveType)(byte)Extensions.GetInt32(154568);
            tableItemRefShapeLineEndPoint.LegPoint = Extensions.GetInt32(154572);
            tableItemRefShapeLineEndPoint.CornerPointType = Extensions.GetInt32(154576);
            tableItemRefShapeLineEndPoint.Angle1 = Extensions.GetInt32(154580);
            tableItemRefShapeLineEndPoint.Angle2 = Extensions.GetInt32(154584);
            tableItemRefShapeLineEndPoint.StartLine = Extensions.GetDecimal(154588);
            tableItemRefShapeLineEndPoint.EndLine = Extensions.GetDecimal(154596);
            tableItemRefShapeLineEndPoint.CutKeyPoint = (ushort)Extensions.GetInt32(154604);
            tableItemRefShapeLineEndPoint.CornerLineApproximation = Extensions.GetString(136201);
            tableItemRefShapeLineEndPoint.Value = Extensions.GetString(136334);
            tableItemRefShapeLineEndPoint.StitchId = Extensions.GetString(136345);
            tableRefShapeLineEndPoint.Add(tableItemRefShapeLineEndPoint);

            // Last row adds a line location and uses approximation id 136210, matching the sixth
            // new-shape row.
            tableItemRefShapeLineEndPoint = tableRefShapeLineEndPoint.NewItem();
            tableItemRefShapeLineEndPoint.ShapeCurveTypeForMainLine = (ShapeCurveType)(byte)Extensions.GetInt32(154608);
            tableItemRefShapeLineEndPoint.LineLocationForMainLine = (LineLocation)(byte)Extensions.GetInt32(154612);
            tableItemRefShapeLineEndPoint.LegPoint = Extensions.GetInt32(154616);
            tableItemRefShapeLineEndPoint.CornerPointType = Extensions.GetInt32(154620);
            tableItemRefShapeLineEndPoint.Angle1 = Extensions.GetInt32(154624);
            tableItemRefShapeLineEndPoint.Angle2 = Extensions.GetInt32(154628);
            tableItemRefShapeLineEndPoint.StartLine = Extensions.GetDecimal(154632);
            tableItemRefShapeLineEndPoint.EndLine = Extensions.GetDecimal(154640);
            tableItemRefShapeLineEndPoint.CutKeyPoint = (ushort)Extensions.GetInt32(154648);
            tableItemRefShapeLineEndPoint.CornerLineApproximation = Extensions.GetString(136210);
            tableItemRefShapeLineEndPoint.Value = Extensions.GetString(136364);
            tableItemRefShapeLineEndPoint.StitchId = Extensions.GetString(136375);
            // This final Add completes the six appended lines; the method then ends with no return
            // value.
            tableRefShapeLineEndPoint.Add(tableItemRefShapeLineEndPoint);
            #endregion

            #endregion
        }
    }
}
