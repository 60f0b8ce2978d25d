/*
 * Writes the fixed template data for shape pattern 38 into a supplied shape data object. It first
 * adds one dimensioning table and one grading point table to the grading tables, on every call. It
 * then finds or creates a base shape size, and in it the single shape whose key is 38, and gives
 * that shape six index points and six line segments. When the shape already exists, the method
 * updates some of its index points and adds the segments only if segment key 21 is not yet
 * present. One Guid ties the pieces together: it is the grading shape id, the shape code id and
 * the size id.
 */
using System;
using System.Linq;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Data.Templates
{
	/// <summary>
	/// The same Guid literal serves as the grading ShapeId, every item's ShapeCodeId, each
	/// size-specific ShapeSizeId and the Id of the shape size looked up further down.
	/// </summary>
	[System.Runtime.InteropServices.Guid("2280399c-7787-4468-8c4b-e03020f18fec")]
	public sealed class TelrozoTemplateSetter38 : ITelrozoTemplateSetter
	{
		#region Methods

		/// <summary>
		/// Sets template data for TELROZO pattern 38.
		/// </summary>
		/// <param name="shapeData">Instance of shape data.</param>
		public void SetTemplateData(IShapeData shapeData)
		{
			#region REFS

			// All tables below hang off this grading object, and its configuration's ShapeId is
			// set before any table is added.
			var tablesDataRef = shapeData.Grading;
			tablesDataRef.GradingConfiguration.ShapeId = new Guid("2280399c-7787-4468-8c4b-e03020f18fec");
			// These two values are stamped on every dimensioning and grading item. The key 38 also
			// becomes the single shape's MetaData.Key, which is exactly what the later Any and
			// FirstOrDefault checks match on.
			var shapeCodeId = new Guid("2280399c-7787-4468-8c4b-e03020f18fec");
			var shapeCodeRef = new Key16(38);

			#region Dimensioning tables

			// A fresh dimensioning table is added on every call, before the method checks whether
			// the shape exists. It holds two items, keys 11 and 13.
			var dimRef = tablesDataRef.AddDimensioningTableRef();

			//set Dimension Table-Items

			var dimTItemRef = dimRef.AddDimensioningTableItemRef();
			// Item 11 is flagged as not an E-part table and points to item key 10 as the one it
			// depends on.
			dimTItemRef.IsEPartTable = false;
			dimTItemRef.ShapeCodeRef = shapeCodeRef;
			dimTItemRef.ShapeCodeId = shapeCodeId;
			dimTItemRef.Key = new Key16(11);
			dimTItemRef.DependentTableItemRefKey = new Key16(10);

			// Item 11 gets a single size entry: 36 mm for the shape size with the shared Guid,
			// with grading point reference 0.
			ISizeSpecificDimensioningData tempSData = dimTItemRef.CreateSizeSpecificDimensioningData();
			tempSData.ShapeSizeId = new Guid("2280399c-7787-4468-8c4b-e03020f18fec");
			tempSData.SizeValueInMM = 36;
			tempSData.GradingPointRefKey = 0;
			dimTItemRef.AddSizeSpecificDimensioningData(tempSData);

			// Three concrete dimensions follow, each a fresh object from
			// CreateConcreteDimensioningData, spanning grading points 1 to 2, 3 to 4 and 5 to 6.
			// Each allows a tolerance of 3 up and 3 down.
			IConcreteDimensioningData tempCData = dimTItemRef.CreateConcreteDimensioningData();
			tempCData.StartGradingPointKey = new Key16(1);
			tempCData.EndGradingPointKey = new Key16(2);
			tempCData.TolerancePlus = 3;
			tempCData.ToleranceMinus = 3;
			dimTItemRef.AddConcreteDimensioningData(tempCData);

			tempCData = dimTItemRef.CreateConcreteDimensioningData();
			tempCData.StartGradingPointKey = new Key16(3);
			tempCData.EndGradingPointKey = new Key16(4);
			tempCData.TolerancePlus = 3;
			tempCData.ToleranceMinus = 3;
			dimTItemRef.AddConcreteDimensioningData(tempCData);

			tempCData = dimTItemRef.CreateConcreteDimensioningData();
			tempCData.StartGradingPointKey = new Key16(5);
			tempCData.EndGradingPointKey = new Key16(6);
			tempCData.TolerancePlus = 3;
			tempCData.ToleranceMinus = 3;
			dimTItemRef.AddConcreteDimensioningData(tempCData);

			// The item is passed to AddTableItem only after its size and concrete data have been
			// attached.
			dimRef.AddTableItem(dimTItemRef);

			// Item 13 sets a plausibility reference (key 12) rather than a dependent item. Its
			// IsEPartTable is never assigned, so it keeps whatever value the item was created
			// with.
			dimTItemRef = dimRef.AddDimensioningTableItemRef();
			dimTItemRef.ShapeCodeRef = shapeCodeRef;
			dimTItemRef.ShapeCodeId = shapeCodeId;
			dimTItemRef.Key = new Key16(13);
			dimTItemRef.PlausibilityTableItemRefKey = new Key16(12);

			// This size entry gets only the ShapeSizeId. Its size value and grading point
			// reference stay as CreateSizeSpecificDimensioningData left them.
			tempSData = dimTItemRef.CreateSizeSpecificDimensioningData();
			tempSData.ShapeSizeId = new Guid("2280399c-7787-4468-8c4b-e03020f18fec");
			dimTItemRef.AddSizeSpecificDimensioningData(tempSData);

			// One concrete dimension runs from grading point 7 to grading point 2 with a tolerance
			// of 3 either way.
			tempCData = dimTItemRef.CreateConcreteDimensioningData();
			tempCData.StartGradingPointKey = new Key16(7);
			tempCData.EndGradingPointKey = new Key16(2);
			tempCData.TolerancePlus = 3;
			tempCData.ToleranceMinus = 3;
			dimTItemRef.AddConcreteDimensioningData(tempCData);

			dimRef.AddTableItem(dimTItemRef);

			#endregion //Dimensioning tables

			#region Grading point tables

			// The grading point table gets four items, inserted in key order 3, 1, 4, 2. Each has
			// one dependency naming another key in the table, giving 3 to 4, 1 to 2, 4 to 3 and 2
			// to 1. So keys 3 and 4 refer to each other, and so do keys 1 and 2.
			var gradingRef = tablesDataRef.AddGradingPointTableRef();

			var gradingTItemRef = gradingRef.AddGradingPointTableItemRef();
			gradingTItemRef.ShapeCodeRef = shapeCodeRef;
			// Each dependency is created from its item, configured, and then attached with
			// AddDependency. This one is absolute, has no orientation and refers to point 4.
			var grRef = gradingTItemRef.CreateDependency(GradingPointDependendyKind.Absolute);
			grRef.Orientation = GradingPointDependencyOrientation.None;
			grRef.KindPositionGradingPoint = new Key16(4); //optional
			gradingTItemRef.AddDependency(grRef);
			gradingTItemRef.ShapeCodeId = shapeCodeId;
			gradingTItemRef.Key = new Key16(3);
			gradingRef.AddTableItem(gradingTItemRef);

			gradingTItemRef = gradingRef.AddGradingPointTableItemRef();
			gradingTItemRef.ShapeCodeRef = shapeCodeRef;
			// Relative dependency along the horizontal axis, referring to point 2.
			grRef = gradingTItemRef.CreateDependency(GradingPointDependendyKind.Relative);
			grRef.Orientation = GradingPointDependencyOrientation.OnHorizontalAxis;
			grRef.KindPositionGradingPoint = new Key16(2); //optional
			gradingTItemRef.AddDependency(grRef);
			gradingTItemRef.ShapeCodeId = shapeCodeId;
			gradingTItemRef.Key = new Key16(1);
			gradingRef.AddTableItem(gradingTItemRef);

			gradingTItemRef = gradingRef.AddGradingPointTableItemRef();
			gradingTItemRef.ShapeCodeRef = shapeCodeRef;
			// Absolute dependency along the vertical axis, referring back to point 3.
			grRef = gradingTItemRef.CreateDependency(GradingPointDependendyKind.Absolute);
			grRef.Orientation = GradingPointDependencyOrientation.OnVerticalAxis;
			grRef.KindPositionGradingPoint = new Key16(3); //optional
			gradingTItemRef.AddDependency(grRef);
			gradingTItemRef.ShapeCodeId = shapeCodeId;
			gradingTItemRef.Key = new Key16(4);
			gradingRef.AddTableItem(gradingTItemRef);

			gradingTItemRef = gradingRef.AddGradingPointTableItemRef();
			gradingTItemRef.ShapeCodeRef = shapeCodeRef;
			// Relative diagonal dependency, referring back to point 1.
			grRef = gradingTItemRef.CreateDependency(GradingPointDependendyKind.Relative);
			grRef.Orientation = GradingPointDependencyOrientation.Diagonal;
			grRef.KindPositionGradingPoint = new Key16(1); //optional
			gradingTItemRef.AddDependency(grRef);
			gradingTItemRef.ShapeCodeId = shapeCodeId;
			gradingTItemRef.Key = new Key16(2);
			gradingRef.AddTableItem(gradingTItemRef);

			#endregion //Grading point tables

			#endregion //REFS

			#region LINES

			// FirstOrDefault yields null when no shape size carries the shared Guid, and that
			// leads to the creation below.
			IShapeSize shapeSize = shapeData.ShapeSizes.FirstOrDefault(a => a.Id == new Guid("2280399c-7787-4468-8c4b-e03020f18fec"));

			//create new default shape size
			if (shapeSize == null)
			{
				// The new size is marked as base and given the shared Guid, so that a later call
				// finds it here instead of adding another.
				shapeSize = shapeData.AddShapeSize("Großen der Schnitttafeln definieren");
				shapeSize.IsBase = true;
				shapeSize.Id = new Guid("2280399c-7787-4468-8c4b-e03020f18fec");
			}

			ITableItemRefShapeLine sdr;
			// Both branches end with the same six segments, keys 21 to 26. Only the existing-shape
			// branch touches index points 1 to 3 first, and it may return before adding segments.
			if (!shapeSize.SingleShapes.Any(a => a.MetaData.Key.Key == 38))
			{
				// The new single shape sits at relative offset 0,0, uses external core-shape input
				// and is tagged with key 38.
				var ss = shapeData.AddSingleShape(shapeSize);

				//Set InputType and CodeRef
				ss.SetRelativeOffset(0, 0);
				ss.ShapeInputType = ShapeInputType.External_CoreShape;
				ss.MetaData.Key = shapeCodeRef;

				//Set ShapeMirrorType and Indexpoints
				var shelem = ss.BaseShapeElement;
				// The base element is mirrored on its vertical axis. Index points 1 to 6 are the
				// values that the segments below use as start and end references.
				shelem.MirrorType = ShapeMirrorType.MirrorOnVerticalAxis;
				shelem.AddIndexPoint(new Key16(1)); // Index point_1
				shelem.AddIndexPoint(new Key16(2)); // Index point_2
				shelem.AddIndexPoint(new Key16(3)); // Index point_3
				shelem.AddIndexPoint(new Key16(4)); // Index point_4
				shelem.AddIndexPoint(new Key16(5)); // Index point_5
				shelem.AddIndexPoint(new Key16(6)); // Index point_6

				// The six segments chain the points 1 to 2 to 3 to 4 to 5 to 6 and back to 1,
				// which closes the outline. Their incline angle references are 0, 90, 180, 270, 45
				// and 135 degrees.
				var shapeLineRef = ss.TableShapeLine;

				//<-------------------------------------Segments------------------------------------->//
				sdr = shapeLineRef.AddSegmentDescriptor();
				// Segment 21 is a straight main line on grading point 1. Its attributes are all
				// set to zero or false.
				sdr.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
				sdr.StartAngle_Degree = 0;
				sdr.SweepAngle_Degree = 0;
				sdr.Radius_UM = 0;
				sdr.StartPointRefKey = 1; //StartPoint_Ref_Key
				sdr.EndPointRefKey = 2; //EndPoint_Ref_Key
				sdr.StartOffset_UM = 0;
				sdr.EndOffset_UM = 0;
				sdr.InclineAngle_Degree_TablesRef = 0;
				sdr.ShapeMainLineType = ShapeMainLineType.MainLine;
				sdr.GradingPointRefKey = new Key16(1);
				sdr.Attributes.TableRefKey_SI = 0; //"TableRefKey_SI"
				sdr.Attributes.RabatType = false; // "Flag_Rabat"
				sdr.Attributes.RabatValue = 0; //"Value_Rabat"
				sdr.Attributes.ShiftLock = false; // "Flag_Shift_Lock"
				sdr.Key = new Key16(21);
				sdr.InclineAngleRef = 0m;
				shapeLineRef.AddTableItem(sdr);

				//<--------------------------------Segment 1->>>-------------------------------- >//
				sdr = shapeLineRef.AddSegmentDescriptor();
				// Segment 22 sets no curve type and no grading point. Instead it gives reference
				// grading point 0, with flip direction and keep tangent both off. Segment 24
				// follows the same pattern.
				sdr.ShapeMainLineType = ShapeMainLineType.MainLine;
				sdr.StartAngle_Degree = 0;
				sdr.SweepAngle_Degree = 0;
				sdr.StartPointRefKey = 2; //StartPoint_Ref_Key
				sdr.EndPointRefKey = 3; //EndPoint_Ref_Key
				sdr.StartOffset_UM = 0;
				sdr.EndOffset_UM = 0;
				sdr.ReferenceGradingPointRefKey = new Key16(0);
				sdr.FlipDirection = false;
				sdr.KeepTangent = false;
				sdr.Key = new Key16(22);
				sdr.InclineAngleRef = 90m;
				shapeLineRef.AddTableItem(sdr);

				//<<<------------------------------Segment 2->>>------------------------------------ >//
				sdr = shapeLineRef.AddSegmentDescriptor();
				// Segment 23 is a centred straight main line on grading point 2 with zeroed
				// attributes.
				sdr.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
				sdr.LineLocationForMainLine = LineLocation.Center;
				sdr.StartAngle_Degree = 0;
				sdr.SweepAngle_Degree = 0;
				sdr.Radius_UM = 0;
				sdr.StartPointRefKey = 3; //StartPoint_Ref_Key
				sdr.EndPointRefKey = 4; //EndPoint_Ref_Key
				sdr.StartOffset_UM = 0;
				sdr.EndOffset_UM = 0;
				sdr.InclineAngle_Degree_TablesRef = 0;
				sdr.ShapeMainLineType = ShapeMainLineType.MainLine;
				sdr.GradingPointRefKey = new Key16(2);
				sdr.Attributes.TableRefKey_SI = 0; //"TableRefKey_SI"
				sdr.Attributes.RabatType = false; // "Flag_Rabat"
				sdr.Attributes.RabatValue = 0; //"Value_Rabat"
				sdr.Attributes.ShiftLock = false; // "Flag_Shift_Lock"
				sdr.Key = new Key16(23);
				sdr.InclineAngleRef = 180m;
				shapeLineRef.AddTableItem(sdr);

				//<--------------------------Segment 3 >>>------------------------------------ >//
				sdr = shapeLineRef.AddSegmentDescriptor();
				sdr.LineLocationForMainLine = LineLocation.Center;
				sdr.ShapeMainLineType = ShapeMainLineType.MainLine;
				sdr.StartAngle_Degree = 0;
				sdr.SweepAngle_Degree = 0;
				sdr.StartPointRefKey = 4; //StartPoint_Ref_Key
				sdr.EndPointRefKey = 5; //EndPoint_Ref_Key
				sdr.StartOffset_UM = 0;
				sdr.EndOffset_UM = 0;
				sdr.ReferenceGradingPointRefKey = new Key16(0);
				sdr.FlipDirection = false;
				sdr.KeepTangent = false;
				sdr.Key = new Key16(24);
				sdr.InclineAngleRef = 270m;
				shapeLineRef.AddTableItem(sdr);

				//<--------------------------Segment 4 >>>------------------------------------ >//
				sdr = shapeLineRef.AddSegmentDescriptor();
				// Segments 25 and 26 set neither a main line type nor attributes. They use grading
				// points 3 and 4.
				sdr.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
				sdr.StartAngle_Degree = 0;
				sdr.SweepAngle_Degree = 0;
				sdr.StartPointRefKey = 5; //StartPoint_Ref_Key
				sdr.EndPointRefKey = 6; //EndPoint_Ref_Key
				sdr.StartOffset_UM = 0;
				sdr.EndOffset_UM = 0;
				sdr.InclineAngle_Degree_TablesRef = 0;
				sdr.GradingPointRefKey = new Key16(3);
				sdr.Key = new Key16(25);
				sdr.InclineAngleRef = 45m;
				shapeLineRef.AddTableItem(sdr);

				//<--------------------------Segment 5 >>>------------------------------------ >//
				sdr = shapeLineRef.AddSegmentDescriptor();
				sdr.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
				sdr.LineLocationForMainLine = LineLocation.Center;
				sdr.StartAngle_Degree = 0;
				sdr.SweepAngle_Degree = 0;
				sdr.StartPointRefKey = 6; //StartPoint_Ref_Key
				// An end point of 1 joins the last segment back to the first segment's start.
				sdr.EndPointRefKey = 1; //EndPoint_Ref_Key
				sdr.StartOffset_UM = 0;
				sdr.EndOffset_UM = 0;
				sdr.InclineAngle_Degree_TablesRef = 0;
				sdr.GradingPointRefKey = new Key16(4);
				sdr.Key = new Key16(26);
				sdr.InclineAngleRef = 135m;
				shapeLineRef.AddTableItem(sdr);
				return;
			}
			else
			{
				// The predicate matches the Any check that failed above, so at least one match
				// exists and testShape is not null here.
				var testShape = shapeSize.SingleShapes.FirstOrDefault(a => a.MetaData.Key.Key == 38);
				var shelem = testShape.BaseShapeElement;
				var segmentkeys = shelem.GetAllSegmentRefKeys();

				// sk takes the first segment key whose numeric value is even. For keys listed as
				// 21, 22, 23, that is 22. If no key is even, FirstOrDefault returns the default
				// value of the key type.
				var sk = segmentkeys.FirstOrDefault(s => s.Key % 2 == 0);
				// Index points 1 to 3 are updated with sk and false on every call that reaches
				// this branch, even when the segments already exist.
				shelem.UpdateSegmentDescriptorValue(new Key16(1), sk, false);
				shelem.UpdateSegmentDescriptorValue(new Key16(2), sk, false);
				shelem.UpdateSegmentDescriptorValue(new Key16(3), sk, false);

				// If segment key 21 is already present, the method stops here, so repeated calls
				// do not add the index points and segments a second time.
				if (testShape.TableShapeLine.ContainsKey(new Key16(21)))
					return;

				// This branch adds only index points 4 to 6, while the new-shape branch adds
				// points 1 to 6.
				shelem.AddIndexPoint(new Key16(4));
				shelem.AddIndexPoint(new Key16(5));
				shelem.AddIndexPoint(new Key16(6));

				var shapeLineRef = testShape.TableShapeLine;

				//new Segment data element
				sdr = shapeLineRef.AddSegmentDescriptor();
				// The segment values from here on match the new-shape branch field for field, keys
				// 21 to 26 included.
				sdr.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
				sdr.StartAngle_Degree = 0;
				sdr.SweepAngle_Degree = 0;
				sdr.Radius_UM = 0;
				sdr.StartPointRefKey = 1; //StartPoint_Ref_Key
				sdr.EndPointRefKey = 2; //EndPoint_Ref_Key
				sdr.StartOffset_UM = 0;
				sdr.EndOffset_UM = 0;
				sdr.InclineAngle_Degree_TablesRef = 0;
				sdr.ShapeMainLineType = ShapeMainLineType.MainLine;
				sdr.GradingPointRefKey = new Key16(1);
				sdr.Attributes.TableRefKey_SI = 0; //"TableRefKey_SI"
				sdr.Attributes.RabatType = false; // "Flag_Rabat"
				sdr.Attributes.RabatValue = 0; //"Value_Rabat"
				sdr.Attributes.ShiftLock = false; // "Flag_Shift_Lock"
				sdr.Key = new Key16(21);
				sdr.InclineAngleRef = 0m;
				shapeLineRef.AddTableItem(sdr);

				//<<<------------------------------  Segment 1 >>>------------------------------------ >//
				sdr = shapeLineRef.AddSegmentDescriptor();
				sdr.ShapeMainLineType = ShapeMainLineType.MainLine;
				sdr.StartAngle_Degree = 0;
				sdr.SweepAngle_Degree = 0;
				sdr.StartPointRefKey = 2; //StartPoint_Ref_Key
				sdr.EndPointRefKey = 3; //EndPoint_Ref_Key
				sdr.StartOffset_UM = 0;
				sdr.EndOffset_UM = 0;
				sdr.ReferenceGradingPointRefKey = new Key16(0);
				sdr.FlipDirection = false;
				sdr.KeepTangent = false;
				sdr.Key = new Key16(22);
				sdr.InclineAngleRef = 90m;
				shapeLineRef.AddTableItem(sdr);

				//<<<------------------------------  Segment 2 >>>------------------------------------ >//
				sdr = shapeLineRef.AddSegmentDescriptor();
				sdr.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
				sdr.LineLocationForMainLine = LineLocation.Center;
				sdr.StartAngle_Degree = 0;
				sdr.SweepAngle_Degree = 0;
				sdr.Radius_UM = 0;
				sdr.StartPointRefKey = 3; //StartPoint_Ref_Key
				sdr.EndPointRefKey = 4; //EndPoint_Ref_Key
				sdr.StartOffset_UM = 0;
				sdr.EndOffset_UM = 0;
				sdr.InclineAngle_Degree_TablesRef = 0;
				sdr.ShapeMainLineType = ShapeMainLineType.MainLine;
				sdr.GradingPointRefKey = new Key16(2);
				sdr.Attributes.TableRefKey_SI = 0; //"TableRefKey_SI"
				sdr.Attributes.RabatType = false; // "Flag_Rabat"
				sdr.Attributes.RabatValue = 0; //"Value_Rabat"
				sdr.Attributes.ShiftLock = false; // "Flag_Shift_Lock"
				sdr.Key = new Key16(23);
				sdr.InclineAngleRef = 180m;
				shapeLineRef.AddTableItem(sdr);

				//<<<------------------------------  Segment 3 >>>------------------------------------ >//
				sdr = shapeLineRef.AddSegmentDescriptor();
				sdr.LineLocationForMainLine = LineLocation.Center;
				sdr.ShapeMainLineType = ShapeMainLineType.MainLine;
				sdr.StartAngle_Degree = 0;
				sdr.SweepAngle_Degree = 0;
				sdr.StartPointRefKey = 4; //StartPoint_Ref_Key
				sdr.EndPointRefKey = 5; //EndPoint_Ref_Key
				sdr.StartOffset_UM = 0;
				sdr.EndOffset_UM = 0;
				sdr.ReferenceGradingPointRefKey = new Key16(0);
				sdr.FlipDirection = false;
				sdr.KeepTangent = false;
				sdr.Key = new Key16(24);
				sdr.InclineAngleRef = 270m;
				shapeLineRef.AddTableItem(sdr);

				//<<<------------------------------  Segment 4 >>>------------------------------------ >//
				sdr = shapeLineRef.AddSegmentDescriptor();
				sdr.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
				sdr.StartAngle_Degree = 0;
				sdr.SweepAngle_Degree = 0;
				sdr.StartPointRefKey = 5; //StartPoint_Ref_Key
				sdr.EndPointRefKey = 6; //EndPoint_Ref_Key
				sdr.StartOffset_UM = 0;
				sdr.EndOffset_UM = 0;
				sdr.InclineAngle_Degree_TablesRef = 0;
				sdr.GradingPointRefKey = new Key16(3);
				sdr.Key = new Key16(25);
				sdr.InclineAngleRef = 45m;
				shapeLineRef.AddTableItem(sdr);

				//<<<------------------------------  Segment 5 >>>------------------------------------ >//
				sdr = shapeLineRef.AddSegmentDescriptor();
				sdr.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
				sdr.LineLocationForMainLine = LineLocation.Center;
				sdr.StartAngle_Degree = 0;
				sdr.SweepAngle_Degree = 0;
				sdr.StartPointRefKey = 6; //StartPoint_Ref_Key
				// As in the other branch, the end point of 1 closes the loop back to the first
				// segment's start.
				sdr.EndPointRefKey = 1; //EndPoint_Ref_Key
				sdr.StartOffset_UM = 0;
				sdr.EndOffset_UM = 0;
				sdr.InclineAngle_Degree_TablesRef = 0;
				sdr.GradingPointRefKey = new Key16(4);
				sdr.Key = new Key16(26);
				sdr.InclineAngleRef = 135m;
				shapeLineRef.AddTableItem(sdr);
			}
			#endregion    //#region LINES

		}
		#endregion
	}
}
