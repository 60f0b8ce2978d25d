/*
 * Fills an IShapeData object with one fixed template. It sets the template name, adds six
 * dimensioning items and six grading-point rows to the grading tables, then finds or creates a
 * base shape size and gives it two primitives made of points and lines. SetTemplateData is the
 * only entry point, and the class keeps no state of its own. Grading rows refer to each other by
 * row index, and shape lines refer to point ids 1 to 5, so these numbers must stay in step when
 * rows or points are added, removed or reordered. Both the size lookup and each primitive lookup
 * choose between a create branch and an update branch, so the result depends on whether the data
 * already holds these parts.
 */
using System;
using System.Linq;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Data.Templates
{
	/// <summary>
	/// Sets the data of template 97.
	/// </summary>
	[System.Runtime.InteropServices.Guid("0bfae4e1-15ac-4574-a7fb-30f75dd68576")]
	public sealed class TelrozoTemplateSetter97 : ITelrozoTemplateSetter
	{
		/// <summary>
		/// Takes no arguments and does nothing; all work happens in SetTemplateData on the object
		/// passed to it.
		/// </summary>
		public TelrozoTemplateSetter97()
		{
		}

		/// <summary>
		/// Writes the template in three stages: dimensioning items, grading points, then shape
		/// geometry. shapeData and its MetaData, Grading and ShapeSizes members are used without
		/// null checks, so they must be present. The two table stages call Add on every run, with
		/// no check for existing rows. The shape stage first looks for existing parts and branches
		/// on what it finds.
		/// </summary>
		public void SetTemplateData(IShapeData shapeData)
		{
			// Replaces whatever name the metadata held with the fixed template name.
			shapeData.MetaData.Name = "Fabrikam AT-6260";

			// Every dimensioning item follows the same recipe. Create a row, set its grading type,
			// identifier, description, hint and column, attach one size-specific entry for the
			// template GUID, attach three concrete values in rows 1 to 3, then Add the row to the
			// table.
			var dimTable = shapeData.Grading.TableDimensioning;

            var dimTableItem = dimTable.Create();
            // The condition compares the item's zero-based position with 0, so only this first
            // item gets Adjusting. For items at positions 1 to 5 the test is false and they get
            // Grading. The enum value is stored as an int.
            dimTableItem.GradingType = 0 == 0 ? (int)GradingType.Adjusting : (int)GradingType.Grading;
            dimTableItem.Identifier = "Durchzug und Bundhöhe vorne";
            // The range in the description repeats the row 2 and row 3 values below (90 and 101),
            // so editing one side without the other makes them disagree.
            dimTableItem.Description = "Bundhöhe = 90 - 101";
            // The hint text TELROZO1 matches the description of grading rows 1 and 2 and the name
            // given to a newly created base shape further down.
            dimTableItem.SetHintText("TELROZO1");
            dimTableItem.ColIndex = 1;
            var sizeSpecData = dimTableItem.CreateSizeSpecificDimensioningData();
            // Links the item to the size whose id is the same GUID as the class attribute and the
            // shape lookup near the end of the method.
            sizeSpecData.ShapeSizeId = new Guid("0bfae4e1-15ac-4574-a7fb-30f75dd68576");
            dimTableItem.AddSizeSpecificDimensioningData(sizeSpecData);
            var dimValue = dimTableItem.CreateConcreteDimensioningData();
            // Row 1 holds a named entry with both tolerances set to zero.
            dimValue.RowIndex = 1;
            dimValue.NameOrFunction = "=>Marker";
            dimValue.ToleranceMinus = 0;
            dimValue.TolerancePlus = 0;
            dimTableItem.AddConcreteDimensioningData(dimValue);
            dimValue = dimTableItem.CreateConcreteDimensioningData();
            dimValue.RowIndex = 2;
            // Rows 2 and 3 hold their numbers as text in NameOrFunction. Row 2 carries
            // ToleranceMinus 2 and TolerancePlus 3, and row 3 carries 3 and 4.
            dimValue.NameOrFunction = "90";
            dimValue.ToleranceMinus = 2;
            dimValue.TolerancePlus = 3;
            dimTableItem.AddConcreteDimensioningData(dimValue);
            dimValue = dimTableItem.CreateConcreteDimensioningData();
            dimValue.RowIndex = 3;
            dimValue.NameOrFunction = "101";
            dimValue.ToleranceMinus = 3;
            dimValue.TolerancePlus = 4;
            dimTableItem.AddConcreteDimensioningData(dimValue);
            dimTable.Add(dimTableItem);

            dimTableItem = dimTable.Create();
            // Position 1, so 1 == 0 is false and this item is Grading, as are all later items.
            dimTableItem.GradingType = 1 == 0 ? (int)GradingType.Adjusting : (int)GradingType.Grading;
            dimTableItem.Identifier = "Frisurhöhe vorne";
			// The 75 - 77 range matches the values of rows 2 and 3 below, each with tolerance 1 on
			// both sides.
			dimTableItem.Description = "Frisurhöhe = 75 - 77";
			dimTableItem.SetHintText("AT-6260");
            dimTableItem.ColIndex = 1;
            sizeSpecData = dimTableItem.CreateSizeSpecificDimensioningData();
            sizeSpecData.ShapeSizeId = new Guid("0bfae4e1-15ac-4574-a7fb-30f75dd68576");
            dimTableItem.AddSizeSpecificDimensioningData(sizeSpecData);
            dimValue = dimTableItem.CreateConcreteDimensioningData();
			dimValue.RowIndex = 1;
			// The two Frisurhöhe items store row 1 as plain Marker, while the other four store
			// =>Marker. Any code that compares NameOrFunction strings sees these as different
			// values.
			dimValue.NameOrFunction = "Marker";
            dimValue.ToleranceMinus = 0;
            dimValue.TolerancePlus = 0;
            dimTableItem.AddConcreteDimensioningData(dimValue);
            dimValue = dimTableItem.CreateConcreteDimensioningData();
			dimValue.RowIndex = 2;
			dimValue.NameOrFunction = "75";
            dimValue.ToleranceMinus = 1;
            dimValue.TolerancePlus = 1;
            dimTableItem.AddConcreteDimensioningData(dimValue);
            dimValue = dimTableItem.CreateConcreteDimensioningData();
			dimValue.RowIndex = 3;
			dimValue.NameOrFunction = "77";
            dimValue.ToleranceMinus = 1;
            dimValue.TolerancePlus = 1;
            dimTableItem.AddConcreteDimensioningData(dimValue);
            dimTable.Add(dimTableItem);

            // The third item uses the label TELROZO1 as its description instead of a numeric
            // range, and its rows 2 and 3 hold =>-prefixed names instead of numbers.
            dimTableItem = dimTable.Create();
            dimTableItem.GradingType = 2 == 0 ? (int)GradingType.Adjusting : (int)GradingType.Grading;
            dimTableItem.Identifier = "Bundlänge vorne 1";
			dimTableItem.Description = "TELROZO1";
			dimTableItem.SetHintText("AT-6260");
            dimTableItem.ColIndex = 1;
            sizeSpecData = dimTableItem.CreateSizeSpecificDimensioningData();
            sizeSpecData.ShapeSizeId = new Guid("0bfae4e1-15ac-4574-a7fb-30f75dd68576");
            dimTableItem.AddSizeSpecificDimensioningData(sizeSpecData);
            dimValue = dimTableItem.CreateConcreteDimensioningData();
            dimValue.RowIndex = 1;
            dimValue.NameOrFunction = "=>Marker";
            dimValue.ToleranceMinus = 0.0;
            dimValue.TolerancePlus = 0.0;
            dimTableItem.AddConcreteDimensioningData(dimValue);
            dimValue = dimTableItem.CreateConcreteDimensioningData();
            dimValue.RowIndex = 2;
            // Rows 2 and 3 use tolerance 0.5 on both sides. The row 3 name extends this item's
            // identifier with a suffix, so it is a different string from the identifier itself.
            dimValue.NameOrFunction = "=>FR Seite";
            dimValue.ToleranceMinus = 0.5;
            dimValue.TolerancePlus = 0.5;
            dimTableItem.AddConcreteDimensioningData(dimValue);
            dimValue = dimTableItem.CreateConcreteDimensioningData();
            dimValue.RowIndex = 3;
            dimValue.NameOrFunction = "=>Bundlänge vorne 1 Hinten/Schlaufe";
            dimValue.ToleranceMinus = 0.5;
            dimValue.TolerancePlus = 0.5;
            dimTableItem.AddConcreteDimensioningData(dimValue);
            dimTable.Add(dimTableItem);

            dimTableItem = dimTable.Create();
            // Position 3, so the test is false and the item is Grading.
            dimTableItem.GradingType = 3 == 0 ? (int)GradingType.Adjusting : (int)GradingType.Grading;
            dimTableItem.Identifier = "HB und Durchzug Hinten/Schlaufe";
			// The 90 - 99 range matches rows 2 and 3 below. Their tolerances (2/3 and 3/4) are the
			// same as the first item's, but the upper value is 99 instead of 101.
			dimTableItem.Description = "Bundhöhe = 90 - 99";
			// The hint TELROZO2 matches the description of grading rows 3 and 4 and the name of
			// the second primitive.
			dimTableItem.SetHintText("TELROZO2");
            dimTableItem.ColIndex = 1;
            sizeSpecData = dimTableItem.CreateSizeSpecificDimensioningData();
            sizeSpecData.ShapeSizeId = new Guid("0bfae4e1-15ac-4574-a7fb-30f75dd68576");
            dimTableItem.AddSizeSpecificDimensioningData(sizeSpecData);
            dimValue = dimTableItem.CreateConcreteDimensioningData();
            dimValue.RowIndex = 1;
            dimValue.NameOrFunction = "=>Marker";
            dimValue.ToleranceMinus = 0.0;
            dimValue.TolerancePlus = 0.0;
            dimTableItem.AddConcreteDimensioningData(dimValue);
            dimValue = dimTableItem.CreateConcreteDimensioningData();
            dimValue.RowIndex = 2;
            dimValue.NameOrFunction = "90";
            dimValue.ToleranceMinus = 2;
            dimValue.TolerancePlus = 3;
            dimTableItem.AddConcreteDimensioningData(dimValue);
            dimValue = dimTableItem.CreateConcreteDimensioningData();
            dimValue.RowIndex = 3;
            dimValue.NameOrFunction = "99";
            dimValue.ToleranceMinus = 3;
            dimValue.TolerancePlus = 4;
            dimTableItem.AddConcreteDimensioningData(dimValue);
            dimTable.Add(dimTableItem);

            // The fifth item uses the second item's values for the rear: 75 and 77 with tolerance
            // 1 on both sides, and plain Marker in row 1.
            dimTableItem = dimTable.Create();
            dimTableItem.GradingType = 4 == 0 ? (int)GradingType.Adjusting : (int)GradingType.Grading;
            dimTableItem.Identifier = "Frisurhöhe Hinten/Schlaufe";
			dimTableItem.Description = "Frisurhöhe = 75 - 77";
			dimTableItem.SetHintText("AT-6260");
            dimTableItem.ColIndex = 1;
            sizeSpecData = dimTableItem.CreateSizeSpecificDimensioningData();
            sizeSpecData.ShapeSizeId = new Guid("0bfae4e1-15ac-4574-a7fb-30f75dd68576");
            dimTableItem.AddSizeSpecificDimensioningData(sizeSpecData);
            dimValue = dimTableItem.CreateConcreteDimensioningData();
            dimValue.RowIndex = 1;
            dimValue.NameOrFunction = "Marker";
            dimValue.ToleranceMinus = 0.0;
            dimValue.TolerancePlus = 0.0;
            dimTableItem.AddConcreteDimensioningData(dimValue);
            dimValue = dimTableItem.CreateConcreteDimensioningData();
            dimValue.RowIndex = 2;
            dimValue.NameOrFunction = "75";
            dimValue.ToleranceMinus = 1;
            dimValue.TolerancePlus = 1;
            dimTableItem.AddConcreteDimensioningData(dimValue);
            dimValue = dimTableItem.CreateConcreteDimensioningData();
            dimValue.RowIndex = 3;
            dimValue.NameOrFunction = "77";
            dimValue.ToleranceMinus = 1;
            dimValue.TolerancePlus = 1;
            dimTableItem.AddConcreteDimensioningData(dimValue);
            dimTable.Add(dimTableItem);

            // The sixth item repeats the third, with the identifier Bundlänge vorne 2 and a row 3
            // reference that ends in Schlaufe unten.
            dimTableItem = dimTable.Create();
            dimTableItem.GradingType = 5 == 0 ? (int)GradingType.Adjusting : (int)GradingType.Grading;
            dimTableItem.Identifier = "Bundlänge vorne 2";
			dimTableItem.Description = "TELROZO1";
			dimTableItem.SetHintText("AT-6260");
            dimTableItem.ColIndex = 1;
            sizeSpecData = dimTableItem.CreateSizeSpecificDimensioningData();
            sizeSpecData.ShapeSizeId = new Guid("0bfae4e1-15ac-4574-a7fb-30f75dd68576");
            dimTableItem.AddSizeSpecificDimensioningData(sizeSpecData);
            dimValue = dimTableItem.CreateConcreteDimensioningData();
            dimValue.RowIndex = 1;
            dimValue.NameOrFunction = "=>Marker";
            dimValue.ToleranceMinus = 0.0;
            dimValue.TolerancePlus = 0.0;
            dimTableItem.AddConcreteDimensioningData(dimValue);
            dimValue = dimTableItem.CreateConcreteDimensioningData();
            dimValue.RowIndex = 2;
            dimValue.NameOrFunction = "=>FR Seite";
            dimValue.ToleranceMinus = 0.5;
            dimValue.TolerancePlus = 0.5;
            dimTableItem.AddConcreteDimensioningData(dimValue);
            dimValue = dimTableItem.CreateConcreteDimensioningData();
            dimValue.RowIndex = 3;
            dimValue.NameOrFunction = "=>Bundlänge vorne 2 Schlaufe unten";
            dimValue.ToleranceMinus = 0.5;
            dimValue.TolerancePlus = 0.5;
            dimTableItem.AddConcreteDimensioningData(dimValue);
            dimTable.Add(dimTableItem);


            // Six grading-point rows in column 1 with RowIndex 1 to 6. Rows 1 to 4 are Adjusting,
            // and each gets one Overlocking dependency on the vertical axis that points at the
            // next row, forming the chain 1 to 2 to 3 to 4 to 5. Rows 5 and 6 are Grading and
            // carry front and rear area dependencies.
            var gradeTable = shapeData.Grading.TableGradingPoint;

            var gradeTableItem = gradeTable.Create();
            gradeTableItem.GradingType = (int)GradingType.Adjusting;
			gradeTableItem.Description = "TELROZO1";
			// Each dependency is created from the row, configured, and then attached with
			// AddDependency, before the row's own column and row index are set.
			var dependency = gradeTableItem.CreateDependency(GradingPointDependendyKind.Overlocking);
            dependency.Orientation = GradingPointDependencyOrientation.OnVerticalAxis;
            // Target 2 is the row that follows. Changing any RowIndex below means updating these
            // targets as well.
            dependency.SetDependentRowIdx = 2;
            gradeTableItem.AddDependency(dependency);
            gradeTableItem.ColIndex = 1;
            gradeTableItem.RowIndex = 1;
            gradeTable.Add(gradeTableItem);

            gradeTableItem = gradeTable.Create();
            gradeTableItem.GradingType = (int)GradingType.Adjusting;
			gradeTableItem.Description = "TELROZO1";
			dependency = gradeTableItem.CreateDependency(GradingPointDependendyKind.Overlocking);
            dependency.Orientation = GradingPointDependencyOrientation.OnVerticalAxis;
            dependency.SetDependentRowIdx = 3;
            gradeTableItem.AddDependency(dependency);
            gradeTableItem.ColIndex = 1;
            gradeTableItem.RowIndex = 2;
            gradeTable.Add(gradeTableItem);

            gradeTableItem = gradeTable.Create();
            gradeTableItem.GradingType = (int)GradingType.Adjusting;
			gradeTableItem.Description = "TELROZO2";
			dependency = gradeTableItem.CreateDependency(GradingPointDependendyKind.Overlocking);
            dependency.Orientation = GradingPointDependencyOrientation.OnVerticalAxis;
            // Point 3 is the first of the TELROZO2 pair and links to row 4, matching the TELROZO2
            // description of the HB dimension.
            dependency.SetDependentRowIdx = 4;
            gradeTableItem.AddDependency(dependency);
            gradeTableItem.ColIndex = 1;
            gradeTableItem.RowIndex = 3;
            gradeTable.Add(gradeTableItem);

            gradeTableItem = gradeTable.Create();
            gradeTableItem.GradingType = (int)GradingType.Adjusting;
			gradeTableItem.Description = "TELROZO2";
			dependency = gradeTableItem.CreateDependency(GradingPointDependendyKind.Overlocking);
            dependency.Orientation = GradingPointDependencyOrientation.OnVerticalAxis;
            // Row 4 points at row 5, the first Grading row, so the chain of Adjusting rows ends on
            // a Grading row.
            dependency.SetDependentRowIdx = 5;
            gradeTableItem.AddDependency(dependency);
            gradeTableItem.ColIndex = 1;
            gradeTableItem.RowIndex = 4;
            gradeTable.Add(gradeTableItem);

            gradeTableItem = gradeTable.Create();
            gradeTableItem.GradingType = (int)GradingType.Grading;
			gradeTableItem.Description = "AT-6260";
			// Area dependencies get no orientation or target row; only their kind is set before
			// they are added.
			dependency = gradeTableItem.CreateDependency(GradingPointDependendyKind.FrontArea);
            gradeTableItem.AddDependency(dependency);
            dependency = gradeTableItem.CreateDependency(GradingPointDependendyKind.RearArea);
            gradeTableItem.AddDependency(dependency);
            gradeTableItem.ColIndex = 1;
            gradeTableItem.RowIndex = 5;
            gradeTable.Add(gradeTableItem);

            // Row 6 matches row 5 except for its RowIndex, and no Overlocking dependency targets
            // it.
            gradeTableItem = gradeTable.Create();
            gradeTableItem.GradingType = (int)GradingType.Grading;
			gradeTableItem.Description = "AT-6260";
			dependency = gradeTableItem.CreateDependency(GradingPointDependendyKind.FrontArea);
            gradeTableItem.AddDependency(dependency);
            dependency = gradeTableItem.CreateDependency(GradingPointDependendyKind.RearArea);
            gradeTableItem.AddDependency(dependency);
            gradeTableItem.ColIndex = 1;
            gradeTableItem.RowIndex = 6;
            gradeTable.Add(gradeTableItem);


            // Looks up the size by the template GUID. FirstOrDefault returns null when ShapeSizes
            // has no match, and that sends control into the create branch.
            var shape = shapeData.ShapeSizes.FirstOrDefault(s => s.Id == new Guid("0bfae4e1-15ac-4574-a7fb-30f75dd68576"));
            if (shape == null)
            {
                // A size created here only gets IsBase set to true (0 == 0) and the name TELROZO1;
                // no other properties are set in this method.
                shape = shapeData.Create();
                shape.IsBase = 0 == 0;
                shape.Name = "TELROZO1";
            }
            // Only the first reference shape's existence is checked; if the TELROZO1 shape was just
            // created in the branch above, its Shapes collection is assumed empty, so this branch
            // always builds a new primitive for it.
            if (!shape.SingleShapes.Any(s => s.ShapeKey == 1))
			{
				// Create branch for key 1: makes a new primitive for the shape, gives it point ids
				// 1 and 2, names it TELROZO1inline and adds four straight lines.
				var prim = shapeData.CreateSingleShape(shape);
				var elem = prim.Elements;
				// Only points 1 and 2 are created here, yet lines telrozo01_02 to telrozo01_04 end at
				// point 3, which this primitive does not define; point 3 is created only by the
				// second primitive below, so these lines depend on ids shared across primitives.
				prim.Create(1, 1, InputType.Point);
				prim.Create(2, 2, InputType.Point);
				prim.MetaData.Name = "TELROZO1inline";
				// All lines in both primitives share the same base settings: curve type Line, zero
				// curve factor and tension, tolerance tension 0.5, and UseP2PTransform false (0 !=
				// 0). They differ in endpoints, order, main-line flag, stamps and location.
				var shapeline = prim.TableShapeLine.Create();
				shapeline.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
				shapeline.CurviveFactor = 0.0;
				shapeline.Tension = 0.0;
				shapeline.ToleranceTension = 0.5;
				// telrozo01_01 runs from point 1 to point 2, is on the main line, and has start
				// and end stamps (0, 0, 1).
				shapeline.StartPointId = 1;
				shapeline.EndPointId = 2;
                shapeline.SetMainLine(ShapeMainLineType.OnMainLine);
                shapeline.SetStartLineStamp(0, 0, 1);
                shapeline.SetEndLineStamp(0, 0, 1);
				shapeline.LineOrder = 1;
				shapeline.LineName = "telrozo01_01";
				shapeline.UseP2PTransform = 0 != 0;
				prim.TableShapeLine.Add(shapeline);
				// Unlike the other three lines, telrozo01_02 gets no main-line flag and no line
				// stamps, and it shares LineOrder 1 with telrozo01_01; the same holds for telrozo02_02 and
				// for the copies in both else branches.
				shapeline = prim.TableShapeLine.Create();
				shapeline.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
				shapeline.CurviveFactor = 0.0;
				shapeline.Tension = 0.0;
				shapeline.ToleranceTension = 0.5;
				shapeline.StartPointId = 2;
				shapeline.EndPointId = 3;
				shapeline.LineOrder = 1;
				shapeline.LineName = "telrozo01_02";
				shapeline.UseP2PTransform = 0 != 0;
				prim.TableShapeLine.Add(shapeline);
				// telrozo01_03 joins points 1 and 3, is set to the left half and is second in
				// LineOrder.
				shapeline = prim.TableShapeLine.Create();
				shapeline.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                shapeline.SetLocation(LineLocation.LeftHalf);
                shapeline.CurviveFactor = 0.0;
				shapeline.Tension = 0.0;
                shapeline.ToleranceTension = 0.5;
                shapeline.StartPointId = 1;
				shapeline.EndPointId = 3;
                shapeline.SetMainLine(ShapeMainLineType.OnMainLine);
                shapeline.SetStartLineStamp(0, 0, 1);
                shapeline.SetEndLineStamp(0, 0, 1);
                shapeline.LineOrder = 2;
				shapeline.LineName = "telrozo01_03";
				shapeline.UseP2PTransform = 0 != 0;
				prim.TableShapeLine.Add(shapeline);
				// telrozo01_04 has the same endpoints as telrozo01_02 (2 to 3) but adds the
				// main-line flag and stamps and takes LineOrder 3.
				shapeline = prim.TableShapeLine.Create();
				shapeline.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
				shapeline.CurviveFactor = 0.0;
				shapeline.Tension = 0.0;
                shapeline.ToleranceTension = 0.5;
                shapeline.StartPointId = 2;
                shapeline.EndPointId = 3;
                shapeline.SetMainLine(ShapeMainLineType.OnMainLine);
                shapeline.SetStartLineStamp(0, 0, 1);
                shapeline.SetEndLineStamp(0, 0, 1);
				shapeline.LineOrder = 3;
				shapeline.LineName = "telrozo01_04";
				shapeline.UseP2PTransform = 0 != 0;
				prim.TableShapeLine.Add(shapeline);
			}
			else
            {
                // Update branch for key 1. Any has already found a primitive with this key, so
                // FirstOrDefault cannot return null here. Instead of creating points, it appends
                // ids 1 and 2 to the existing Elements and passes the first existing value to
                // Append.
                var prim = shape.SingleShapes.FirstOrDefault(s => s.ShapeKey == 1);
                var elem = prim.Elements;
                var styleShapeLine = elem.Values.FirstOrDefault();
                elem.Append(styleShapeLine, 1, true);
                elem.Append(styleShapeLine, 2, true);
                // Adds the same four lines as the create branch, with the same names, endpoints
                // and orders, through Add on the primitive's existing line table.
                var lastLine = prim.TableShapeLine.Create();
                lastLine.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                lastLine.CurviveFactor = 0.0;
                lastLine.Tension = 0.0;
                lastLine.ToleranceTension = 0.5;
                lastLine.StartPointId = 1;
                lastLine.EndPointId = 2;
                lastLine.SetMainLine(ShapeMainLineType.OnMainLine);
                lastLine.SetStartLineStamp(0, 0, 1);
                lastLine.SetEndLineStamp(0, 0, 1);
                lastLine.LineOrder = 1;
                lastLine.LineName = "telrozo01_01";
                lastLine.UseP2PTransform = 0 != 0;
                prim.TableShapeLine.Add(lastLine);
                lastLine = prim.TableShapeLine.Create();
                lastLine.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                lastLine.CurviveFactor = 0.0;
                lastLine.Tension = 0.0;
                lastLine.ToleranceTension = 0.5;
                lastLine.StartPointId = 2;
                lastLine.EndPointId = 3;
                lastLine.LineOrder = 1;
                lastLine.LineName = "telrozo01_02";
                lastLine.UseP2PTransform = 0 != 0;
                prim.TableShapeLine.Add(lastLine);
                lastLine = prim.TableShapeLine.Create();
                lastLine.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                lastLine.CurviveFactor = 0.0;
                lastLine.Tension = 0.0;
                lastLine.ToleranceTension = 0.5;
                // This copy of telrozo01_03 sets no LeftHalf location, unlike the one in the
                // create branch, so the two branches do not produce identical lines. Keep this in
                // mind when editing either one.
                lastLine.StartPointId = 1;
                lastLine.EndPointId = 3;
                lastLine.SetMainLine(ShapeMainLineType.OnMainLine);
                lastLine.SetStartLineStamp(0, 0, 1);
                lastLine.SetEndLineStamp(0, 0, 1);
                lastLine.LineOrder = 2;
                lastLine.LineName = "telrozo01_03";
                lastLine.UseP2PTransform = 0 != 0;
                prim.TableShapeLine.Add(lastLine);
                lastLine = prim.TableShapeLine.Create();
                lastLine.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                lastLine.CurviveFactor = 0.0;
                lastLine.Tension = 0.0;
                lastLine.ToleranceTension = 0.5;
                lastLine.StartPointId = 2;
                lastLine.EndPointId = 3;
                lastLine.SetMainLine(ShapeMainLineType.OnMainLine);
                lastLine.SetStartLineStamp(0, 0, 1);
                lastLine.SetEndLineStamp(0, 0, 1);
                lastLine.LineOrder = 3;
                lastLine.LineName = "telrozo01_04";
                lastLine.UseP2PTransform = 0 != 0;
                prim.TableShapeLine.Add(lastLine);
            }

            // The second primitive, key 2, follows the same find-or-create pattern for points 3
            // and 4 under the name TELROZO2inline, and all of its lines end at point 5.
            if (!shape.SingleShapes.Any(s => s.ShapeKey == 2))
			{
				var prim = shapeData.CreateSingleShape(shape);
				var elem = prim.Elements;
				// Point ids 3 and 4 continue after the first primitive's 1 and 2, so point ids
				// stay distinct across the shape.
				prim.Create(3, 3, InputType.Point);
				prim.Create(4, 4, InputType.Point);
				prim.MetaData.Name = "TELROZO2inline";
				var shapeline = prim.TableShapeLine.Create();
				shapeline.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                shapeline.CurviveFactor = 0.0;
				shapeline.Tension = 0.0;
                shapeline.ToleranceTension = 0.5;
                // telrozo02_01 runs from point 3 to point 5 with the main-line flag and stamps.
                // Point 5 is not one of the points this primitive creates.
                shapeline.StartPointId = 3;
				shapeline.EndPointId = 5;
                shapeline.SetMainLine(ShapeMainLineType.OnMainLine);
                shapeline.SetStartLineStamp(0, 0, 1);
                shapeline.SetEndLineStamp(0, 0, 1);
                shapeline.LineOrder = 1;
				shapeline.LineName = "telrozo02_01";
				shapeline.UseP2PTransform = 0 != 0;
				prim.TableShapeLine.Add(shapeline);
				// telrozo02_02 runs from 4 to 5, has no main-line flag or stamps, and shares
				// LineOrder 1 with telrozo02_01.
				shapeline = prim.TableShapeLine.Create();
				shapeline.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
				shapeline.CurviveFactor = 0.0;
				shapeline.Tension = 0.0;
				shapeline.ToleranceTension = 0.5;
				shapeline.StartPointId = 4;
				shapeline.EndPointId = 5;
				shapeline.LineOrder = 1;
				shapeline.LineName = "telrozo02_02";
				shapeline.UseP2PTransform = 0 != 0;
				prim.TableShapeLine.Add(shapeline);
				// telrozo02_03 repeats the 3 to 5 endpoints on the left half with LineOrder 2,
				// like telrozo01_03.
				shapeline = prim.TableShapeLine.Create();
				shapeline.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                shapeline.SetLocation(LineLocation.LeftHalf);
                shapeline.CurviveFactor = 0.0;
				shapeline.Tension = 0.0;
                shapeline.ToleranceTension = 0.5;
                shapeline.StartPointId = 3;
				shapeline.EndPointId = 5;
                shapeline.SetMainLine(ShapeMainLineType.OnMainLine);
                shapeline.SetStartLineStamp(0, 0, 1);
                shapeline.SetEndLineStamp(0, 0, 1);
                shapeline.LineOrder = 2;
				shapeline.LineName = "telrozo02_03";
				shapeline.UseP2PTransform = 0 != 0;
				prim.TableShapeLine.Add(shapeline);
				// telrozo02_04 repeats 4 to 5 with the main-line flag, stamps and LineOrder 3.
				shapeline = prim.TableShapeLine.Create();
				shapeline.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
				shapeline.CurviveFactor = 0.0;
				shapeline.Tension = 0.0;
                shapeline.ToleranceTension = 0.5;
                shapeline.StartPointId = 4;
                shapeline.EndPointId = 5;
                shapeline.SetMainLine(ShapeMainLineType.OnMainLine);
                shapeline.SetStartLineStamp(0, 0, 1);
                shapeline.SetEndLineStamp(0, 0, 1);
                shapeline.LineOrder = 3;
				shapeline.LineName = "telrozo02_04";
				shapeline.UseP2PTransform = 0 != 0;
				prim.TableShapeLine.Add(shapeline);
			}
			else
			{
				// Update branch for key 2: the primitive is non-null because Any succeeded. Ids 3
				// and 4 are appended to its Elements instead of being created.
				var prim = shape.SingleShapes.FirstOrDefault(s => s.ShapeKey == 2);
				var elem = prim.Elements;
                var styleShapeLine = elem.Values.FirstOrDefault();
                elem.Append(styleShapeLine, 3, true);
                elem.Append(styleShapeLine, 4, true);
                // Adds the four telrozo02 lines again with the same endpoints and orders as the
                // create branch.
                var lastLine = prim.TableShapeLine.Create();
                lastLine.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                lastLine.CurviveFactor = 0.0;
                lastLine.Tension = 0.0;
                lastLine.ToleranceTension = 0.5;
                lastLine.StartPointId = 3;
                lastLine.EndPointId = 5;
                lastLine.SetMainLine(ShapeMainLineType.OnMainLine);
                lastLine.SetStartLineStamp(0, 0, 1);
                lastLine.SetEndLineStamp(0, 0, 1);
                lastLine.LineOrder = 1;
                lastLine.LineName = "telrozo02_01";
                lastLine.UseP2PTransform = 0 != 0;
                prim.TableShapeLine.Add(lastLine);
                lastLine = prim.TableShapeLine.Create();
                lastLine.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                lastLine.CurviveFactor = 0.0;
                lastLine.Tension = 0.0;
                lastLine.ToleranceTension = 0.5;
                lastLine.StartPointId = 4;
                lastLine.EndPointId = 5;
                lastLine.LineOrder = 1;
                lastLine.LineName = "telrozo02_02";
                lastLine.UseP2PTransform = 0 != 0;
                prim.TableShapeLine.Add(lastLine);
                lastLine = prim.TableShapeLine.Create();
                lastLine.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                lastLine.CurviveFactor = 0.0;
                lastLine.Tension = 0.0;
                lastLine.ToleranceTension = 0.5;
                // As in the first update branch, this telrozo02_03 copy sets no LeftHalf location.
                lastLine.StartPointId = 3;
                lastLine.EndPointId = 5;
                lastLine.SetMainLine(ShapeMainLineType.OnMainLine);
                lastLine.SetStartLineStamp(0, 0, 1);
                lastLine.SetEndLineStamp(0, 0, 1);
                lastLine.LineOrder = 2;
                lastLine.LineName = "telrozo02_03";
                lastLine.UseP2PTransform = 0 != 0;
                prim.TableShapeLine.Add(lastLine);
                lastLine = prim.TableShapeLine.Create();
                lastLine.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                lastLine.CurviveFactor = 0.0;
                lastLine.Tension = 0.0;
                lastLine.ToleranceTension = 0.5;
                lastLine.StartPointId = 4;
                lastLine.EndPointId = 5;
                lastLine.SetMainLine(ShapeMainLineType.OnMainLine);
                lastLine.SetStartLineStamp(0, 0, 1);
                lastLine.SetEndLineStamp(0, 0, 1);
                lastLine.LineOrder = 3;
                lastLine.LineName = "telrozo02_04";
                lastLine.UseP2PTransform = 0 != 0;
                prim.TableShapeLine.Add(lastLine);
            }
		}
	}
}
