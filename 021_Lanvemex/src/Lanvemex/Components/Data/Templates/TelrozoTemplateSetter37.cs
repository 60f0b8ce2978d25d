/*
 * Fills a pattern's shape data with a fixed template, using constants only. It points the grading
 * at one shape size by a fixed GUID and appends eight rows to the dimensioning table and eight to
 * the grading point table. It then looks up that shape size, creating it if absent, and handles
 * two pieces keyed by the Cyrillic characters 'А' and 'Б'. A missing piece is created with line
 * refs, four shape lines and two cut marks. An existing piece instead gets two curves made
 * visible, two further line refs and the same lines and marks. The grading tables are appended to
 * on every call, while the shape size and pieces are looked up first and reused when found.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Data.Templates
{
	/// <summary>
	/// The COM GUID given here is the same string used for SelectedShapeSizeId, for every
	/// ShapeSizeId and for the shape size lookup below, so changing one of them means changing all
	/// of them together.
	/// </summary>
	[Guid("c51c967b-f2f4-493e-9b5e-7c8e9ceb44a3")]
	public sealed class TelrozoTemplateSetter37:
		ITelrozoTemplateSetter
	{
		/// <summary>
		/// The class has no fields, so an instance carries no state between calls and every effect
		/// of SetTemplateData lands on the IShapeData passed to it.
		/// </summary>
		public TelrozoTemplateSetter37()
		{}

		/// <summary>
		/// Set the auto-values for an empty pattern using this template
		/// </summary>
		/// <param name="shapeData">Pattern shape data</param>
		public void SetTemplateData(IShapeData shapeData)
		{
			// Selects the shape size that the lookup further down finds or creates under the same
			// GUID.
			shapeData.Grading.SelectedShapeSizeId = Guid.Parse("c51c967b-f2f4-493e-9b5e-7c8e9ceb44a3");

			// set the dimensioning table
			ITableRefDimensioning dimensioningTable = shapeData.Grading.TableDimensioning;

			// Each dimensioning row follows the same sequence: take an item from Add, set its
			// keys, attach one size-specific record and at least one concrete record, then pass it
			// to AddRow. The eight rows get Ids 0 to 7.
			ITableItemRefDimensioning dim = dimensioningTable.Add();
			dim.ShapeIndex = Key16.Parse("0");
			dim.BaseShapeSizeGuid = Guid.Parse("00000000-0000-0000-0000-000000000000");
			dim.Id = Key16.Parse("0");
			dim.GroupId = Key16.Parse("0");
			// The size-specific record is created by the row itself and tied to the template's
			// shape size through ShapeSizeId before it is attached with
			// AddSizeSpecificDimensioningData.
			ISizeSpecificDimensioningData dimensioningData = dim.CreateSizeSpecificDimensioningData();
			dimensioningData.ShapeSizeId = new Guid("c51c967b-f2f4-493e-9b5e-7c8e9ceb44a3");
			dim.AddSizeSpecificDimensioningData(dimensioningData);
			IConcreteDimensioningData dimdata = dim.CreateConcreteDimensioningData();
			dimdata.StartPoint = Key16.Parse("0");
			dimdata.EndPoint = Key16.Parse("0");
			dimdata.Tolerance = System.Convert.ToDouble("0");
			dimdata.Break = System.Convert.ToDouble("0");
			dim.AddConcreteDimensioningData(dimdata);
			// The row is appended only after both of its child records have been attached.
			dimensioningTable.AddRow(dim);

			// Row Id 1 is identical to row 0 apart from its Id.
			dim = dimensioningTable.Add();
			dim.ShapeIndex = Key16.Parse("0");
			dim.BaseShapeSizeGuid = Guid.Parse("00000000-0000-0000-0000-000000000000");
			dim.Id = Key16.Parse("1");
			dim.GroupId = Key16.Parse("0");
			ISizeSpecificDimensioningData dimensioningData2 = dim.CreateSizeSpecificDimensioningData();
			dimensioningData2.ShapeSizeId = new Guid("c51c967b-f2f4-493e-9b5e-7c8e9ceb44a3");
			dim.AddSizeSpecificDimensioningData(dimensioningData2);
			IConcreteDimensioningData dimdata2 = dim.CreateConcreteDimensioningData();
			dimdata2.StartPoint = Key16.Parse("0");
			dimdata2.EndPoint = Key16.Parse("0");
			dimdata2.Tolerance = System.Convert.ToDouble("0");
			dimdata2.Break = System.Convert.ToDouble("0");
			dim.AddConcreteDimensioningData(dimdata2);
			dimensioningTable.AddRow(dim);

			// Row Id 2 is the first row to set IsHorizontal. Convert.ToBoolean(0) is false, so
			// this only makes the false value explicit. Rows 2, 3 and 7 do this; the other rows
			// leave IsHorizontal unset.
			dim = dimensioningTable.Add();
			dim.IsHorizontal = Convert.ToBoolean(0);
			dim.ShapeIndex = Key16.Parse("0");
			dim.BaseShapeSizeGuid = Guid.Parse("00000000-0000-0000-0000-000000000000");
			dim.Id = Key16.Parse("2");
			dim.GroupId = Key16.Parse("0");
			ISizeSpecificDimensioningData dimensioningData3 = dim.CreateSizeSpecificDimensioningData();
			dimensioningData3.ShapeSizeId = new Guid("c51c967b-f2f4-493e-9b5e-7c8e9ceb44a3");
			// Rows 2, 4 and 7 are the only ones that also set Value and Short on their
			// size-specific record, both to zero.
			dimensioningData3.Value = System.Convert.ToDouble("0");
			dimensioningData3.Short = System.Convert.ToInt16("0");
			dim.AddSizeSpecificDimensioningData(dimensioningData3);
			IConcreteDimensioningData dimdata3 = dim.CreateConcreteDimensioningData();
			dimdata3.StartPoint = Key16.Parse("0");
			dimdata3.EndPoint = Key16.Parse("0");
			dimdata3.Tolerance = System.Convert.ToDouble("0");
			dimdata3.Break = System.Convert.ToDouble("0");
			dim.AddConcreteDimensioningData(dimdata3);
			dimensioningTable.AddRow(dim);

			dim = dimensioningTable.Add();
			dim.IsHorizontal = Convert.ToBoolean(0);
			dim.ShapeIndex = Key16.Parse("0");
			dim.BaseShapeSizeGuid = Guid.Parse("00000000-0000-0000-0000-000000000000");
			dim.Id = Key16.Parse("3");
			dim.GroupId = Key16.Parse("0");
			ISizeSpecificDimensioningData dimensioningData4 = dim.CreateSizeSpecificDimensioningData();
			dimensioningData4.ShapeSizeId = new Guid("c51c967b-f2f4-493e-9b5e-7c8e9ceb44a3");
			dim.AddSizeSpecificDimensioningData(dimensioningData4);
			IConcreteDimensioningData dimdata4 = dim.CreateConcreteDimensioningData();
			dimdata4.StartPoint = Key16.Parse("0");
			dimdata4.EndPoint = Key16.Parse("0");
			dimdata4.Tolerance = System.Convert.ToDouble("0");
			dimdata4.Break = System.Convert.ToDouble("0");
			dim.AddConcreteDimensioningData(dimdata4);
			dimensioningTable.AddRow(dim);

			// Row Id 4 is the only dimensioning row that carries two concrete records.
			dim = dimensioningTable.Add();
			dim.ShapeIndex = Key16.Parse("0");
			dim.BaseShapeSizeGuid = Guid.Parse("00000000-0000-0000-0000-000000000000");
			dim.Id = Key16.Parse("4");
			dim.GroupId = Key16.Parse("0");
			ISizeSpecificDimensioningData dimensioningData5 = dim.CreateSizeSpecificDimensioningData();
			dimensioningData5.ShapeSizeId = new Guid("c51c967b-f2f4-493e-9b5e-7c8e9ceb44a3");
			dimensioningData5.Value = System.Convert.ToDouble("0");
			dimensioningData5.Short = System.Convert.ToInt16("0");
			dim.AddSizeSpecificDimensioningData(dimensioningData5);
			IConcreteDimensioningData dimdata5 = dim.CreateConcreteDimensioningData();
			dimdata5.StartPoint = Key16.Parse("0");
			dimdata5.EndPoint = Key16.Parse("0");
			dimdata5.Tolerance = System.Convert.ToDouble("0");
			dimdata5.Break = System.Convert.ToDouble("0");
			dim.AddConcreteDimensioningData(dimdata5);
			// The second concrete record is created from the same row and holds the same zero
			// values as the first. Both are attached in turn before the row is added.
			IConcreteDimensioningData dimdata5b = dim.CreateConcreteDimensioningData();
			dimdata5b.StartPoint = Key16.Parse("0");
			dimdata5b.EndPoint = Key16.Parse("0");
			dimdata5b.Tolerance = System.Convert.ToDouble("0");
			dimdata5b.Break = System.Convert.ToDouble("0");
			dim.AddConcreteDimensioningData(dimdata5b);
			dimensioningTable.AddRow(dim);

			// From row Id 5 onward, each row sets ReferenceId instead of GroupId, so rows 5 to 7
			// keep their own GroupId unset.
			dim = dimensioningTable.Add();
			dim.ShapeIndex = Key16.Parse("0");
			dim.BaseShapeSizeGuid = Guid.Parse("00000000-0000-0000-0000-000000000000");
			dim.Id = Key16.Parse("5");
			dim.ReferenceId = Key16.Parse("0");
			ISizeSpecificDimensioningData dimensioningData6 = dim.CreateSizeSpecificDimensioningData();
			dimensioningData6.ShapeSizeId = new Guid("c51c967b-f2f4-493e-9b5e-7c8e9ceb44a3");
			dim.AddSizeSpecificDimensioningData(dimensioningData6);
			IConcreteDimensioningData dimdata6 = dim.CreateConcreteDimensioningData();
			dimdata6.StartPoint = Key16.Parse("0");
			dimdata6.EndPoint = Key16.Parse("0");
			dimdata6.Tolerance = System.Convert.ToDouble("0");
			dimdata6.Break = System.Convert.ToDouble("0");
			dim.AddConcreteDimensioningData(dimdata6);
			dimensioningTable.AddRow(dim);

			dim = dimensioningTable.Add();
			dim.ShapeIndex = Key16.Parse("0");
			dim.BaseShapeSizeGuid = Guid.Parse("00000000-0000-0000-0000-000000000000");
			dim.Id = Key16.Parse("6");
			dim.ReferenceId = Key16.Parse("0");
			ISizeSpecificDimensioningData dimensioningData7 = dim.CreateSizeSpecificDimensioningData();
			dimensioningData7.ShapeSizeId = new Guid("c51c967b-f2f4-493e-9b5e-7c8e9ceb44a3");
			dim.AddSizeSpecificDimensioningData(dimensioningData7);
			IConcreteDimensioningData dimdata7 = dim.CreateConcreteDimensioningData();
			dimdata7.StartPoint = Key16.Parse("0");
			dimdata7.EndPoint = Key16.Parse("0");
			dimdata7.Tolerance = System.Convert.ToDouble("0");
			dimdata7.Break = System.Convert.ToDouble("0");
			dim.AddConcreteDimensioningData(dimdata7);
			dimensioningTable.AddRow(dim);

			// Row Id 7 combines the three variations: IsHorizontal set to false, ReferenceId
			// instead of GroupId, and a Value and Short on its size-specific record.
			dim = dimensioningTable.Add();
			dim.IsHorizontal = Convert.ToBoolean(0);
			dim.ShapeIndex = Key16.Parse("0");
			dim.BaseShapeSizeGuid = Guid.Parse("00000000-0000-0000-0000-000000000000");
			dim.Id = Key16.Parse("7");
			dim.ReferenceId = Key16.Parse("0");
			ISizeSpecificDimensioningData dimensioningData8 = dim.CreateSizeSpecificDimensioningData();
			dimensioningData8.ShapeSizeId = new Guid("c51c967b-f2f4-493e-9b5e-7c8e9ceb44a3");
			dimensioningData8.Value = System.Convert.ToDouble("0");
			dimensioningData8.Short = System.Convert.ToInt16("0");
			dim.AddSizeSpecificDimensioningData(dimensioningData8);
			IConcreteDimensioningData dimdata8 = dim.CreateConcreteDimensioningData();
			dimdata8.StartPoint = Key16.Parse("0");
			dimdata8.EndPoint = Key16.Parse("0");
			dimdata8.Tolerance = System.Convert.ToDouble("0");
			dimdata8.Break = System.Convert.ToDouble("0");
			dim.AddConcreteDimensioningData(dimdata8);
			dimensioningTable.AddRow(dim);

			// The grading point rows come next. Their eight blocks are identical, each with the
			// same ShapeIndex, the same dependency settings and Id 0, so they differ only in their
			// position in the table.
			ITableRefGradingPoint gradingpointRefs = shapeData.Grading.TableGradingPoint;

			ITableItemRefGradingPoint gp = gradingpointRefs.Add();
			gp.ShapeIndex = Key16.Parse("0");
			// The kind-based overload of AddDependency returns a dependency of kind Direct. It is
			// given orientation None and position 0, then passed to the overload that takes a
			// dependency reference.
			IGradingPointDependencyRef dependencyRef = gp.AddDependency(GradingPointDependendyKind.Direct);
			dependencyRef.Orientation = GradingPointDependencyOrientation.None;
			dependencyRef.KindPositionGradingPoint = Key16.Parse("0");
			gp.AddDependency(dependencyRef);
			gp.BaseShapeSizeGuid = Guid.Parse("00000000-0000-0000-0000-000000000000");
			// Id is assigned the inner Key of the parsed Key16, not the Key16 itself, unlike the
			// dimensioning rows, whose Id takes a Key16.
			gp.Id = Key16.Parse("0").Key;
			gradingpointRefs.AddRow(gp);

			gp = gradingpointRefs.Add();
			gp.ShapeIndex = Key16.Parse("0");
			IGradingPointDependencyRef dependencyRef2 = gp.AddDependency(GradingPointDependendyKind.Direct);
			dependencyRef2.Orientation = GradingPointDependencyOrientation.None;
			dependencyRef2.KindPositionGradingPoint = Key16.Parse("0");
			gp.AddDependency(dependencyRef2);
			gp.BaseShapeSizeGuid = Guid.Parse("00000000-0000-0000-0000-000000000000");
			gp.Id = Key16.Parse("0").Key;
			gradingpointRefs.AddRow(gp);

			gp = gradingpointRefs.Add();
			gp.ShapeIndex = Key16.Parse("0");
			IGradingPointDependencyRef dependencyRef3 = gp.AddDependency(GradingPointDependendyKind.Direct);
			dependencyRef3.Orientation = GradingPointDependencyOrientation.None;
			dependencyRef3.KindPositionGradingPoint = Key16.Parse("0");
			gp.AddDependency(dependencyRef3);
			gp.BaseShapeSizeGuid = Guid.Parse("00000000-0000-0000-0000-000000000000");
			gp.Id = Key16.Parse("0").Key;
			gradingpointRefs.AddRow(gp);

			gp = gradingpointRefs.Add();
			gp.ShapeIndex = Key16.Parse("0");
			IGradingPointDependencyRef dependencyRef4 = gp.AddDependency(GradingPointDependendyKind.Direct);
			dependencyRef4.Orientation = GradingPointDependencyOrientation.None;
			dependencyRef4.KindPositionGradingPoint = Key16.Parse("0");
			gp.AddDependency(dependencyRef4);
			gp.BaseShapeSizeGuid = Guid.Parse("00000000-0000-0000-0000-000000000000");
			gp.Id = Key16.Parse("0").Key;
			gradingpointRefs.AddRow(gp);

			gp = gradingpointRefs.Add();
			gp.ShapeIndex = Key16.Parse("0");
			IGradingPointDependencyRef dependencyRef5 = gp.AddDependency(GradingPointDependendyKind.Direct);
			dependencyRef5.Orientation = GradingPointDependencyOrientation.None;
			dependencyRef5.KindPositionGradingPoint = Key16.Parse("0");
			gp.AddDependency(dependencyRef5);
			gp.BaseShapeSizeGuid = Guid.Parse("00000000-0000-0000-0000-000000000000");
			gp.Id = Key16.Parse("0").Key;
			gradingpointRefs.AddRow(gp);

			gp = gradingpointRefs.Add();
			gp.ShapeIndex = Key16.Parse("0");
			IGradingPointDependencyRef dependencyRef6 = gp.AddDependency(GradingPointDependendyKind.Direct);
			dependencyRef6.Orientation = GradingPointDependencyOrientation.None;
			dependencyRef6.KindPositionGradingPoint = Key16.Parse("0");
			gp.AddDependency(dependencyRef6);
			gp.BaseShapeSizeGuid = Guid.Parse("00000000-0000-0000-0000-000000000000");
			gp.Id = Key16.Parse("0").Key;
			gradingpointRefs.AddRow(gp);

			gp = gradingpointRefs.Add();
			gp.ShapeIndex = Key16.Parse("0");
			IGradingPointDependencyRef dependencyRef7 = gp.AddDependency(GradingPointDependendyKind.Direct);
			dependencyRef7.Orientation = GradingPointDependencyOrientation.None;
			dependencyRef7.KindPositionGradingPoint = Key16.Parse("0");
			gp.AddDependency(dependencyRef7);
			gp.BaseShapeSizeGuid = Guid.Parse("00000000-0000-0000-0000-000000000000");
			gp.Id = Key16.Parse("0").Key;
			gradingpointRefs.AddRow(gp);

			gp = gradingpointRefs.Add();
			gp.ShapeIndex = Key16.Parse("0");
			IGradingPointDependencyRef dependencyRef8 = gp.AddDependency(GradingPointDependendyKind.Direct);
			dependencyRef8.Orientation = GradingPointDependencyOrientation.None;
			dependencyRef8.KindPositionGradingPoint = Key16.Parse("0");
			gp.AddDependency(dependencyRef8);
			gp.BaseShapeSizeGuid = Guid.Parse("00000000-0000-0000-0000-000000000000");
			gp.Id = Key16.Parse("0").Key;
			gradingpointRefs.AddRow(gp);


			// Finds the shape size by the template GUID, so a second call on the same shape data
			// reuses the size created by the first call instead of adding another.
			IShapeSize ss = shapeData.ShapeSizes.FirstOrDefault(a => a.Id == Guid.Parse("c51c967b-f2f4-493e-9b5e-7c8e9ceb44a3"));
			if (ss == null)
			{
				// A new size is named "t1" and marked as base; Convert.ToBoolean(1) is true. Its
				// Id is assigned after creation, and that Id is what the lookup above matches on
				// later calls.
				ss = shapeData.CreateShapeSize("t1");
				ss.IsBase = Convert.ToBoolean(1);
				ss.Id = Guid.Parse("c51c967b-f2f4-493e-9b5e-7c8e9ceb44a3");
			}


			// The comparison uses the Cyrillic character 'А', so a piece keyed with the Latin
			// letter 'A' does not match, and a new piece is created.
			if (!ss.SingleShapes.Any(a => a.MetaData.Key.Key == 'А'))
			{
				// The new piece is created under the shape size resolved above, then configured
				// through its element, its line table and its mark table.
				ISingleShape s = shapeData.CreateSingleShape(ss);
				
				IShapeElement el = s.ShapeElement();
				// Convert.ToByte('a') and Convert.ToInt16('0') yield character codes, 97 and 48,
				// not the digit or letter values. Piece 'Б' passes '1' instead, which gives 49.
				s.SetVisibiltyMeasurementLines(
					Convert.ToByte('a'),
					Convert.ToInt16('0'));
				// The enum value is converted to a byte and cast back, which leaves StandardShape
				// unchanged as long as its value fits in a byte.
				s.ShapeInputType = (ShapeInputType)Convert.ToByte(ShapeInputType.StandardShape);
				s.UIndex = Key16.Parse("0");
				
				IShapeElement el2 = s.ShapeElement();
				// Convert.ToByte('P') yields 80, and the cast turns that number directly into a
				// ShapeMirrorType value.
				el2.MirrorType = (ShapeMirrorType)Convert.ToByte('P');
				// A new piece gets line refs 1 to 4. When the piece already exists, the branch
				// below adds only 3 and 4.
				el2.AddLineRef(new Key16(ushort.Parse("1")));
				el2.AddLineRef(new Key16(ushort.Parse("2")));
				el2.AddLineRef(new Key16(ushort.Parse("3")));
				el2.AddLineRef(new Key16(ushort.Parse("4")));
				
				// The four lines below are appended to the new piece's line table in order. The
				// curve-type characters '1', '5', '2' and '5' convert to 49, 53, 50 and 53 before
				// the cast to ShapeCurveType.
				ITableRefShapeLine line = s.TableShapeLine;
				ITableItemRefShapeLine l = line.Add();
				l.ShapeCurveTypeForMainLine = (ShapeCurveType)Convert.ToByte('1');
				l.LineId = System.Convert.ToInt16("0");
				l.EndLineId = System.Convert.ToInt16("0");
				l.StartLineId = System.Convert.ToInt16("0");
				l.CurveIndex = new Station32(System.Convert.ToInt16("0"));
				l.Radius1 = System.Convert.ToDouble("0");
				l.Radius2 = System.Convert.ToDouble("0");
				l.Layer = Convert.ToByte("0");
				l.Gradation = Key16.Parse("0");
				// waist 1 and 2 on the first two lines match the ids used by SetCurveVisibility
				// in the branch for an existing piece.
				l.waist = new Key16(ushort.Parse("1"));
				// Every line in this table is given Id 0, and its Style is the string "0" produced
				// by formatting the integer 0.
				l.Id = Key16.Parse("0");
				l.Style = Convert.ToInt32("0").ToString();
				line.AddRow(l);
				// The second line is centred, and Convert.ToInt16('H') gives it LineId 72.
				l = line.Add();
				l.ShapeCurveTypeForMainLine = (ShapeCurveType)Convert.ToByte('5');
				l.LineLocationForMainLine = LineLocation.Center;
				l.LineId = Convert.ToInt16('H');
				l.EndLineId = System.Convert.ToInt16("0");
				l.StartLineId = System.Convert.ToInt16("0");
				l.CurveIndex = new Station32(System.Convert.ToInt16("0"));
				l.Radius1 = System.Convert.ToDouble("0");
				l.Radius2 = System.Convert.ToDouble("0");
				l.Layer = Convert.ToByte("0");
				l.Gradation = Key16.Parse("0");
				l.waist = new Key16(ushort.Parse("2"));
				l.Id = Key16.Parse("0");
				l.Style = Convert.ToInt32("0").ToString();
				line.AddRow(l);
				// The third line has no waist. Instead it sets ConnectedLineId and
				// ShapeMainLineType, both to zero.
				l = line.Add();
				l.ShapeCurveTypeForMainLine = (ShapeCurveType)Convert.ToByte('2');
				l.LineId = System.Convert.ToInt16("0");
				l.EndLineId = System.Convert.ToInt16("0");
				// "0" is parsed as a 32-bit unsigned value and then narrowed to ushort by the
				// cast, giving 0.
				l.ConnectedLineId = (ushort)Convert.ToUInt32("0");
				l.StartLineId = System.Convert.ToInt16("0");
				l.CurveIndex = new Station32(System.Convert.ToInt16("0"));
				l.Radius1 = System.Convert.ToDouble("0");
				l.Radius2 = System.Convert.ToDouble("0");
				l.Layer = Convert.ToByte("0");
				l.ShapeMainLineType = (ShapeMainLineType)Convert.ToByte("0");
				l.Gradation = Key16.Parse("0");
				l.Id = Key16.Parse("0");
				l.Style = Convert.ToInt32("0").ToString();
				line.AddRow(l);
				// The fourth line combines the centred location and LineId 72 of the second line
				// with the connection and main-line-type fields of the third.
				l = line.Add();
				l.ShapeCurveTypeForMainLine = (ShapeCurveType)Convert.ToByte('5');
				l.LineLocationForMainLine = LineLocation.Center;
				l.LineId = Convert.ToInt16('H');
				l.EndLineId = System.Convert.ToInt16("0");
				l.ConnectedLineId = (ushort)Convert.ToUInt32("0");
				l.StartLineId = System.Convert.ToInt16("0");
				l.CurveIndex = new Station32(System.Convert.ToInt16("0"));
				l.Radius1 = System.Convert.ToDouble("0");
				l.Radius2 = System.Convert.ToDouble("0");
				l.Layer = Convert.ToByte("0");
				l.ShapeMainLineType = (ShapeMainLineType)Convert.ToByte("0");
				l.Gradation = Key16.Parse("0");
				l.Id = Key16.Parse("0");
				l.Style = Convert.ToInt32("0").ToString();
				line.AddRow(l);
				
				ITableRefShapeMark mark = s.TableShapeMark;
				ITableItemRefShapeMark m = mark.Add();
				m.ShapeMarkKind = (ShapeMarkKind)Convert.ToByte("0");
				m.PositionAtShapeLine = ShapeMarkLinePos.Cut;
				m.Text = "C";
				m.KnittingElementAlignment = ShapeSide.Internal;
				m.StartLineId = (ushort)Convert.ToUInt32("0");
				m.OffsetInUnitAtShapeLine = new Position<double>(System.Convert.ToDouble("0"), System.Convert.ToDouble("0"));
				m.Gradation = Key16.Parse("0");
				m.Style = new Position<int>(Convert.ToInt32("0"), Convert.ToInt32("0"));
				m.Id = Key16.Parse("0");
				mark.AddRow(m);
				m = mark.Add();
				m.ShapeMarkKind = (ShapeMarkKind)Convert.ToByte("0");
				m.PositionAtShapeLine = ShapeMarkLinePos.Cut;
				m.Text = "D";
				m.KnittingElementAlignment = ShapeSide.Internal;
				m.StartLineId = (ushort)Convert.ToUInt32("0");
				m.OffsetInUnitAtShapeLine = new Position<double>(System.Convert.ToDouble("0"), System.Convert.ToDouble("0"));
				m.Gradation = Key16.Parse("0");
				m.Style = new Position<int>(Convert.ToInt32("0"), Convert.ToInt32("0"));
				m.Id = Key16.Parse("0");
				mark.AddRow(m);
			}
			else
			{
				// This branch runs only when Any found a piece keyed 'А', so FirstOrDefault
				// returns that piece here. If several pieces share the key, the first one is used.
				ISingleShape shape = ss.SingleShapes.FirstOrDefault(a => a.MetaData.Key.Key == 'А');
				IShapeElement el = shape.ShapeElement();
				// Takes the first key in the element's internal data whose value modulo 99 is 1.
				// For example, 1, 100 and 199 all match. If nothing matches, FirstOrDefault
				// returns the default Key16, and that value is what gets passed to
				// SetCurveVisibility.
				Key16 waistId = el.GetShapeElementInternalData().FirstOrDefault(a => a.Key % 99 == 1);
				// Curves 1 and 2 are made visible against the found line before refs 3 and 4 are
				// added.
				el.SetCurveVisibility(new Key16(ushort.Parse("1")), waistId, Convert.ToBoolean(1));
				el.SetCurveVisibility(new Key16(ushort.Parse("2")), waistId, Convert.ToBoolean(1));
				// Only refs 3 and 4 are added here, after the visibility calls, so the existing
				// piece ends up with the same four line-ref ids a new piece receives.
				el.AddLineRef(new Key16(ushort.Parse("3")));
				el.AddLineRef(new Key16(ushort.Parse("4")));
				
				// The existing piece's line table receives the same four lines as a new piece.
				// Each call through this branch appends another four, together with two more
				// marks, onto the rows it already has.
				ITableRefShapeLine line = shape.TableShapeLine;
				ITableItemRefShapeLine l = line.Add();
				l.ShapeCurveTypeForMainLine = (ShapeCurveType)Convert.ToByte('1');
				l.LineId = System.Convert.ToInt16("0");
				l.EndLineId = System.Convert.ToInt16("0");
				l.StartLineId = System.Convert.ToInt16("0");
				l.CurveIndex = new Station32(System.Convert.ToInt16("0"));
				l.Radius1 = System.Convert.ToDouble("0");
				l.Radius2 = System.Convert.ToDouble("0");
				l.Layer = Convert.ToByte("0");
				l.Gradation = Key16.Parse("0");
				l.waist = new Key16(ushort.Parse("1"));
				l.Id = Key16.Parse("0");
				l.Style = Convert.ToInt32("0").ToString();
				line.AddRow(l);
				l = line.Add();
				l.ShapeCurveTypeForMainLine = (ShapeCurveType)Convert.ToByte('5');
				l.LineLocationForMainLine = LineLocation.Center;
				l.LineId = Convert.ToInt16('H');
				l.EndLineId = System.Convert.ToInt16("0");
				l.StartLineId = System.Convert.ToInt16("0");
				l.CurveIndex = new Station32(System.Convert.ToInt16("0"));
				l.Radius1 = System.Convert.ToDouble("0");
				l.Radius2 = System.Convert.ToDouble("0");
				l.Layer = Convert.ToByte("0");
				l.Gradation = Key16.Parse("0");
				l.waist = new Key16(ushort.Parse("2"));
				l.Id = Key16.Parse("0");
				l.Style = Convert.ToInt32("0").ToString();
				line.AddRow(l);
				l = line.Add();
				l.ShapeCurveTypeForMainLine = (ShapeCurveType)Convert.ToByte('2');
				l.LineId = System.Convert.ToInt16("0");
				l.EndLineId = System.Convert.ToInt16("0");
				l.ConnectedLineId = (ushort)Convert.ToUInt32("0");
				l.StartLineId = System.Convert.ToInt16("0");
				l.CurveIndex = new Station32(System.Convert.ToInt16("0"));
				l.Radius1 = System.Convert.ToDouble("0");
				l.Radius2 = System.Convert.ToDouble("0");
				l.Layer = Convert.ToByte("0");
				l.ShapeMainLineType = (ShapeMainLineType)Convert.ToByte("0");
				l.Gradation = Key16.Parse("0");
				l.Id = Key16.Parse("0");
				l.Style = Convert.ToInt32("0").ToString();
				line.AddRow(l);
				l = line.Add();
				l.ShapeCurveTypeForMainLine = (ShapeCurveType)Convert.ToByte('5');
				l.LineLocationForMainLine = LineLocation.Center;
				l.LineId = Convert.ToInt16('H');
				l.EndLineId = System.Convert.ToInt16("0");
				l.ConnectedLineId = (ushort)Convert.ToUInt32("0");
				l.StartLineId = System.Convert.ToInt16("0");
				l.CurveIndex = new Station32(System.Convert.ToInt16("0"));
				l.Radius1 = System.Convert.ToDouble("0");
				l.Radius2 = System.Convert.ToDouble("0");
				l.Layer = Convert.ToByte("0");
				l.ShapeMainLineType = (ShapeMainLineType)Convert.ToByte("0");
				l.Gradation = Key16.Parse("0");
				l.Id = Key16.Parse("0");
				l.Style = Convert.ToInt32("0").ToString();
				line.AddRow(l);
				
				// The existing piece's mark table receives the same two marks, "C" then "D", that
				// a new piece gets.
				ITableRefShapeMark mark = shape.TableShapeMark;
				ITableItemRefShapeMark m = mark.Add();
				m.ShapeMarkKind = (ShapeMarkKind)Convert.ToByte("0");
				m.PositionAtShapeLine = ShapeMarkLinePos.Cut;
				m.Text = "C";
				m.KnittingElementAlignment = ShapeSide.Internal;
				m.StartLineId = (ushort)Convert.ToUInt32("0");
				m.OffsetInUnitAtShapeLine = new Position<double>(System.Convert.ToDouble("0"), System.Convert.ToDouble("0"));
				m.Gradation = Key16.Parse("0");
				m.Style = new Position<int>(Convert.ToInt32("0"), Convert.ToInt32("0"));
				m.Id = Key16.Parse("0");
				mark.AddRow(m);
				m = mark.Add();
				m.ShapeMarkKind = (ShapeMarkKind)Convert.ToByte("0");
				m.PositionAtShapeLine = ShapeMarkLinePos.Cut;
				m.Text = "D";
				m.KnittingElementAlignment = ShapeSide.Internal;
				m.StartLineId = (ushort)Convert.ToUInt32("0");
				m.OffsetInUnitAtShapeLine = new Position<double>(System.Convert.ToDouble("0"), System.Convert.ToDouble("0"));
				m.Gradation = Key16.Parse("0");
				m.Style = new Position<int>(Convert.ToInt32("0"), Convert.ToInt32("0"));
				m.Id = Key16.Parse("0");
				mark.AddRow(m);
			}


			// Piece 'Б' follows the same create-or-extend pattern as 'А', checked against the
			// Cyrillic 'Б'. Its line-ref ids and waist ids are shifted up by two, and its
			// existing-piece lookup uses a different remainder.
			if (!ss.SingleShapes.Any(a => a.MetaData.Key.Key == 'Б'))
			{
				ISingleShape s = shapeData.CreateSingleShape(ss);
				
				IShapeElement el = s.ShapeElement();
				// The second argument is Convert.ToInt16('1'), which gives 49, where piece 'А'
				// passes 48.
				s.SetVisibiltyMeasurementLines(
					Convert.ToByte('a'),
					Convert.ToInt16('1'));
				// The new piece uses input type InPnt, where piece 'А' uses StandardShape,
				// round-tripped through a byte in the same way.
				s.ShapeInputType = (ShapeInputType)Convert.ToByte(ShapeInputType.InPnt);
				s.UIndex = Key16.Parse("0");
				
				IShapeElement el2 = s.ShapeElement();
				el2.MirrorType = (ShapeMirrorType)Convert.ToByte('P');
				// A new 'Б' piece gets line refs 3 to 6. The existing-piece branch below adds only
				// 5 and 6, after making curves 3 and 4 visible.
				el2.AddLineRef(new Key16(ushort.Parse("3")));
				el2.AddLineRef(new Key16(ushort.Parse("4")));
				el2.AddLineRef(new Key16(ushort.Parse("5")));
				el2.AddLineRef(new Key16(ushort.Parse("6")));
				
				// The first two lines carry waist 3 and waist 4, matching the curve ids that the
				// existing-piece branch passes to SetCurveVisibility. Otherwise the four lines are
				// the same as piece 'А''s.
				ITableRefShapeLine line = s.TableShapeLine;
				ITableItemRefShapeLine l = line.Add();
				l.ShapeCurveTypeForMainLine = (ShapeCurveType)Convert.ToByte('1');
				l.LineId = System.Convert.ToInt16("0");
				l.EndLineId = System.Convert.ToInt16("0");
				l.StartLineId = System.Convert.ToInt16("0");
				l.CurveIndex = new Station32(System.Convert.ToInt16("0"));
				l.Radius1 = System.Convert.ToDouble("0");
				l.Radius2 = System.Convert.ToDouble("0");
				l.Layer = Convert.ToByte("0");
				l.Gradation = Key16.Parse("0");
				l.waist = new Key16(ushort.Parse("3"));
				l.Id = Key16.Parse("0");
				l.Style = Convert.ToInt32("0").ToString();
				line.AddRow(l);
				l = line.Add();
				l.ShapeCurveTypeForMainLine = (ShapeCurveType)Convert.ToByte('5');
				l.LineLocationForMainLine = LineLocation.Center;
				l.LineId = Convert.ToInt16('H');
				l.EndLineId = System.Convert.ToInt16("0");
				l.StartLineId = System.Convert.ToInt16("0");
				l.CurveIndex = new Station32(System.Convert.ToInt16("0"));
				l.Radius1 = System.Convert.ToDouble("0");
				l.Radius2 = System.Convert.ToDouble("0");
				l.Layer = Convert.ToByte("0");
				l.Gradation = Key16.Parse("0");
				l.waist = new Key16(ushort.Parse("4"));
				l.Id = Key16.Parse("0");
				l.Style = Convert.ToInt32("0").ToString();
				line.AddRow(l);
				l = line.Add();
				l.ShapeCurveTypeForMainLine = (ShapeCurveType)Convert.ToByte('2');
				l.LineId = System.Convert.ToInt16("0");
				l.EndLineId = System.Convert.ToInt16("0");
				l.ConnectedLineId = (ushort)Convert.ToUInt32("0");
				l.StartLineId = System.Convert.ToInt16("0");
				l.CurveIndex = new Station32(System.Convert.ToInt16("0"));
				l.Radius1 = System.Convert.ToDouble("0");
				l.Radius2 = System.Convert.ToDouble("0");
				l.Layer = Convert.ToByte("0");
				l.ShapeMainLineType = (ShapeMainLineType)Convert.ToByte("0");
				l.Gradation = Key16.Parse("0");
				l.Id = Key16.Parse("0");
				l.Style = Convert.ToInt32("0").ToString();
				line.AddRow(l);
				l = line.Add();
				l.ShapeCurveTypeForMainLine = (ShapeCurveType)Convert.ToByte('5');
				l.LineLocationForMainLine = LineLocation.Center;
				l.LineId = Convert.ToInt16('H');
				l.EndLineId = System.Convert.ToInt16("0");
				l.ConnectedLineId = (ushort)Convert.ToUInt32("0");
				l.StartLineId = System.Convert.ToInt16("0");
				l.CurveIndex = new Station32(System.Convert.ToInt16("0"));
				l.Radius1 = System.Convert.ToDouble("0");
				l.Radius2 = System.Convert.ToDouble("0");
				l.Layer = Convert.ToByte("0");
				l.ShapeMainLineType = (ShapeMainLineType)Convert.ToByte("0");
				l.Gradation = Key16.Parse("0");
				l.Id = Key16.Parse("0");
				l.Style = Convert.ToInt32("0").ToString();
				line.AddRow(l);
				
				// The marks repeat those of piece 'А': "C" then "D", with all-zero positions and
				// styles.
				ITableRefShapeMark mark = s.TableShapeMark;
				ITableItemRefShapeMark m = mark.Add();
				m.ShapeMarkKind = (ShapeMarkKind)Convert.ToByte("0");
				m.PositionAtShapeLine = ShapeMarkLinePos.Cut;
				m.Text = "C";
				m.KnittingElementAlignment = ShapeSide.Internal;
				m.StartLineId = (ushort)Convert.ToUInt32("0");
				m.OffsetInUnitAtShapeLine = new Position<double>(System.Convert.ToDouble("0"), System.Convert.ToDouble("0"));
				m.Gradation = Key16.Parse("0");
				m.Style = new Position<int>(Convert.ToInt32("0"), Convert.ToInt32("0"));
				m.Id = Key16.Parse("0");
				mark.AddRow(m);
				m = mark.Add();
				m.ShapeMarkKind = (ShapeMarkKind)Convert.ToByte("0");
				m.PositionAtShapeLine = ShapeMarkLinePos.Cut;
				m.Text = "D";
				m.KnittingElementAlignment = ShapeSide.Internal;
				m.StartLineId = (ushort)Convert.ToUInt32("0");
				m.OffsetInUnitAtShapeLine = new Position<double>(System.Convert.ToDouble("0"), System.Convert.ToDouble("0"));
				m.Gradation = Key16.Parse("0");
				m.Style = new Position<int>(Convert.ToInt32("0"), Convert.ToInt32("0"));
				m.Id = Key16.Parse("0");
				mark.AddRow(m);
			}
			else
			{
				// As with 'А', this branch is reached only after Any found a piece keyed 'Б', so
				// the lookup returns the first such piece.
				ISingleShape shape = ss.SingleShapes.FirstOrDefault(a => a.MetaData.Key.Key == 'Б');
				IShapeElement el = shape.ShapeElement();
				// Picks the first internal-data key whose value modulo 99 is 11, for example 11,
				// 110 or 209. If none matches, the default Key16 is used.
				Key16 line1 = el.GetShapeElementInternalData().FirstOrDefault(a => a.Key % 99 == 11);
				// Curves 3 and 4 are made visible against the found line before refs 5 and 6 are
				// added, the same order used for piece 'А'.
				el.SetCurveVisibility(new Key16(ushort.Parse("3")), line1, Convert.ToBoolean(1));
				el.SetCurveVisibility(new Key16(ushort.Parse("4")), line1, Convert.ToBoolean(1));
				el.AddLineRef(new Key16(ushort.Parse("5")));
				el.AddLineRef(new Key16(ushort.Parse("6")));
				
				// The same four lines as in the new-piece branch are appended here, including
				// waist 3 and waist 4 on the first two, on top of whatever the existing piece
				// already holds.
				ITableRefShapeLine line = shape.TableShapeLine;
				ITableItemRefShapeLine l = line.Add();
				l.ShapeCurveTypeForMainLine = (ShapeCurveType)Convert.ToByte('1');
				l.LineId = System.Convert.ToInt16("0");
				l.EndLineId = System.Convert.ToInt16("0");
				l.StartLineId = System.Convert.ToInt16("0");
				l.CurveIndex = new Station32(System.Convert.ToInt16("0"));
				l.Radius1 = System.Convert.ToDouble("0");
				l.Radius2 = System.Convert.ToDouble("0");
				l.Layer = Convert.ToByte("0");
				l.Gradation = Key16.Parse("0");
				l.waist = new Key16(ushort.Parse("3"));
				l.Id = Key16.Parse("0");
				l.Style = Convert.ToInt32("0").ToString();
				line.AddRow(l);
				l = line.Add();
				l.ShapeCurveTypeForMainLine = (ShapeCurveType)Convert.ToByte('5');
				l.LineLocationForMainLine = LineLocation.Center;
				l.LineId = Convert.ToInt16('H');
				l.EndLineId = System.Convert.ToInt16("0");
				l.StartLineId = System.Convert.ToInt16("0");
				l.CurveIndex = new Station32(System.Convert.ToInt16("0"));
				l.Radius1 = System.Convert.ToDouble("0");
				l.Radius2 = System.Convert.ToDouble("0");
				l.Layer = Convert.ToByte("0");
				l.Gradation = Key16.Parse("0");
				l.waist = new Key16(ushort.Parse("4"));
				l.Id = Key16.Parse("0");
				l.Style = Convert.ToInt32("0").ToString();
				line.AddRow(l);
				l = line.Add();
				l.ShapeCurveTypeForMainLine = (ShapeCurveType)Convert.ToByte('2');
				l.LineId = System.Convert.ToInt16("0");
				l.EndLineId = System.Convert.ToInt16("0");
				l.ConnectedLineId = (ushort)Convert.ToUInt32("0");
				l.StartLineId = System.Convert.ToInt16("0");
				l.CurveIndex = new Station32(System.Convert.ToInt16("0"));
				l.Radius1 = System.Convert.ToDouble("0");
				l.Radius2 = System.Convert.ToDouble("0");
				l.Layer = Convert.ToByte("0");
				l.ShapeMainLineType = (ShapeMainLineType)Convert.ToByte("0");
				l.Gradation = Key16.Parse("0");
				l.Id = Key16.Parse("0");
				l.Style = Convert.ToInt32("0").ToString();
				line.AddRow(l);
				l = line.Add();
				l.ShapeCurveTypeForMainLine = (ShapeCurveType)Convert.ToByte('5');
				l.LineLocationForMainLine = LineLocation.Center;
				l.LineId = Convert.ToInt16('H');
				l.EndLineId = System.Convert.ToInt16("0");
				l.ConnectedLineId = (ushort)Convert.ToUInt32("0");
				l.StartLineId = System.Convert.ToInt16("0");
				l.CurveIndex = new Station32(System.Convert.ToInt16("0"));
				l.Radius1 = System.Convert.ToDouble("0");
				l.Radius2 = System.Convert.ToDouble("0");
				l.Layer = Convert.ToByte("0");
				l.ShapeMainLineType = (ShapeMainLineType)Convert.ToByte("0");
				l.Gradation = Key16.Parse("0");
				l.Id = Key16.Parse("0");
				l.Style = Convert.ToInt32("0").ToString();
				line.AddRow(l);
				
				// The existing 'Б' piece gets its "C" and "D" marks appended after its current
				// marks. This is the last change the method makes to the shape data.
				ITableRefShapeMark mark = shape.TableShapeMark;
				ITableItemRefShapeMark m = mark.Add();
				m.ShapeMarkKind = (ShapeMarkKind)Convert.ToByte("0");
				m.PositionAtShapeLine = ShapeMarkLinePos.Cut;
				m.Text = "C";
				m.KnittingElementAlignment = ShapeSide.Internal;
				m.StartLineId = (ushort)Convert.ToUInt32("0");
				m.OffsetInUnitAtShapeLine = new Position<double>(System.Convert.ToDouble("0"), System.Convert.ToDouble("0"));
				m.Gradation = Key16.Parse("0");
				m.Style = new Position<int>(Convert.ToInt32("0"), Convert.ToInt32("0"));
				m.Id = Key16.Parse("0");
				mark.AddRow(m);
				m = mark.Add();
				m.ShapeMarkKind = (ShapeMarkKind)Convert.ToByte("0");
				m.PositionAtShapeLine = ShapeMarkLinePos.Cut;
				m.Text = "D";
				m.KnittingElementAlignment = ShapeSide.Internal;
				m.StartLineId = (ushort)Convert.ToUInt32("0");
				m.OffsetInUnitAtShapeLine = new Position<double>(System.Convert.ToDouble("0"), System.Convert.ToDouble("0"));
				m.Gradation = Key16.Parse("0");
				m.Style = new Position<int>(Convert.ToInt32("0"), Convert.ToInt32("0"));
				m.Id = Key16.Parse("0");
				mark.AddRow(m);
			}
		}
	}
}
