/*
 * Fills a shape data object with one fixed template. All its identifiers share one GUID, the same
 * value as the class's Guid attribute. It sets the grading configuration's shape id and appends
 * two dimensioning items and four grading point items. It then finds or creates the value shape
 * size with that GUID and makes sure it has single shapes keyed 17176 and 17180. Each missing
 * shape is built with its element and two shape lines. Each existing shape instead gets a relative
 * dimension, another relative id and two more lines. The table sections append on every call,
 * while the shape section checks for existing keys first.
 */
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace Lanvemex.Components.Data.Templates
{
	/// <summary>
	/// Streifen-Knopf-Leiste Klein
	/// </summary>
	[Guid( "B9596960-6B6B-4E4B-9A2A-27DF22121EBD" )]
	public sealed class TelrozoTemplateSetter117 : ITelrozoTemplateSetter
	{
		/// <summary>
		/// Runs top to bottom with no loops, filling in this order: grading configuration,
		/// dimensioning table, grading point table, then shapes. A repeated call on the same
		/// shapeData adds another set of dimensioning and grading point items. The shape section
		/// then takes its else paths, because both single shapes now exist.
		/// </summary>
		public void SetTemplateData( IShapeData shapeData )
		{
			// The same GUID literal recurs below as control id, size id and shape size id, so
			// changing the template's identity means changing every occurrence and the class
			// attribute together.
			shapeData.Grading.GradingConfiguration.ShapeId = new Guid( "B9596960-6B6B-4E4B-9A2A-27DF22121EBD" );

			// tableRefDim is captured once and reused for both items, each created, filled and
			// then passed to Add.
			var tableRefDim = shapeData.Grading.TableDimensioning;
			// CreateItem only builds the item; it is not in the table until tableRefDim.Add is
			// called after all its data has been attached.
			ITableItemRefDimensioning tableItemRef = tableRefDim.CreateItem( );
			ISizeSpecificDimensioningData sizeSpecificData;
			//
			//******************* Table Dimensioning *************************************
			//
			tableItemRef.FlagAutoDimensioning = true;
			tableItemRef.Description = "TELROZO";
			tableItemRef.ShapeTypeControlId = new Guid( "B9596960-6B6B-4E4B-9A2A-27DF22121EBD" );
			tableItemRef.Description = "Streifen-Knopf-Leiste Klein";
			// Both dimensioning items take a visibility dependency built from 52, while the shape
			// lines further down use 51.
			tableItemRef.VisibilityDependency = new Key16( 52 );
			//
			// SizeRef
			//
			sizeSpecificData = tableItemRef.CreateSizeSpecificDimensioningData( );
			// The first item's size-specific data sets only the shape size id, unlike the second
			// item, which also sets a location type and relative id.
			sizeSpecificData.ShapeSizeId = new Guid( "B9596960-6B6B-4E4B-9A2A-27DF22121EBD" );
			// The size-specific data is attached before any concrete entries, and each object
			// comes from the same item it is added to.
			tableItemRef.AddSizeSpecificDimensioningData( sizeSpecificData );
			// The three concrete entries name grading points KP50_4, KP50_2 and KP50_1, and each
			// also uses its point name as its visibility dependency.
			IConcreteDimensioningData concreteItemDimensioning = tableItemRef.CreateConcreteDimensioningData( );
			concreteItemDimensioning.GradingPointName = "KP50_4";
			concreteItemDimensioning.VisibilityDependency = "KP50_4";
			// Calc modes rise by 8 per entry (140, 148, 156, then 172, 180, 188 in the second
			// item), while every entry shares format 156.
			concreteItemDimensioning.ValueCalcMode = 140;
			concreteItemDimensioning.ValueFormat = 156;
			// concreteItemDimensioning is reused as a variable, so each entry must be added before
			// it is reassigned to a fresh CreateConcreteDimensioningData result.
			tableItemRef.AddDimensioningData( concreteItemDimensioning );
			concreteItemDimensioning = tableItemRef.CreateConcreteDimensioningData( );
			concreteItemDimensioning.GradingPointName = "KP50_2";
			concreteItemDimensioning.VisibilityDependency = "KP50_2";
			concreteItemDimensioning.ValueCalcMode = 148;
			concreteItemDimensioning.ValueFormat = 156;
			tableItemRef.AddDimensioningData( concreteItemDimensioning );
			concreteItemDimensioning = tableItemRef.CreateConcreteDimensioningData( );
			concreteItemDimensioning.GradingPointName = "KP50_1";
			concreteItemDimensioning.VisibilityDependency = "KP50_1";
			concreteItemDimensioning.ValueCalcMode = 156;
			concreteItemDimensioning.ValueFormat = 156;
			tableItemRef.AddDimensioningData( concreteItemDimensioning );
			// tableItemRef is added first and then reassigned below, so later changes to the
			// variable do not touch the item just added.
			tableRefDim.Add( tableItemRef );
			tableItemRef = tableRefDim.CreateItem( );
			tableItemRef.FlagAutoDimensioning = true;
			tableItemRef.Description = "location";
			tableItemRef.ShapeTypeControlId = new Guid( "B9596960-6B6B-4E4B-9A2A-27DF22121EBD" );
			tableItemRef.Description = "Streifen-Knopf-Leiste Klein";
			tableItemRef.VisibilityDependency = new Key16( 52 );
			//
			// LocationRef
			//
			sizeSpecificData = tableItemRef.CreateSizeSpecificDimensioningData( );
			sizeSpecificData.ShapeSizeId = new Guid( "B9596960-6B6B-4E4B-9A2A-27DF22121EBD" );
			// Only this second item carries a part location type (160) and a relative id (218).
			// The bend-1 update below searches for an internal key whose low byte is 218.
			sizeSpecificData.PartLocationType = 160;
			sizeSpecificData.RelativeId = 218;
			tableItemRef.AddSizeSpecificDimensioningData( sizeSpecificData );
			// Second item's entries use grading points HA2, HA1 and HA3 in that order, again with
			// each name as its own visibility dependency.
			concreteItemDimensioning = tableItemRef.CreateConcreteDimensioningData( );
			concreteItemDimensioning.GradingPointName = "HA2";
			concreteItemDimensioning.VisibilityDependency = "HA2";
			concreteItemDimensioning.ValueCalcMode = 172;
			concreteItemDimensioning.ValueFormat = 156;
			tableItemRef.AddDimensioningData( concreteItemDimensioning );
			concreteItemDimensioning = tableItemRef.CreateConcreteDimensioningData( );
			concreteItemDimensioning.GradingPointName = "HA1";
			concreteItemDimensioning.VisibilityDependency = "HA1";
			concreteItemDimensioning.ValueCalcMode = 180;
			concreteItemDimensioning.ValueFormat = 156;
			tableItemRef.AddDimensioningData( concreteItemDimensioning );
			concreteItemDimensioning = tableItemRef.CreateConcreteDimensioningData( );
			concreteItemDimensioning.GradingPointName = "HA3";
			concreteItemDimensioning.VisibilityDependency = "HA3";
			concreteItemDimensioning.ValueCalcMode = 188;
			concreteItemDimensioning.ValueFormat = 156;
			tableItemRef.AddDimensioningData( concreteItemDimensioning );
			// After this Add the dimensioning table has gained exactly two items from this call.
			tableRefDim.Add( tableItemRef );
			//
			//
			var tableRefGradePts = shapeData.Grading.TableGradingPoint;
			ITableItemRefGradingPoint tableItemRefGradePts;
			IGradingPointDependencyRef gradingPointDependencyRef;
			//
			//******************* Table TableItem GradingPoints *************************************
			//
			tableItemRefGradePts = tableRefGradePts.CreateItem( );
			tableItemRefGradePts.Description = "TELROZO";
			// A calc-dependency reference is created from the item, configured, and attached to
			// that same item with AddGradingPointDependendyRef.
			gradingPointDependencyRef = tableItemRefGradePts.GradingPointDependendyRef( GradingPointDependendyKind.CalcDependency );
			gradingPointDependencyRef.Orientation = GradingPointDependencyOrientation.OnBothAxis;
			gradingPointDependencyRef.RelativeId = "KP50_4";
			tableItemRefGradePts.AddGradingPointDependendyRef( gradingPointDependencyRef );
			tableItemRefGradePts.ShapeTypeControlId = new Guid( "B9596960-6B6B-4E4B-9A2A-27DF22121EBD" );
			tableItemRefGradePts.Identifier = "KP50_4";

			// Each grading point item is added to tableRefGradePts after its identifier is set,
			// before the variable is reassigned.
			tableRefGradePts.Add( tableItemRefGradePts );
			tableItemRefGradePts = tableRefGradePts.CreateItem( );
			tableItemRefGradePts.Description = "TELROZO";
			gradingPointDependencyRef = tableItemRefGradePts.GradingPointDependendyRef( GradingPointDependendyKind.CalcDependency );
			gradingPointDependencyRef.Orientation = GradingPointDependencyOrientation.OnBothAxis;
			gradingPointDependencyRef.RelativeId = "KP50_4";
			tableItemRefGradePts.AddGradingPointDependendyRef( gradingPointDependencyRef );
			tableItemRefGradePts.ShapeTypeControlId = new Guid( "B9596960-6B6B-4E4B-9A2A-27DF22121EBD" );
			tableItemRefGradePts.Identifier = "KP50_4";
			tableRefGradePts.Add( tableItemRefGradePts );
			tableItemRefGradePts = tableRefGradePts.CreateItem( );
			tableItemRefGradePts.Description = "location";
			gradingPointDependencyRef = tableItemRefGradePts.GradingPointDependendyRef( GradingPointDependendyKind.CalcDependency );
			gradingPointDependencyRef.Orientation = GradingPointDependencyOrientation.OnBothAxis;
			gradingPointDependencyRef.RelativeId = "HA2";
			tableItemRefGradePts.AddGradingPointDependendyRef( gradingPointDependencyRef );
			tableItemRefGradePts.ShapeTypeControlId = new Guid( "B9596960-6B6B-4E4B-9A2A-27DF22121EBD" );
			tableItemRefGradePts.Identifier = "HA2";
			tableRefGradePts.Add( tableItemRefGradePts );
			tableItemRefGradePts = tableRefGradePts.CreateItem( );
			tableItemRefGradePts.Description = "location";
			gradingPointDependencyRef = tableItemRefGradePts.GradingPointDependendyRef( GradingPointDependendyKind.CalcDependency );
			gradingPointDependencyRef.Orientation = GradingPointDependencyOrientation.OnBothAxis;
			gradingPointDependencyRef.RelativeId = "HA2";
			tableItemRefGradePts.AddGradingPointDependendyRef( gradingPointDependencyRef );
			tableItemRefGradePts.ShapeTypeControlId = new Guid( "B9596960-6B6B-4E4B-9A2A-27DF22121EBD" );
			tableItemRefGradePts.Identifier = "HA2";
			tableRefGradePts.Add( tableItemRefGradePts );
			//
			//
			// Shapes
			//
			//
			IShapeSize foundValueShape = shapeData.ShapeSizes.FirstOrDefault( s => s.Id == new Guid( "B9596960-6B6B-4E4B-9A2A-27DF22121EBD" ) );
			// Reuses the shape size whose Id matches the template GUID; only when none exists is a
			// new one created and marked as the value shape.
			if( foundValueShape == null )
			{
				// The Id is assigned after creation, so the lookup above finds this size on later
				// calls.
				foundValueShape = shapeData.CreateShapeSize( "AutoShapeBox::Biegen" );
				foundValueShape.ValueShape = true;
				foundValueShape.Id = new Guid( "B9596960-6B6B-4E4B-9A2A-27DF22121EBD" );
			}

			// Matches single shapes by MetaData.Key.Key; SetIdentifier below assigns 17176, so
			// after this branch runs the key test sees the new shape.
			if( !foundValueShape.SingleShapes.Any( s => s.MetaData.Key.Key == 17176 ) )
			{
				// The single shape is created from foundValueShape, so the shape size must already
				// exist from the lookup or creation above.
				ISingleShape shapex = shapeData.CreateSingleShape( foundValueShape );
				shapex.CreateShapeElement();
				// SetIdentifier gives the key that both the Any test and the else-branch lookup
				// compare against 17176.
				shapex.SetIdentifier( 17176, 16 );
				shapex.ShapeInputType = ShapeInputType.Angle;
				shapex.MetaData.Description = "TELROZO";
				IShapeElement shapeElement2 = shapex.BaseShapeElement;
				shapeElement2.MirrorType = ShapeMirrorType.NotMirrored;
				// The new base element gets relative ids 160 and 168.
				shapeElement2.AddRelativeId( new Key16( 160 ) );
				shapeElement2.AddRelativeId( new Key16( 168 ) );
				// Two shape lines are added to this shape's own line table, both tied to grading
				// point KP50_4.
				ITableRefShapeLine tableRefShapeLine = shapex.TableShapeLine;
				ITableItemRefShapeLine tableItemRefShapeLine = tableRefShapeLine.CreateItem( );
				tableItemRefShapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.None;
				// Both lines of this new shape share radius and offsets. They differ only in curve
				// type, location and first and second angle offsets (212/224 versus 216/228).
				tableItemRefShapeLine.Radius_UM = 200;
				tableItemRefShapeLine.SecondLengthOffset = 204;
				tableItemRefShapeLine.FirstLengthOffset = 212;
				tableItemRefShapeLine.SecondAngleOffset = 224;
				tableItemRefShapeLine.DashLength = 236;
				tableItemRefShapeLine.DashSpace = 240;
				tableItemRefShapeLine.LineOrder = 0;
				tableItemRefShapeLine.GradingPointName = "KP50_4";
				tableItemRefShapeLine.PenStyleAndLineCap( ).Width = 180;
				tableItemRefShapeLine.LineName = "Streifen-Knopf-Leiste Klein";
				tableItemRefShapeLine.VisibilityDependency = 51;
				tableRefShapeLine.Add( tableItemRefShapeLine );
				tableItemRefShapeLine = tableRefShapeLine.CreateItem( );
				// The second line is an arc placed at the start of the main line; the first line
				// sets no location.
				tableItemRefShapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.Arc;
				tableItemRefShapeLine.LineLocationForMainLine = LineLocation.Start;
				tableItemRefShapeLine.Radius_UM = 200;
				tableItemRefShapeLine.SecondLengthOffset = 204;
				tableItemRefShapeLine.FirstLengthOffset = 216;
				tableItemRefShapeLine.SecondAngleOffset = 228;
				tableItemRefShapeLine.DashLength = 236;
				tableItemRefShapeLine.DashSpace = 240;
				tableItemRefShapeLine.LineOrder = 0;
				tableItemRefShapeLine.GradingPointName = "KP50_4";
				tableItemRefShapeLine.PenStyleAndLineCap( ).Width = 180;
				tableItemRefShapeLine.LineName = "Streifen-Knopf-Leiste Klein";
				tableItemRefShapeLine.VisibilityDependency = 51;
				tableRefShapeLine.Add( tableItemRefShapeLine );
			}
			else
			{
				// Shape with refguid::17176 found.
				ISingleShape singleShapeBend1 = foundValueShape.SingleShapes.FirstOrDefault( s => s.MetaData.Key.Key == 17176 );
				// Found by the same key test that made the if-branch skip, so this runs only when
				// a shape keyed 17176 already exists.
				IShapeElement shapeElement3 = singleShapeBend1.BaseShapeElement;
				// Takes the first internal key whose value mod 256 is 218. For example, 474
				// matches because 474 % 256 = 218, while 475 gives 219 and does not.
				Key16 relativeIdShapeBend1 = shapeElement3.GetShapeElementInternalData().FirstOrDefault( ri => ri.Key % 256 == 218 );
				// Creates a relative dimension from a new key built from 200 to the key found
				// above, passing true as the third argument.
				shapeElement3.CreateRelativeDim( new Key16( 200 ),
					relativeIdShapeBend1, true );
				// Adds relative id 188 on top of the ids the existing element already holds.
				shapeElement3.AddRelativeId( new Key16( 188 ) );
				ITableRefShapeLine tableRefShapeLine2 = singleShapeBend1.TableShapeLine;
				ITableItemRefShapeLine tableItemRefShapeLine2 = tableRefShapeLine2.CreateItem( );
				// The existing-shape lines use radius 204 and second length offset 208, and the
				// arc sits at the center rather than the start.
				tableItemRefShapeLine2.ShapeCurveTypeForMainLine = ShapeCurveType.None;
				tableItemRefShapeLine2.Radius_UM = 204;
				tableItemRefShapeLine2.SecondLengthOffset = 208;
				tableItemRefShapeLine2.FirstLengthOffset = 216;
				tableItemRefShapeLine2.SecondAngleOffset = 228;
				tableItemRefShapeLine2.DashLength = 236;
				tableItemRefShapeLine2.DashSpace = 240;
				tableItemRefShapeLine2.LineOrder = 0;
				tableItemRefShapeLine2.GradingPointName = "KP50_4";
				tableItemRefShapeLine2.PenStyleAndLineCap( ).Width = 180;
				tableItemRefShapeLine2.LineName = "Streifen-Knopf-Leiste Klein";
				tableItemRefShapeLine2.VisibilityDependency = 51;
				tableRefShapeLine2.Add( tableItemRefShapeLine2 );
				tableItemRefShapeLine2 = tableRefShapeLine2.CreateItem( );
				tableItemRefShapeLine2.ShapeCurveTypeForMainLine = ShapeCurveType.Arc;
				tableItemRefShapeLine2.LineLocationForMainLine = LineLocation.Center;
				tableItemRefShapeLine2.Radius_UM = 204;
				tableItemRefShapeLine2.SecondLengthOffset = 208;
				tableItemRefShapeLine2.FirstLengthOffset = 216;
				tableItemRefShapeLine2.SecondAngleOffset = 228;
				tableItemRefShapeLine2.DashLength = 236;
				tableItemRefShapeLine2.DashSpace = 240;
				tableItemRefShapeLine2.LineOrder = 0;
				tableItemRefShapeLine2.GradingPointName = "KP50_4";
				tableItemRefShapeLine2.PenStyleAndLineCap( ).Width = 180;
				tableItemRefShapeLine2.LineName = "Streifen-Knopf-Leiste Klein";
				tableItemRefShapeLine2.VisibilityDependency = 51;
				tableRefShapeLine2.Add( tableItemRefShapeLine2 );
			}
			//
			//  shape 2
			//
			if( !foundValueShape.SingleShapes.Any( s => s.MetaData.Key.Key == 17180 ) )
			{
				// Runs only when no single shape keyed 17180 exists; the new shape is placed in
				// the same value shape size as the first.
				ISingleShape shapex2 = shapeData.CreateSingleShape( foundValueShape );
				shapex2.CreateShapeElement();
				shapex2.SetIdentifier( 17180, 16 );
				shapex2.ShapeInputType = ShapeInputType.Angle;
				shapex2.MetaData.Description = "location";
				IShapeElement shapeElement5 = shapex2.BaseShapeElement;
				shapeElement5.MirrorType = ShapeMirrorType.NotMirrored;
				// The new element gets relative ids 232 and 240, and its lines follow grading
				// point HA2.
				shapeElement5.AddRelativeId( new Key16( 232 ) );
				shapeElement5.AddRelativeId( new Key16( 240 ) );
				ITableRefShapeLine tableRefShapeLine3 = shapex2.TableShapeLine;
				ITableItemRefShapeLine tableItemRefShapeLine3 = tableRefShapeLine3.CreateItem( );
				tableItemRefShapeLine3.ShapeCurveTypeForMainLine = ShapeCurveType.None;
				tableItemRefShapeLine3.Radius_UM = 244;
				tableItemRefShapeLine3.SecondLengthOffset = 248;
				tableItemRefShapeLine3.FirstLengthOffset = 256;
				tableItemRefShapeLine3.SecondAngleOffset = 268;
				tableItemRefShapeLine3.DashLength = 276;
				tableItemRefShapeLine3.DashSpace = 280;
				tableItemRefShapeLine3.LineOrder = 0;
				tableItemRefShapeLine3.GradingPointName = "HA2";
				tableItemRefShapeLine3.PenStyleAndLineCap( ).Width = 180;
				tableItemRefShapeLine3.LineName = "Streifen-Knopf-Leiste Klein";
				tableItemRefShapeLine3.VisibilityDependency = 51;
				tableRefShapeLine3.Add( tableItemRefShapeLine3 );
				tableItemRefShapeLine3 = tableRefShapeLine3.CreateItem( );
				tableItemRefShapeLine3.ShapeCurveTypeForMainLine = ShapeCurveType.None;
				// Both lines of the new second shape have no curve; the second one is placed at
				// the end of the main line.
				tableItemRefShapeLine3.LineLocationForMainLine = LineLocation.End;
				tableItemRefShapeLine3.Radius_UM = 244;
				tableItemRefShapeLine3.SecondLengthOffset = 248;
				tableItemRefShapeLine3.FirstLengthOffset = 256;
				tableItemRefShapeLine3.SecondAngleOffset = 268;
				tableItemRefShapeLine3.DashLength = 276;
				tableItemRefShapeLine3.DashSpace = 280;
				tableItemRefShapeLine3.LineOrder = 0;
				tableItemRefShapeLine3.GradingPointName = "HA2";
				tableItemRefShapeLine3.PenStyleAndLineCap( ).Width = 180;
				tableItemRefShapeLine3.LineName = "Streifen-Knopf-Leiste Klein";
				tableItemRefShapeLine3.VisibilityDependency = 51;
				tableRefShapeLine3.Add( tableItemRefShapeLine3 );
				// Returning here skips the code below, which is meant only for a shape keyed 17180
				// that already existed before this call.
				return;
			}

			// shape guid: 17180 found, get/find the actual values.
			ISingleShape singleShapeBend2 = foundValueShape.SingleShapes.FirstOrDefault( s => s.MetaData.Key.Key == 17180 );
			// Reached only when a shape keyed 17180 was already present, so the lookup uses the
			// same key as the Any test above.
			IShapeElement shapeElement6 = singleShapeBend2.BaseShapeElement;
			// Selects the first internal key whose low byte is 180. For example, 436 % 256 = 180
			// matches.
			Key16 relativeIdShapeBend2 = shapeElement6.GetShapeElementInternalData().FirstOrDefault( rid => rid.Key % 256 == 180 );
			// Adds a relative dimension from a key built from 188 to the key found above, as in
			// the first shape's update.
			shapeElement6.CreateRelativeDim( new Key16( 188 ),
				relativeIdShapeBend2, true );
			// Adds relative id 196 to the existing second shape.
			shapeElement6.AddRelativeId( new Key16( 196 ) );
			ITableRefShapeLine tableRefShapeLine4 = singleShapeBend2.TableShapeLine;
			ITableItemRefShapeLine tableItemRefShapeLine4 = tableRefShapeLine4.CreateItem( );
			tableItemRefShapeLine4.ShapeCurveTypeForMainLine = ShapeCurveType.None;
			tableItemRefShapeLine4.Radius_UM = 244;
			tableItemRefShapeLine4.SecondLengthOffset = 248;
			tableItemRefShapeLine4.FirstLengthOffset = 256;
			tableItemRefShapeLine4.SecondAngleOffset = 268;
			tableItemRefShapeLine4.DashLength = 276;
			tableItemRefShapeLine4.DashSpace = 280;
			tableItemRefShapeLine4.LineOrder = 0;
			tableItemRefShapeLine4.GradingPointName = "HA2";
			tableItemRefShapeLine4.PenStyleAndLineCap( ).Width = 180;
			tableItemRefShapeLine4.LineName = "Streifen-Knopf-Leiste Klein";
			tableItemRefShapeLine4.VisibilityDependency = 51;
			tableRefShapeLine4.Add( tableItemRefShapeLine4 );
			tableItemRefShapeLine4 = tableRefShapeLine4.CreateItem( );
			// The final line of the existing second shape is an arc at the end of the main line,
			// sharing every other value with the line before it.
			tableItemRefShapeLine4.ShapeCurveTypeForMainLine = ShapeCurveType.Arc;
			tableItemRefShapeLine4.LineLocationForMainLine = LineLocation.End;
			tableItemRefShapeLine4.Radius_UM = 244;
			tableItemRefShapeLine4.SecondLengthOffset = 248;
			tableItemRefShapeLine4.FirstLengthOffset = 256;
			tableItemRefShapeLine4.SecondAngleOffset = 268;
			tableItemRefShapeLine4.DashLength = 276;
			tableItemRefShapeLine4.DashSpace = 280;
			tableItemRefShapeLine4.LineOrder = 0;
			tableItemRefShapeLine4.GradingPointName = "HA2";
			tableItemRefShapeLine4.PenStyleAndLineCap( ).Width = 180;
			tableItemRefShapeLine4.LineName = "Streifen-Knopf-Leiste Klein";
			tableItemRefShapeLine4.VisibilityDependency = 51;
			tableRefShapeLine4.Add( tableItemRefShapeLine4 );
		}
	}
}
