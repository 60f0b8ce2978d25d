/*
 * Fills an IShapeData with one fixed template. It selects a size id, appends nine dimensioning
 * entries and twelve grading points to the grading tables, makes sure a shape size with that id
 * exists, then builds or extends two flat shapes inside that size. The class holds no state, so
 * the whole job is one call to SetTemplateData: grading tables first, shapes second. The parts are
 * tied together by Key16 values: grading point keys reappear as dimensioning Dimensioning and Tol
 * values and as shape line Colintp values. For each of the two shapes, a check on one metadata key
 * decides between creating a new shape and adding points and lines to a shape found under another
 * key; the second creation path returns early.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Data.Templates
{
  /// <summary>
  /// The GuidAttribute from System.Runtime.InteropServices fixes the identifier that Type.GUID
  /// reports for this class, so the value stays the same from build to build instead of being
  /// generated from the type.
  /// </summary>
  [Guid("d3ebdb74-c807-4923-9d95-242f6814a105")]
  public sealed class TelrozoTemplateSetter57 : ITelrozoTemplateSetter
  {
    /// <summary>
    /// Changes shapeData in place and returns nothing. The steps run in a fixed order: set the
    /// selected size id, fill the dimensioning table, fill the grading point table, find or create
    /// the shape size, handle the first shape, then handle the second. Nothing checks shapeData or
    /// its Grading for null, so a null there throws when the first statement runs.
    /// </summary>
    public void SetTemplateData(IShapeData shapeData)
    {
      // The same GUID string tags every dimensioning item's size-specific data and is the id the
      // shape size lookup searches for further down. Changing it in one place without the others
      // would make them refer to different sizes.
      shapeData.Grading.SelectedShapeSizeId = Guid.Parse( "dc00ef80-3ec3-11d3-8c81-00a0247863c3" );

      // Each of the nine entries below is made the same way: NewItemRef creates it, its fields and
      // nested data are set, and only then is it passed to Add.
      ITableRefDimensioning tableRefDimensioning = shapeData.Grading.TableDimensioning;
      {
        // Entries come in two groups by DisplayValue, 40299 or 40307. The same two values are the
        // Dimensioning of the grading points (six each) and the Angle of the two shapes built
        // later.
        ITableItemRefDimensioning tableItemRefDimensioning = tableRefDimensioning.NewItemRef();
        {
          // (0U | (1U << 0)) is 0 | 1 = 1, and 1 != 0 is true, so this only sets Checked to true.
          tableItemRefDimensioning.Checked = ( 0U | ( 1U << 0 ) ) != 0;
          tableItemRefDimensioning.DisplayValue = new Key16( 40299 );
          tableItemRefDimensioning.TypeId = Guid.Parse( "00000000-0000-0000-0000-000000000000" );
          tableItemRefDimensioning.Key = new Key16( 43606 );
          // Every entry sets exactly one of LockedKey or ReferenceKey, never both. This entry and
          // the next use LockedKey with the same key value.
          tableItemRefDimensioning.LockedKey = new Nullable<Key16>( new Key16( 65535 ) );
          {
            // Read, edit, write back: the size-specific data is fetched, given the shared size id,
            // and handed back through SetSizeSpecificDimensioningData. The edit reaches the item
            // through an explicit call rather than depending on the fetched object being live. new
            // Guid(string) parses the same format as Guid.Parse, so this id equals the one used
            // above.
            ISizeSpecificDimensioningData sizeSpecificDimensioningData = tableItemRefDimensioning.GetSizeSpecificDimensioningData();
            sizeSpecificDimensioningData.ShapeSizeId = new Guid( "dc00ef80-3ec3-11d3-8c81-00a0247863c3" );
            tableItemRefDimensioning.SetSizeSpecificDimensioningData( sizeSpecificDimensioningData );
          }
          {
            // Same read, edit, write pattern through the ConcreteDimensioningData property.
            // Dimensioning 51218 and Tol 51453 are the keys of two grading points added below that
            // name each other as partners, so this entry is tied to that pair.
            IConcreteDimensioningData concreteDimensioningData = tableItemRefDimensioning.ConcreteDimensioningData;
            concreteDimensioningData.Dimensioning = new Key16( 51218 );
            concreteDimensioningData.Tol = new Key16( 51453 );
            // The int 0 is promoted to double, and 0.0 / 3600.0 = 0.0, so both tolerances are
            // zero. A non-zero numerator n would store n / 3600, for example 1800 gives 0.5.
            concreteDimensioningData.TolInc = ( 0 / 3600D );
            concreteDimensioningData.TolDec = ( 0 / 3600D );
            tableItemRefDimensioning.ConcreteDimensioningData = concreteDimensioningData;
          }
        }
        // The local variable is reassigned for the next entry straight after this, so the item has
        // to be added here; otherwise this method holds no further reference to it.
        tableRefDimensioning.Add( tableItemRefDimensioning );

        // Mirrors the first entry for the 40307 group. Dimensioning 51227 and Tol 51462 are the
        // other grading point pair on that side.
        tableItemRefDimensioning = tableRefDimensioning.NewItemRef();
        {
          // 5U | 1U is binary 101 | 001 = 101, which is 5 and not zero, so Checked is true.
          // Because 1U << 0 always sets bit 0, any left operand here gives true.
          tableItemRefDimensioning.Checked = ( 5U | ( 1U << 0 ) ) != 0;
          tableItemRefDimensioning.DisplayValue = new Key16( 40307 );
          tableItemRefDimensioning.TypeId = Guid.Parse( "00000000-0000-0000-0000-000000000000" );
          tableItemRefDimensioning.Key = new Key16( 37449 );
          tableItemRefDimensioning.LockedKey = new Nullable<Key16>( new Key16( 65535 ) );
          {
            ISizeSpecificDimensioningData sizeSpecificDimensioningData = tableItemRefDimensioning.GetSizeSpecificDimensioningData();
            sizeSpecificDimensioningData.ShapeSizeId = new Guid( "dc00ef80-3ec3-11d3-8c81-00a0247863c3" );
            tableItemRefDimensioning.SetSizeSpecificDimensioningData( sizeSpecificDimensioningData );
          }
          {
            IConcreteDimensioningData concreteDimensioningData = tableItemRefDimensioning.ConcreteDimensioningData;
            concreteDimensioningData.Dimensioning = new Key16( 51227 );
            concreteDimensioningData.Tol = new Key16( 51462 );
            concreteDimensioningData.TolInc = ( 0 / 3600D );
            concreteDimensioningData.TolDec = ( 0 / 3600D );
            tableItemRefDimensioning.ConcreteDimensioningData = concreteDimensioningData;
          }
        }
        tableRefDimensioning.Add( tableItemRefDimensioning );

        // This entry leaves Checked alone, so it keeps whatever value NewItemRef gave it, and it
        // uses ReferenceKey instead of LockedKey.
        tableItemRefDimensioning = tableRefDimensioning.NewItemRef();
        {
          tableItemRefDimensioning.DisplayValue = new Key16( 40299 );
          tableItemRefDimensioning.TypeId = Guid.Parse( "00000000-0000-0000-0000-000000000000" );
          tableItemRefDimensioning.Key = new Key16( 52746 );
          tableItemRefDimensioning.ReferenceKey = new Nullable<Key16>( new Key16( 33001 ) );
          {
            ISizeSpecificDimensioningData sizeSpecificDimensioningData = tableItemRefDimensioning.GetSizeSpecificDimensioningData();
            sizeSpecificDimensioningData.ShapeSizeId = new Guid( "dc00ef80-3ec3-11d3-8c81-00a0247863c3" );
            tableItemRefDimensioning.SetSizeSpecificDimensioningData( sizeSpecificDimensioningData );
          }
          {
            // Tol 51218 reuses a grading point key that is also the first entry's Dimensioning, so
            // two entries point at that point.
            IConcreteDimensioningData concreteDimensioningData = tableItemRefDimensioning.ConcreteDimensioningData;
            concreteDimensioningData.Dimensioning = new Key16( 35441 );
            concreteDimensioningData.Tol = new Key16( 51218 );
            concreteDimensioningData.TolInc = ( 0 / 3600D );
            concreteDimensioningData.TolDec = ( 0 / 3600D );
            tableItemRefDimensioning.ConcreteDimensioningData = concreteDimensioningData;
          }
        }
        tableRefDimensioning.Add( tableItemRefDimensioning );

        // Pairs with the previous entry on the 40307 side. It uses the same ReferenceKey 33001,
        // and its Tol 51227 matches the second entry's Dimensioning.
        tableItemRefDimensioning = tableRefDimensioning.NewItemRef();
        {
          tableItemRefDimensioning.DisplayValue = new Key16( 40307 );
          tableItemRefDimensioning.TypeId = Guid.Parse( "00000000-0000-0000-0000-000000000000" );
          tableItemRefDimensioning.Key = new Key16( 52757 );
          tableItemRefDimensioning.ReferenceKey = new Nullable<Key16>( new Key16( 33001 ) );
          {
            ISizeSpecificDimensioningData sizeSpecificDimensioningData = tableItemRefDimensioning.GetSizeSpecificDimensioningData();
            sizeSpecificDimensioningData.ShapeSizeId = new Guid( "dc00ef80-3ec3-11d3-8c81-00a0247863c3" );
            tableItemRefDimensioning.SetSizeSpecificDimensioningData( sizeSpecificDimensioningData );
          }
          {
            IConcreteDimensioningData concreteDimensioningData = tableItemRefDimensioning.ConcreteDimensioningData;
            concreteDimensioningData.Dimensioning = new Key16( 35486 );
            concreteDimensioningData.Tol = new Key16( 51227 );
            concreteDimensioningData.TolInc = ( 0 / 3600D );
            concreteDimensioningData.TolDec = ( 0 / 3600D );
            tableItemRefDimensioning.ConcreteDimensioningData = concreteDimensioningData;
          }
        }
        tableRefDimensioning.Add( tableItemRefDimensioning );

        // Dimensioning 36201 and Tol 36210 are a grading point pair on the 40307 side. The same
        // keys are the Colintp of the second shape's first and third lines.
        tableItemRefDimensioning = tableRefDimensioning.NewItemRef();
        {
          tableItemRefDimensioning.Checked = ( 5U | ( 1U << 0 ) ) != 0;
          tableItemRefDimensioning.DisplayValue = new Key16( 40307 );
          tableItemRefDimensioning.TypeId = Guid.Parse( "00000000-0000-0000-0000-000000000000" );
          tableItemRefDimensioning.Key = new Key16( 52441 );
          tableItemRefDimensioning.ReferenceKey = new Nullable<Key16>( new Key16( 40690 ) );
          {
            ISizeSpecificDimensioningData sizeSpecificDimensioningData = tableItemRefDimensioning.GetSizeSpecificDimensioningData();
            sizeSpecificDimensioningData.ShapeSizeId = new Guid( "dc00ef80-3ec3-11d3-8c81-00a0247863c3" );
            tableItemRefDimensioning.SetSizeSpecificDimensioningData( sizeSpecificDimensioningData );
          }
          {
            // 36201 appears again as a Tol in the eighth entry and as the Dimensioning of the
            // ninth, so renaming that grading point touches all three entries.
            IConcreteDimensioningData concreteDimensioningData = tableItemRefDimensioning.ConcreteDimensioningData;
            concreteDimensioningData.Dimensioning = new Key16( 36201 );
            concreteDimensioningData.Tol = new Key16( 36210 );
            concreteDimensioningData.TolInc = ( 0 / 3600D );
            concreteDimensioningData.TolDec = ( 0 / 3600D );
            tableItemRefDimensioning.ConcreteDimensioningData = concreteDimensioningData;
          }
        }
        tableRefDimensioning.Add( tableItemRefDimensioning );

        // The 40299 counterpart of the previous entry. Dimensioning 36165 and Tol 36156 are the
        // pair used as Colintp by the first shape's first and third lines.
        tableItemRefDimensioning = tableRefDimensioning.NewItemRef();
        {
          tableItemRefDimensioning.Checked = ( 0U | ( 1U << 0 ) ) != 0;
          tableItemRefDimensioning.DisplayValue = new Key16( 40299 );
          tableItemRefDimensioning.TypeId = Guid.Parse( "00000000-0000-0000-0000-000000000000" );
          tableItemRefDimensioning.Key = new Key16( 52768 );
          tableItemRefDimensioning.ReferenceKey = new Nullable<Key16>( new Key16( 50646 ) );
          {
            ISizeSpecificDimensioningData sizeSpecificDimensioningData = tableItemRefDimensioning.GetSizeSpecificDimensioningData();
            sizeSpecificDimensioningData.ShapeSizeId = new Guid( "dc00ef80-3ec3-11d3-8c81-00a0247863c3" );
            tableItemRefDimensioning.SetSizeSpecificDimensioningData( sizeSpecificDimensioningData );
          }
          {
            IConcreteDimensioningData concreteDimensioningData = tableItemRefDimensioning.ConcreteDimensioningData;
            concreteDimensioningData.Dimensioning = new Key16( 36165 );
            concreteDimensioningData.Tol = new Key16( 36156 );
            concreteDimensioningData.TolInc = ( 0 / 3600D );
            concreteDimensioningData.TolDec = ( 0 / 3600D );
            tableItemRefDimensioning.ConcreteDimensioningData = concreteDimensioningData;
          }
        }
        tableRefDimensioning.Add( tableItemRefDimensioning );

        // Uses LockedKey, like the first two entries, and writes its concrete dimensioning data
        // twice in the block below.
        tableItemRefDimensioning = tableRefDimensioning.NewItemRef();
        {
          tableItemRefDimensioning.DisplayValue = new Key16( 40299 );
          tableItemRefDimensioning.TypeId = Guid.Parse( "00000000-0000-0000-0000-000000000000" );
          tableItemRefDimensioning.Key = new Key16( 44754 );
          tableItemRefDimensioning.LockedKey = new Nullable<Key16>( new Key16( 38327 ) );
          {
            ISizeSpecificDimensioningData sizeSpecificDimensioningData = tableItemRefDimensioning.GetSizeSpecificDimensioningData();
            sizeSpecificDimensioningData.ShapeSizeId = new Guid( "dc00ef80-3ec3-11d3-8c81-00a0247863c3" );
            tableItemRefDimensioning.SetSizeSpecificDimensioningData( sizeSpecificDimensioningData );
          }
          {
            IConcreteDimensioningData concreteDimensioningData = tableItemRefDimensioning.ConcreteDimensioningData;
            // Dimensioning 51453 is the partner key of the 51218 point, and Tol 36165 repeats the
            // previous entry's Dimensioning.
            concreteDimensioningData.Dimensioning = new Key16( 51453 );
            concreteDimensioningData.Tol = new Key16( 36165 );
            concreteDimensioningData.TolInc = ( 0 / 3600D );
            concreteDimensioningData.TolDec = ( 0 / 3600D );
            tableItemRefDimensioning.ConcreteDimensioningData = concreteDimensioningData;

            // The second write keeps Dimensioning 51453 but changes Tol from 36165 to 36147. The
            // ConcreteDimensioningData setter decides whether the item ends up with one record or
            // two, so keep both writes and their order as they are.
            concreteDimensioningData = tableItemRefDimensioning.ConcreteDimensioningData;
            concreteDimensioningData.Dimensioning = new Key16( 51453 );
            concreteDimensioningData.Tol = new Key16( 36147 );
            concreteDimensioningData.TolInc = ( 0 / 3600D );
            concreteDimensioningData.TolDec = ( 0 / 3600D );
            tableItemRefDimensioning.ConcreteDimensioningData = concreteDimensioningData;
          }
        }
        tableRefDimensioning.Add( tableItemRefDimensioning );

        // 40307 side with ReferenceKey 50767. Like the seventh entry it writes concrete data
        // twice, first with Tol 36201 and then with Tol 36183.
        tableItemRefDimensioning = tableRefDimensioning.NewItemRef();
        {
          tableItemRefDimensioning.DisplayValue = new Key16( 40307 );
          tableItemRefDimensioning.TypeId = Guid.Parse( "00000000-0000-0000-0000-000000000000" );
          tableItemRefDimensioning.Key = new Key16( 52779 );
          tableItemRefDimensioning.ReferenceKey = new Nullable<Key16>( new Key16( 50767 ) );
          {
            ISizeSpecificDimensioningData sizeSpecificDimensioningData = tableItemRefDimensioning.GetSizeSpecificDimensioningData();
            sizeSpecificDimensioningData.ShapeSizeId = new Guid( "dc00ef80-3ec3-11d3-8c81-00a0247863c3" );
            tableItemRefDimensioning.SetSizeSpecificDimensioningData( sizeSpecificDimensioningData );
          }
          {
            IConcreteDimensioningData concreteDimensioningData = tableItemRefDimensioning.ConcreteDimensioningData;
            concreteDimensioningData.Dimensioning = new Key16( 51227 );
            concreteDimensioningData.Tol = new Key16( 36201 );
            concreteDimensioningData.TolInc = ( 0 / 3600D );
            concreteDimensioningData.TolDec = ( 0 / 3600D );
            tableItemRefDimensioning.ConcreteDimensioningData = concreteDimensioningData;

            // Same Dimensioning 51227 as the first write; only Tol changes to 36183, the key of
            // another 40307-side grading point.
            concreteDimensioningData = tableItemRefDimensioning.ConcreteDimensioningData;
            concreteDimensioningData.Dimensioning = new Key16( 51227 );
            concreteDimensioningData.Tol = new Key16( 36183 );
            concreteDimensioningData.TolInc = ( 0 / 3600D );
            concreteDimensioningData.TolDec = ( 0 / 3600D );
            tableItemRefDimensioning.ConcreteDimensioningData = concreteDimensioningData;
          }
        }
        tableRefDimensioning.Add( tableItemRefDimensioning );

        // The last entry: Checked is true, it uses LockedKey, and its Dimensioning 36201 and Tol
        // 36183 repeat the pairing the eighth entry's second write ends with.
        tableItemRefDimensioning = tableRefDimensioning.NewItemRef();
        {
          tableItemRefDimensioning.Checked = ( 5U | ( 1U << 0 ) ) != 0;
          tableItemRefDimensioning.DisplayValue = new Key16( 40307 );
          tableItemRefDimensioning.TypeId = Guid.Parse( "00000000-0000-0000-0000-000000000000" );
          tableItemRefDimensioning.Key = new Key16( 47844 );
          tableItemRefDimensioning.LockedKey = new Nullable<Key16>( new Key16( 39616 ) );
          {
            ISizeSpecificDimensioningData sizeSpecificDimensioningData = tableItemRefDimensioning.GetSizeSpecificDimensioningData();
            sizeSpecificDimensioningData.ShapeSizeId = new Guid( "dc00ef80-3ec3-11d3-8c81-00a0247863c3" );
            tableItemRefDimensioning.SetSizeSpecificDimensioningData( sizeSpecificDimensioningData );
          }
          {
            IConcreteDimensioningData concreteDimensioningData = tableItemRefDimensioning.ConcreteDimensioningData;
            concreteDimensioningData.Dimensioning = new Key16( 36201 );
            concreteDimensioningData.Tol = new Key16( 36183 );
            concreteDimensioningData.TolInc = ( 0 / 3600D );
            concreteDimensioningData.TolDec = ( 0 / 3600D );
            tableItemRefDimensioning.ConcreteDimensioningData = concreteDimensioningData;
          }
        }
        tableRefDimensioning.Add( tableItemRefDimensioning );
      }

      // Twelve grading points in six pairs. Each point's relative dependency names the other point
      // of its pair, 36156 with 36165, 36138 with 36147, 36201 with 36210, 36183 with 36192, 51218
      // with 51453, and 51227 with 51462. The first three keys of each pair set fall under
      // Dimensioning 40299 or 40307 as set per point.
      ITableRefGradingPoint tableRefGradingPoint = shapeData.Grading.TableGradingPoint;
      {
        // In each point block, Dimensioning is set first, then the dependency is edited, then
        // TypeId and Key are set, and Add comes last with everything filled in.
        ITableItemRefGradingPoint tableItemRefGradingPoint = tableRefGradingPoint.NewItemRef();
        tableItemRefGradingPoint.Dimensioning = new Key16( 40299 );
        {
          // GetGradingPointDependencyRef(Relative) fetches the relative dependency. It is set to
          // the horizontal axis with the partner key, then passed back with
          // SetGradingPointDependencyRef, the same read, edit, write shape as the dimensioning
          // data.
          IGradingPointDependencyRef gradingPointDependencyRef = tableItemRefGradingPoint.GetGradingPointDependencyRef( GradingPointDependendyKind.Relative );
          gradingPointDependencyRef.Orientation = GradingPointDependencyOrientation.OnHorizontalAxis;
          gradingPointDependencyRef.KindPositionGradingPoint = new Nullable<Key16>( new Key16( 36165 ) );
          tableItemRefGradingPoint.SetGradingPointDependencyRef( gradingPointDependencyRef );
        }
        tableItemRefGradingPoint.TypeId = Guid.Parse( "00000000-0000-0000-0000-000000000000" );
        // Key 36156 is named by its partner 36165, by the sixth dimensioning entry's Tol, and by
        // the first shape's first line as Colintp. Changing it means changing all of those.
        tableItemRefGradingPoint.Key = new Key16( 36156 );
        tableRefGradingPoint.Add( tableItemRefGradingPoint );

        // 36138 depends on 36147 and is the Colintp of the first shape's fifth line.
        tableItemRefGradingPoint = tableRefGradingPoint.NewItemRef();
        tableItemRefGradingPoint.Dimensioning = new Key16( 40299 );
        {
          IGradingPointDependencyRef gradingPointDependencyRef = tableItemRefGradingPoint.GetGradingPointDependencyRef( GradingPointDependendyKind.Relative );
          gradingPointDependencyRef.Orientation = GradingPointDependencyOrientation.OnHorizontalAxis;
          gradingPointDependencyRef.KindPositionGradingPoint = new Nullable<Key16>( new Key16( 36147 ) );
          tableItemRefGradingPoint.SetGradingPointDependencyRef( gradingPointDependencyRef );
        }
        tableItemRefGradingPoint.TypeId = Guid.Parse( "00000000-0000-0000-0000-000000000000" );
        tableItemRefGradingPoint.Key = new Key16( 36138 );
        tableRefGradingPoint.Add( tableItemRefGradingPoint );

        // Closes the 36156 pair from the other side. 36165 is also the Colintp of the first
        // shape's third line and a Tol of the seventh dimensioning entry.
        tableItemRefGradingPoint = tableRefGradingPoint.NewItemRef();
        tableItemRefGradingPoint.Dimensioning = new Key16( 40299 );
        {
          IGradingPointDependencyRef gradingPointDependencyRef = tableItemRefGradingPoint.GetGradingPointDependencyRef( GradingPointDependendyKind.Relative );
          gradingPointDependencyRef.Orientation = GradingPointDependencyOrientation.OnHorizontalAxis;
          gradingPointDependencyRef.KindPositionGradingPoint = new Nullable<Key16>( new Key16( 36156 ) );
          tableItemRefGradingPoint.SetGradingPointDependencyRef( gradingPointDependencyRef );
        }
        tableItemRefGradingPoint.TypeId = Guid.Parse( "00000000-0000-0000-0000-000000000000" );
        tableItemRefGradingPoint.Key = new Key16( 36165 );
        tableRefGradingPoint.Add( tableItemRefGradingPoint );

        // 36147 points back at 36138, is the first shape's sixth line Colintp, and is the Tol of
        // the seventh entry's second concrete data write.
        tableItemRefGradingPoint = tableRefGradingPoint.NewItemRef();
        tableItemRefGradingPoint.Dimensioning = new Key16( 40299 );
        {
          IGradingPointDependencyRef gradingPointDependencyRef = tableItemRefGradingPoint.GetGradingPointDependencyRef( GradingPointDependendyKind.Relative );
          gradingPointDependencyRef.Orientation = GradingPointDependencyOrientation.OnHorizontalAxis;
          gradingPointDependencyRef.KindPositionGradingPoint = new Nullable<Key16>( new Key16( 36138 ) );
          tableItemRefGradingPoint.SetGradingPointDependencyRef( gradingPointDependencyRef );
        }
        tableItemRefGradingPoint.TypeId = Guid.Parse( "00000000-0000-0000-0000-000000000000" );
        tableItemRefGradingPoint.Key = new Key16( 36147 );
        tableRefGradingPoint.Add( tableItemRefGradingPoint );

        // The first point on the 40307 side. The four points from here on are the Colintp targets
        // of the second shape's lines.
        tableItemRefGradingPoint = tableRefGradingPoint.NewItemRef();
        tableItemRefGradingPoint.Dimensioning = new Key16( 40307 );
        {
          IGradingPointDependencyRef gradingPointDependencyRef = tableItemRefGradingPoint.GetGradingPointDependencyRef( GradingPointDependendyKind.Relative );
          gradingPointDependencyRef.Orientation = GradingPointDependencyOrientation.OnHorizontalAxis;
          gradingPointDependencyRef.KindPositionGradingPoint = new Nullable<Key16>( new Key16( 36210 ) );
          tableItemRefGradingPoint.SetGradingPointDependencyRef( gradingPointDependencyRef );
        }
        tableItemRefGradingPoint.TypeId = Guid.Parse( "00000000-0000-0000-0000-000000000000" );
        tableItemRefGradingPoint.Key = new Key16( 36201 );
        tableRefGradingPoint.Add( tableItemRefGradingPoint );

        // 36183 depends on 36192. It is used as Tol by the eighth and ninth dimensioning entries
        // and as Colintp of the second shape's fifth line.
        tableItemRefGradingPoint = tableRefGradingPoint.NewItemRef();
        tableItemRefGradingPoint.Dimensioning = new Key16( 40307 );
        {
          IGradingPointDependencyRef gradingPointDependencyRef = tableItemRefGradingPoint.GetGradingPointDependencyRef( GradingPointDependendyKind.Relative );
          gradingPointDependencyRef.Orientation = GradingPointDependencyOrientation.OnHorizontalAxis;
          gradingPointDependencyRef.KindPositionGradingPoint = new Nullable<Key16>( new Key16( 36192 ) );
          tableItemRefGradingPoint.SetGradingPointDependencyRef( gradingPointDependencyRef );
        }
        tableItemRefGradingPoint.TypeId = Guid.Parse( "00000000-0000-0000-0000-000000000000" );
        tableItemRefGradingPoint.Key = new Key16( 36183 );
        tableRefGradingPoint.Add( tableItemRefGradingPoint );

        // 36210 closes the 36201 pair and is the Tol of the fifth dimensioning entry.
        tableItemRefGradingPoint = tableRefGradingPoint.NewItemRef();
        tableItemRefGradingPoint.Dimensioning = new Key16( 40307 );
        {
          IGradingPointDependencyRef gradingPointDependencyRef = tableItemRefGradingPoint.GetGradingPointDependencyRef( GradingPointDependendyKind.Relative );
          gradingPointDependencyRef.Orientation = GradingPointDependencyOrientation.OnHorizontalAxis;
          gradingPointDependencyRef.KindPositionGradingPoint = new Nullable<Key16>( new Key16( 36201 ) );
          tableItemRefGradingPoint.SetGradingPointDependencyRef( gradingPointDependencyRef );
        }
        tableItemRefGradingPoint.TypeId = Guid.Parse( "00000000-0000-0000-0000-000000000000" );
        tableItemRefGradingPoint.Key = new Key16( 36210 );
        tableRefGradingPoint.Add( tableItemRefGradingPoint );

        // 36192 closes the 36183 pair and is the Colintp of the second shape's last line.
        tableItemRefGradingPoint = tableRefGradingPoint.NewItemRef();
        tableItemRefGradingPoint.Dimensioning = new Key16( 40307 );
        {
          IGradingPointDependencyRef gradingPointDependencyRef = tableItemRefGradingPoint.GetGradingPointDependencyRef( GradingPointDependendyKind.Relative );
          gradingPointDependencyRef.Orientation = GradingPointDependencyOrientation.OnHorizontalAxis;
          gradingPointDependencyRef.KindPositionGradingPoint = new Nullable<Key16>( new Key16( 36183 ) );
          tableItemRefGradingPoint.SetGradingPointDependencyRef( gradingPointDependencyRef );
        }
        tableItemRefGradingPoint.TypeId = Guid.Parse( "00000000-0000-0000-0000-000000000000" );
        tableItemRefGradingPoint.Key = new Key16( 36192 );
        tableRefGradingPoint.Add( tableItemRefGradingPoint );

        // The 51218 and 51453 pair on the 40299 side. These keys are the first dimensioning
        // entry's Dimensioning and Tol, the third entry's Tol, and the seventh entry's
        // Dimensioning.
        tableItemRefGradingPoint = tableRefGradingPoint.NewItemRef();
        tableItemRefGradingPoint.Dimensioning = new Key16( 40299 );
        {
          IGradingPointDependencyRef gradingPointDependencyRef = tableItemRefGradingPoint.GetGradingPointDependencyRef( GradingPointDependendyKind.Relative );
          gradingPointDependencyRef.Orientation = GradingPointDependencyOrientation.OnHorizontalAxis;
          gradingPointDependencyRef.KindPositionGradingPoint = new Nullable<Key16>( new Key16( 51453 ) );
          tableItemRefGradingPoint.SetGradingPointDependencyRef( gradingPointDependencyRef );
        }
        tableItemRefGradingPoint.TypeId = Guid.Parse( "00000000-0000-0000-0000-000000000000" );
        tableItemRefGradingPoint.Key = new Key16( 51218 );
        tableRefGradingPoint.Add( tableItemRefGradingPoint );

        // The reverse half of that pair. Each point's dependency must name the other, so change
        // both if one key changes.
        tableItemRefGradingPoint = tableRefGradingPoint.NewItemRef();
        tableItemRefGradingPoint.Dimensioning = new Key16( 40299 );
        {
          IGradingPointDependencyRef gradingPointDependencyRef = tableItemRefGradingPoint.GetGradingPointDependencyRef( GradingPointDependendyKind.Relative );
          gradingPointDependencyRef.Orientation = GradingPointDependencyOrientation.OnHorizontalAxis;
          gradingPointDependencyRef.KindPositionGradingPoint = new Nullable<Key16>( new Key16( 51218 ) );
          tableItemRefGradingPoint.SetGradingPointDependencyRef( gradingPointDependencyRef );
        }
        tableItemRefGradingPoint.TypeId = Guid.Parse( "00000000-0000-0000-0000-000000000000" );
        tableItemRefGradingPoint.Key = new Key16( 51453 );
        tableRefGradingPoint.Add( tableItemRefGradingPoint );

        // The 51227 and 51462 pair on the 40307 side. They are used by the second, fourth and
        // eighth dimensioning entries.
        tableItemRefGradingPoint = tableRefGradingPoint.NewItemRef();
        tableItemRefGradingPoint.Dimensioning = new Key16( 40307 );
        {
          IGradingPointDependencyRef gradingPointDependencyRef = tableItemRefGradingPoint.GetGradingPointDependencyRef( GradingPointDependendyKind.Relative );
          gradingPointDependencyRef.Orientation = GradingPointDependencyOrientation.OnHorizontalAxis;
          gradingPointDependencyRef.KindPositionGradingPoint = new Nullable<Key16>( new Key16( 51462 ) );
          tableItemRefGradingPoint.SetGradingPointDependencyRef( gradingPointDependencyRef );
        }
        tableItemRefGradingPoint.TypeId = Guid.Parse( "00000000-0000-0000-0000-000000000000" );
        tableItemRefGradingPoint.Key = new Key16( 51227 );
        tableRefGradingPoint.Add( tableItemRefGradingPoint );

        // The last point. Its partner 51227 makes the sixth and final mutual pair.
        tableItemRefGradingPoint = tableRefGradingPoint.NewItemRef();
        tableItemRefGradingPoint.Dimensioning = new Key16( 40307 );
        {
          IGradingPointDependencyRef gradingPointDependencyRef = tableItemRefGradingPoint.GetGradingPointDependencyRef( GradingPointDependendyKind.Relative );
          gradingPointDependencyRef.Orientation = GradingPointDependencyOrientation.OnHorizontalAxis;
          gradingPointDependencyRef.KindPositionGradingPoint = new Nullable<Key16>( new Key16( 51227 ) );
          tableItemRefGradingPoint.SetGradingPointDependencyRef( gradingPointDependencyRef );
        }
        tableItemRefGradingPoint.TypeId = Guid.Parse( "00000000-0000-0000-0000-000000000000" );
        tableItemRefGradingPoint.Key = new Key16( 51462 );
        tableRefGradingPoint.Add( tableItemRefGradingPoint );
      }

      // FirstOrDefault scans ShapeSizes for the shared id; Guid.Parse runs inside the lambda once
      // per element it compares. When no size matches, or the sequence is empty, shapeSize is null
      // and a new size is created below.
      IEnumerable<IShapeSize> shapeSizes = shapeData.ShapeSizes;
      IShapeSize shapeSize = shapeSizes.FirstOrDefault( a => a.Id == Guid.Parse( "dc00ef80-3ec3-11d3-8c81-00a0247863c3" ) );
      if( shapeSize == null )
      {
        // The new size is named "Standard". Its Id is assigned straight after creation so it
        // carries the same id the lookup searched for and the dimensioning data refers to.
        shapeSize = shapeData.NewShapeSize( "Standard" );
        shapeSize.IsothicId = false;
        shapeSize.Id = Guid.Parse( "dc00ef80-3ec3-11d3-8c81-00a0247863c3" );
      }

      // Any is false when no shape in this size has metadata key 1801, including when SingleShapes
      // is empty. That leads to building a new shape; otherwise the else branch edits an existing
      // shape.
      if( !shapeSize.SingleShapes.Any( a => a.MetaData.Key.Key == 1801 ) )
      {
        // NewFlatShape creates the shape under shapeSize. Angle 40299 links it to the 40299 group
        // of dimensioning entries and grading points, whose keys its lines use as Colintp.
        ISingleShape singleShape = shapeData.NewFlatShape( shapeSize );
        IShapeElement shapeElementAttributes = singleShape.AddIShapeElement;
        singleShape.SetDefaultViews( 3, 3 );
        singleShape.ShapeInputType = ShapeInputType.Points;
        singleShape.Angle = new Key16( 40299 );
        // The basic element is mirrored horizontally, and then six point keys are appended in the
        // order written. Reordering them changes the sequence stored in the element.
        IShapeElement basicElement = singleShape.ShapeElement();
        basicElement.MirrorType = ShapeMirrorType.Horizontal;
        basicElement.AddPoint( new Key16( 21 ) );
        basicElement.AddPoint( new Key16( 24 ) );
        basicElement.AddPoint( new Key16( 26 ) );
        basicElement.AddPoint( new Key16( 27 ) );
        basicElement.AddPoint( new Key16( 37 ) );
        basicElement.AddPoint( new Key16( 38 ) );
        // Six shape lines follow, each made by NewItemRef, filled, and passed to Add. Four carry a
        // Colintp grading point key (36156, 36165, 36138, 36147 here). The second and fourth
        // instead carry AngleNumber 28 with both connection flags off.
        ITableRefShapeLine tableRefShapeLine = singleShape.TableShapeLine;

        // The first line is straight (ShapeCurveType.Line) with Offset 25000. Its extrusion
        // direction angles are zero and both of their active flags are off.
        ITableItemRefShapeLine tableItemRefShapeLine = tableRefShapeLine.NewItemRef();
        tableItemRefShapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
        // LineAngle 47563, LineAngleOffset 34916, Weight 50, Length 0 and YtOffset 0 are the same
        // in every line of all three shape blocks.
        tableItemRefShapeLine.LineAngle = 47563.0;
        tableItemRefShapeLine.LineAngleOffset = 34916.0;
        tableItemRefShapeLine.Color = 32767;
        tableItemRefShapeLine.Weight = 50.0;
        tableItemRefShapeLine.Length = 0.0;
        tableItemRefShapeLine.Offset = 25000.0;
        tableItemRefShapeLine.YtOffset = 0.0;
        tableItemRefShapeLine.CenterLineCount = 0;
        tableItemRefShapeLine.ShapeMainLineType = ShapeMainLineType.Contour;
        tableItemRefShapeLine.Colintp = new Key16( 36156 );
        tableItemRefShapeLine.ExtrusionDirectionPoints.InclusionAngle = 0.0;
        tableItemRefShapeLine.ExtrusionDirectionPoints.IsInclusionAngleActive = false;
        tableItemRefShapeLine.ExtrusionDirectionPoints.SedAngle = 0.0;
        tableItemRefShapeLine.ExtrusionDirectionPoints.IsSedAngleActive = false;
        tableItemRefShapeLine.Key = new Key16( 36334 );
        // LineInclusionAngle goes up by 30 across the Colintp lines (136285, 136315, 136345,
        // 136375) and across the AngleNumber lines (137140, 137170). The same six values recur in
        // every shape block.
        tableItemRefShapeLine.LineInclusionAngle = 136285;
        tableRefShapeLine.Add( tableItemRefShapeLine );

        // This line sets no ShapeCurveType, Color or Colintp, so those keep NewItemRef's values.
        // Its Offset of -25000 is the negative of the first line's 25000.
        tableItemRefShapeLine = tableRefShapeLine.NewItemRef();
        tableItemRefShapeLine.ShapeMainLineType = ShapeMainLineType.Contour;
        tableItemRefShapeLine.LineAngle = 47563.0;
        tableItemRefShapeLine.LineAngleOffset = 34916.0;
        tableItemRefShapeLine.Weight = 50.0;
        tableItemRefShapeLine.Length = 0.0;
        tableItemRefShapeLine.Offset = -25000.0;
        tableItemRefShapeLine.YtOffset = 0.0;
        tableItemRefShapeLine.AngleNumber = new Key16( 28 );
        tableItemRefShapeLine.IsConnectedAtStart = false;
        tableItemRefShapeLine.IsConnectedAtEnd = false;
        tableItemRefShapeLine.Key = new Key16( 52790 );
        tableItemRefShapeLine.LineInclusionAngle = 137140;
        tableRefShapeLine.Add( tableItemRefShapeLine );

        // A parallel line on the inside at Offset -10000 with one center line. Its Colintp 36165
        // is the partner point of the first line's 36156.
        tableItemRefShapeLine = tableRefShapeLine.NewItemRef();
        tableItemRefShapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.Parallel;
        tableItemRefShapeLine.LineLocationForMainLine = LineLocation.Inside;
        tableItemRefShapeLine.LineAngle = 47563.0;
        tableItemRefShapeLine.LineAngleOffset = 34916.0;
        tableItemRefShapeLine.Color = 32767;
        tableItemRefShapeLine.Weight = 50.0;
        tableItemRefShapeLine.Length = 0.0;
        tableItemRefShapeLine.Offset = -10000.0;
        tableItemRefShapeLine.YtOffset = 0.0;
        tableItemRefShapeLine.CenterLineCount = 1;
        tableItemRefShapeLine.ShapeMainLineType = ShapeMainLineType.Contour;
        tableItemRefShapeLine.Colintp = new Key16( 36165 );
        tableItemRefShapeLine.ExtrusionDirectionPoints.InclusionAngle = 0.0;
        tableItemRefShapeLine.ExtrusionDirectionPoints.IsInclusionAngleActive = false;
        tableItemRefShapeLine.ExtrusionDirectionPoints.SedAngle = 0.0;
        tableItemRefShapeLine.ExtrusionDirectionPoints.IsSedAngleActive = false;
        tableItemRefShapeLine.Key = new Key16( 36364 );
        tableItemRefShapeLine.LineInclusionAngle = 136315;
        tableRefShapeLine.Add( tableItemRefShapeLine );

        // Sets LineLocation Outside without a curve type. Its Offset -10000 matches the third
        // line, and it uses the same AngleNumber 28 as the second.
        tableItemRefShapeLine = tableRefShapeLine.NewItemRef();
        tableItemRefShapeLine.LineLocationForMainLine = LineLocation.Outside;
        tableItemRefShapeLine.ShapeMainLineType = ShapeMainLineType.Contour;
        tableItemRefShapeLine.LineAngle = 47563.0;
        tableItemRefShapeLine.LineAngleOffset = 34916.0;
        tableItemRefShapeLine.Weight = 50.0;
        tableItemRefShapeLine.Length = 0.0;
        tableItemRefShapeLine.Offset = -10000.0;
        tableItemRefShapeLine.YtOffset = 0.0;
        tableItemRefShapeLine.AngleNumber = new Key16( 28 );
        tableItemRefShapeLine.IsConnectedAtStart = false;
        tableItemRefShapeLine.IsConnectedAtEnd = false;
        tableItemRefShapeLine.Key = new Key16( 52801 );
        tableItemRefShapeLine.LineInclusionAngle = 137170;
        tableRefShapeLine.Add( tableItemRefShapeLine );

        // A straight line at Offset 0 with Colintp 36138. Unlike the first line, it sets neither
        // Color nor the extrusion direction fields.
        tableItemRefShapeLine = tableRefShapeLine.NewItemRef();
        tableItemRefShapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
        tableItemRefShapeLine.LineAngle = 47563.0;
        tableItemRefShapeLine.LineAngleOffset = 34916.0;
        tableItemRefShapeLine.Weight = 50.0;
        tableItemRefShapeLine.Length = 0.0;
        tableItemRefShapeLine.Offset = 0.0;
        tableItemRefShapeLine.YtOffset = 0.0;
        tableItemRefShapeLine.CenterLineCount = 0;
        tableItemRefShapeLine.ShapeMainLineType = ShapeMainLineType.Contour;
        tableItemRefShapeLine.Colintp = new Key16( 36138 );
        tableItemRefShapeLine.Key = new Key16( 36274 );
        tableItemRefShapeLine.LineInclusionAngle = 136345;
        tableRefShapeLine.Add( tableItemRefShapeLine );

        // A parallel inside line at Offset 0 with Colintp 36147, the partner of the previous
        // line's 36138. It closes the six-line set.
        tableItemRefShapeLine = tableRefShapeLine.NewItemRef();
        tableItemRefShapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.Parallel;
        tableItemRefShapeLine.LineLocationForMainLine = LineLocation.Inside;
        tableItemRefShapeLine.LineAngle = 47563.0;
        tableItemRefShapeLine.LineAngleOffset = 34916.0;
        tableItemRefShapeLine.Weight = 50.0;
        tableItemRefShapeLine.Length = 0.0;
        tableItemRefShapeLine.Offset = 0.0;
        tableItemRefShapeLine.YtOffset = 0.0;
        tableItemRefShapeLine.CenterLineCount = 1;
        tableItemRefShapeLine.ShapeMainLineType = ShapeMainLineType.Contour;
        tableItemRefShapeLine.Colintp = new Key16( 36147 );
        tableItemRefShapeLine.Key = new Key16( 36304 );
        tableItemRefShapeLine.LineInclusionAngle = 136375;
        tableRefShapeLine.Add( tableItemRefShapeLine );
      }
      else
      {
        // The shape edited in this branch is looked up by metadata key 1812, not by the 1801
        // tested above.
        ISingleShape singleShape = shapeSize.SingleShapes.FirstOrDefault( a => a.MetaData.Key.Key == 1812 );
        IShapeElement basicElement = singleShape.ShapeElement();
        // pointKey is the first key in the element's internal data whose low byte is 160, so a.Key
        // % 256 == 160. For example 416 % 256 = 160 matches and 417 does not. With no match,
        // FirstOrDefault yields default(Key16).
        Key16 pointKey = basicElement.GetShapeElementInternalData().FirstOrDefault( a => a.Key % 256 == 160 );
        // The third argument is n % 2 == 0 in doubles: 1 gives 1, which is false; 2 gives 0, which
        // is true; 3 gives 1, which is false. So only the update for point 5 passes true, and all
        // three updates share the same pointKey.
        basicElement.UpdatePoint( new Key16( 1 ), pointKey, 1D % 2D == 0D );
        basicElement.UpdatePoint( new Key16( 5 ), pointKey, 2D % 2D == 0D );
        basicElement.UpdatePoint( new Key16( 6 ), pointKey, 3D % 2D == 0D );
        // The three new points are appended only after the updates to points 1, 5 and 6.
        basicElement.AddPoint( new Key16( 39 ) );
        basicElement.AddPoint( new Key16( 40 ) );
        basicElement.AddPoint( new Key16( 41 ) );
        // Adds to the existing shape the same six lines, with the same keys and values and Colintp
        // 36156, 36165, 36138, 36147, that the creation path builds.
        ITableRefShapeLine tableRefShapeLine = singleShape.TableShapeLine;

        ITableItemRefShapeLine tableItemRefShapeLine = tableRefShapeLine.NewItemRef();
        tableItemRefShapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
        tableItemRefShapeLine.LineAngle = 47563.0;
        tableItemRefShapeLine.LineAngleOffset = 34916.0;
        tableItemRefShapeLine.Color = 32767;
        tableItemRefShapeLine.Weight = 50.0;
        tableItemRefShapeLine.Length = 0.0;
        tableItemRefShapeLine.Offset = 25000.0;
        tableItemRefShapeLine.YtOffset = 0.0;
        tableItemRefShapeLine.CenterLineCount = 0;
        tableItemRefShapeLine.ShapeMainLineType = ShapeMainLineType.Contour;
        tableItemRefShapeLine.Colintp = new Key16( 36156 );
        tableItemRefShapeLine.ExtrusionDirectionPoints.InclusionAngle = 0.0;
        tableItemRefShapeLine.ExtrusionDirectionPoints.IsInclusionAngleActive = false;
        tableItemRefShapeLine.ExtrusionDirectionPoints.SedAngle = 0.0;
        tableItemRefShapeLine.ExtrusionDirectionPoints.IsSedAngleActive = false;
        tableItemRefShapeLine.Key = new Key16( 36334 );
        tableItemRefShapeLine.LineInclusionAngle = 136285;
        tableRefShapeLine.Add( tableItemRefShapeLine );

        tableItemRefShapeLine = tableRefShapeLine.NewItemRef();
        tableItemRefShapeLine.ShapeMainLineType = ShapeMainLineType.Contour;
        tableItemRefShapeLine.LineAngle = 47563.0;
        tableItemRefShapeLine.LineAngleOffset = 34916.0;
        tableItemRefShapeLine.Weight = 50.0;
        tableItemRefShapeLine.Length = 0.0;
        tableItemRefShapeLine.Offset = -25000.0;
        tableItemRefShapeLine.YtOffset = 0.0;
        tableItemRefShapeLine.AngleNumber = new Key16( 28 );
        tableItemRefShapeLine.IsConnectedAtStart = false;
        tableItemRefShapeLine.IsConnectedAtEnd = false;
        tableItemRefShapeLine.Key = new Key16( 52790 );
        tableItemRefShapeLine.LineInclusionAngle = 137140;
        tableRefShapeLine.Add( tableItemRefShapeLine );

        tableItemRefShapeLine = tableRefShapeLine.NewItemRef();
        tableItemRefShapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.Parallel;
        tableItemRefShapeLine.LineLocationForMainLine = LineLocation.Inside;
        tableItemRefShapeLine.LineAngle = 47563.0;
        tableItemRefShapeLine.LineAngleOffset = 34916.0;
        tableItemRefShapeLine.Color = 32767;
        tableItemRefShapeLine.Weight = 50.0;
        tableItemRefShapeLine.Length = 0.0;
        tableItemRefShapeLine.Offset = -10000.0;
        tableItemRefShapeLine.YtOffset = 0.0;
        tableItemRefShapeLine.CenterLineCount = 1;
        tableItemRefShapeLine.ShapeMainLineType = ShapeMainLineType.Contour;
        tableItemRefShapeLine.Colintp = new Key16( 36165 );
        tableItemRefShapeLine.ExtrusionDirectionPoints.InclusionAngle = 0.0;
        tableItemRefShapeLine.ExtrusionDirectionPoints.IsInclusionAngleActive = false;
        tableItemRefShapeLine.ExtrusionDirectionPoints.SedAngle = 0.0;
        tableItemRefShapeLine.ExtrusionDirectionPoints.IsSedAngleActive = false;
        tableItemRefShapeLine.Key = new Key16( 36364 );
        tableItemRefShapeLine.LineInclusionAngle = 136315;
        tableRefShapeLine.Add( tableItemRefShapeLine );

        tableItemRefShapeLine = tableRefShapeLine.NewItemRef();
        tableItemRefShapeLine.LineLocationForMainLine = LineLocation.Outside;
        tableItemRefShapeLine.ShapeMainLineType = ShapeMainLineType.Contour;
        tableItemRefShapeLine.LineAngle = 47563.0;
        tableItemRefShapeLine.LineAngleOffset = 34916.0;
        tableItemRefShapeLine.Weight = 50.0;
        tableItemRefShapeLine.Length = 0.0;
        tableItemRefShapeLine.Offset = -10000.0;
        tableItemRefShapeLine.YtOffset = 0.0;
        tableItemRefShapeLine.AngleNumber = new Key16( 28 );
        tableItemRefShapeLine.IsConnectedAtStart = false;
        tableItemRefShapeLine.IsConnectedAtEnd = false;
        tableItemRefShapeLine.Key = new Key16( 52801 );
        tableItemRefShapeLine.LineInclusionAngle = 137170;
        tableRefShapeLine.Add( tableItemRefShapeLine );

        tableItemRefShapeLine = tableRefShapeLine.NewItemRef();
        tableItemRefShapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
        tableItemRefShapeLine.LineAngle = 47563.0;
        tableItemRefShapeLine.LineAngleOffset = 34916.0;
        tableItemRefShapeLine.Weight = 50.0;
        tableItemRefShapeLine.Length = 0.0;
        tableItemRefShapeLine.Offset = 0.0;
        tableItemRefShapeLine.YtOffset = 0.0;
        tableItemRefShapeLine.CenterLineCount = 0;
        tableItemRefShapeLine.ShapeMainLineType = ShapeMainLineType.Contour;
        tableItemRefShapeLine.Colintp = new Key16( 36138 );
        tableItemRefShapeLine.Key = new Key16( 36274 );
        tableItemRefShapeLine.LineInclusionAngle = 136345;
        tableRefShapeLine.Add( tableItemRefShapeLine );

        tableItemRefShapeLine = tableRefShapeLine.NewItemRef();
        tableItemRefShapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.Parallel;
        tableItemRefShapeLine.LineLocationForMainLine = LineLocation.Inside;
        tableItemRefShapeLine.LineAngle = 47563.0;
        tableItemRefShapeLine.LineAngleOffset = 34916.0;
        tableItemRefShapeLine.Weight = 50.0;
        tableItemRefShapeLine.Length = 0.0;
        tableItemRefShapeLine.Offset = 0.0;
        tableItemRefShapeLine.YtOffset = 0.0;
        tableItemRefShapeLine.CenterLineCount = 1;
        tableItemRefShapeLine.ShapeMainLineType = ShapeMainLineType.Contour;
        tableItemRefShapeLine.Colintp = new Key16( 36147 );
        tableItemRefShapeLine.Key = new Key16( 36304 );
        tableItemRefShapeLine.LineInclusionAngle = 136375;
        tableRefShapeLine.Add( tableItemRefShapeLine );
      }
      // The second shape runs through the same check under key 1813. The creation path mirrors the
      // first shape but uses the 40307 group.
      if( !shapeSize.SingleShapes.Any( a => a.MetaData.Key.Key == 1813 ) )
      {
        ISingleShape singleShape = shapeData.NewFlatShape( shapeSize );
        IShapeElement shapeElementAttributes = singleShape.AddIShapeElement;
        singleShape.SetDefaultViews( 3, 3 );
        singleShape.ShapeInputType = ShapeInputType.Points;
        // Angle 40307 ties this shape to the 40307 dimensioning entries and grading points. Its
        // lines use 36201, 36210, 36183 and 36192 as Colintp.
        singleShape.Angle = new Key16( 40307 );
        IShapeElement basicElement = singleShape.ShapeElement();
        basicElement.MirrorType = ShapeMirrorType.Horizontal;
        // A different set of six point keys from the first shape, again appended in order after
        // the horizontal mirror is set.
        basicElement.AddPoint( new Key16( 31 ) );
        basicElement.AddPoint( new Key16( 34 ) );
        basicElement.AddPoint( new Key16( 37 ) );
        basicElement.AddPoint( new Key16( 38 ) );
        basicElement.AddPoint( new Key16( 39 ) );
        basicElement.AddPoint( new Key16( 41 ) );
        ITableRefShapeLine tableRefShapeLine = singleShape.TableShapeLine;

        // The first line has the same values as the first shape's first line, except that Colintp
        // is 36201.
        ITableItemRefShapeLine tableItemRefShapeLine = tableRefShapeLine.NewItemRef();
        tableItemRefShapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
        tableItemRefShapeLine.LineAngle = 47563.0;
        tableItemRefShapeLine.LineAngleOffset = 34916.0;
        tableItemRefShapeLine.Color = 32767;
        tableItemRefShapeLine.Weight = 50.0;
        tableItemRefShapeLine.Length = 0.0;
        tableItemRefShapeLine.Offset = 25000.0;
        tableItemRefShapeLine.YtOffset = 0.0;
        tableItemRefShapeLine.CenterLineCount = 0;
        tableItemRefShapeLine.ShapeMainLineType = ShapeMainLineType.Contour;
        tableItemRefShapeLine.Colintp = new Key16( 36201 );
        tableItemRefShapeLine.ExtrusionDirectionPoints.InclusionAngle = 0.0;
        tableItemRefShapeLine.ExtrusionDirectionPoints.IsInclusionAngleActive = false;
        tableItemRefShapeLine.ExtrusionDirectionPoints.SedAngle = 0.0;
        tableItemRefShapeLine.ExtrusionDirectionPoints.IsSedAngleActive = false;
        tableItemRefShapeLine.Key = new Key16( 36334 );
        tableItemRefShapeLine.LineInclusionAngle = 136285;
        tableRefShapeLine.Add( tableItemRefShapeLine );

        // An AngleNumber line with no Colintp, identical to its counterpart in the first shape.
        tableItemRefShapeLine = tableRefShapeLine.NewItemRef();
        tableItemRefShapeLine.ShapeMainLineType = ShapeMainLineType.Contour;
        tableItemRefShapeLine.LineAngle = 47563.0;
        tableItemRefShapeLine.LineAngleOffset = 34916.0;
        tableItemRefShapeLine.Weight = 50.0;
        tableItemRefShapeLine.Length = 0.0;
        tableItemRefShapeLine.Offset = -25000.0;
        tableItemRefShapeLine.YtOffset = 0.0;
        tableItemRefShapeLine.AngleNumber = new Key16( 28 );
        tableItemRefShapeLine.IsConnectedAtStart = false;
        tableItemRefShapeLine.IsConnectedAtEnd = false;
        tableItemRefShapeLine.Key = new Key16( 52790 );
        tableItemRefShapeLine.LineInclusionAngle = 137140;
        tableRefShapeLine.Add( tableItemRefShapeLine );

        // The inside parallel line takes Colintp 36210, the partner point of 36201.
        tableItemRefShapeLine = tableRefShapeLine.NewItemRef();
        tableItemRefShapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.Parallel;
        tableItemRefShapeLine.LineLocationForMainLine = LineLocation.Inside;
        tableItemRefShapeLine.LineAngle = 47563.0;
        tableItemRefShapeLine.LineAngleOffset = 34916.0;
        tableItemRefShapeLine.Color = 32767;
        tableItemRefShapeLine.Weight = 50.0;
        tableItemRefShapeLine.Length = 0.0;
        tableItemRefShapeLine.Offset = -10000.0;
        tableItemRefShapeLine.YtOffset = 0.0;
        tableItemRefShapeLine.CenterLineCount = 1;
        tableItemRefShapeLine.ShapeMainLineType = ShapeMainLineType.Contour;
        tableItemRefShapeLine.Colintp = new Key16( 36210 );
        tableItemRefShapeLine.ExtrusionDirectionPoints.InclusionAngle = 0.0;
        tableItemRefShapeLine.ExtrusionDirectionPoints.IsInclusionAngleActive = false;
        tableItemRefShapeLine.ExtrusionDirectionPoints.SedAngle = 0.0;
        tableItemRefShapeLine.ExtrusionDirectionPoints.IsSedAngleActive = false;
        tableItemRefShapeLine.Key = new Key16( 36364 );
        tableItemRefShapeLine.LineInclusionAngle = 136315;
        tableRefShapeLine.Add( tableItemRefShapeLine );

        // Outside at Offset -10000 with AngleNumber 28, unchanged from the other shape blocks.
        tableItemRefShapeLine = tableRefShapeLine.NewItemRef();
        tableItemRefShapeLine.LineLocationForMainLine = LineLocation.Outside;
        tableItemRefShapeLine.ShapeMainLineType = ShapeMainLineType.Contour;
        tableItemRefShapeLine.LineAngle = 47563.0;
        tableItemRefShapeLine.LineAngleOffset = 34916.0;
        tableItemRefShapeLine.Weight = 50.0;
        tableItemRefShapeLine.Length = 0.0;
        tableItemRefShapeLine.Offset = -10000.0;
        tableItemRefShapeLine.YtOffset = 0.0;
        tableItemRefShapeLine.AngleNumber = new Key16( 28 );
        tableItemRefShapeLine.IsConnectedAtStart = false;
        tableItemRefShapeLine.IsConnectedAtEnd = false;
        tableItemRefShapeLine.Key = new Key16( 52801 );
        tableItemRefShapeLine.LineInclusionAngle = 137170;
        tableRefShapeLine.Add( tableItemRefShapeLine );

        // A straight line at Offset 0 with Colintp 36183.
        tableItemRefShapeLine = tableRefShapeLine.NewItemRef();
        tableItemRefShapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
        tableItemRefShapeLine.LineAngle = 47563.0;
        tableItemRefShapeLine.LineAngleOffset = 34916.0;
        tableItemRefShapeLine.Weight = 50.0;
        tableItemRefShapeLine.Length = 0.0;
        tableItemRefShapeLine.Offset = 0.0;
        tableItemRefShapeLine.YtOffset = 0.0;
        tableItemRefShapeLine.CenterLineCount = 0;
        tableItemRefShapeLine.ShapeMainLineType = ShapeMainLineType.Contour;
        tableItemRefShapeLine.Colintp = new Key16( 36183 );
        tableItemRefShapeLine.Key = new Key16( 36274 );
        tableItemRefShapeLine.LineInclusionAngle = 136345;
        tableRefShapeLine.Add( tableItemRefShapeLine );

        // The inside parallel line at Offset 0 with Colintp 36192, the partner of 36183.
        tableItemRefShapeLine = tableRefShapeLine.NewItemRef();
        tableItemRefShapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.Parallel;
        tableItemRefShapeLine.LineLocationForMainLine = LineLocation.Inside;
        tableItemRefShapeLine.LineAngle = 47563.0;
        tableItemRefShapeLine.LineAngleOffset = 34916.0;
        tableItemRefShapeLine.Weight = 50.0;
        tableItemRefShapeLine.Length = 0.0;
        tableItemRefShapeLine.Offset = 0.0;
        tableItemRefShapeLine.YtOffset = 0.0;
        tableItemRefShapeLine.CenterLineCount = 1;
        tableItemRefShapeLine.ShapeMainLineType = ShapeMainLineType.Contour;
        tableItemRefShapeLine.Colintp = new Key16( 36192 );
        tableItemRefShapeLine.Key = new Key16( 36304 );
        tableItemRefShapeLine.LineInclusionAngle = 136375;
        tableRefShapeLine.Add( tableItemRefShapeLine );
        // Ends the method once the second shape has been created, so the block below runs only
        // when a shape with key 1813 was already present.
        return;
      }
      // The shape updated here is looked up by key 1814, not by the 1813 tested above.
      ISingleShape shapeToUpdate = shapeSize.SingleShapes.FirstOrDefault( a => a.MetaData.Key.Key == 1814 );
      IShapeElement elementToUpdate = shapeToUpdate.ShapeElement();
      // Uses the same rule as the first update branch: the first internal key whose value modulo
      // 256 is 160, or default(Key16) if none matches.
      Key16 anchorPointKey = elementToUpdate.GetShapeElementInternalData().FirstOrDefault( a => a.Key % 256 == 160 );
      // With n % 2 == 0, point 29 gets false, point 36 gets true and point 37 gets false, all
      // against anchorPointKey.
      elementToUpdate.UpdatePoint( new Key16( 29 ), anchorPointKey, 1D % 2D == 0D );
      elementToUpdate.UpdatePoint( new Key16( 36 ), anchorPointKey, 2D % 2D == 0D );
      elementToUpdate.UpdatePoint( new Key16( 37 ), anchorPointKey, 3D % 2D == 0D );
      // Three points are appended after the updates, as in the first shape's update branch.
      elementToUpdate.AddPoint( new Key16( 38 ) );
      elementToUpdate.AddPoint( new Key16( 39 ) );
      elementToUpdate.AddPoint( new Key16( 40 ) );
      // Adds to the existing shape the same six lines the second shape's creation path builds,
      // using Colintp 36201, 36210, 36183 and 36192.
      ITableRefShapeLine shapeLines = shapeToUpdate.TableShapeLine;

      // The first line: straight, Offset 25000, Colintp 36201, with extrusion angles zeroed.
      ITableItemRefShapeLine shapeLine = shapeLines.NewItemRef();
      shapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
      shapeLine.LineAngle = 47563.0;
      shapeLine.LineAngleOffset = 34916.0;
      shapeLine.Color = 32767;
      shapeLine.Weight = 50.0;
      shapeLine.Length = 0.0;
      shapeLine.Offset = 25000.0;
      shapeLine.YtOffset = 0.0;
      shapeLine.CenterLineCount = 0;
      shapeLine.ShapeMainLineType = ShapeMainLineType.Contour;
      shapeLine.Colintp = new Key16( 36201 );
      shapeLine.ExtrusionDirectionPoints.InclusionAngle = 0.0;
      shapeLine.ExtrusionDirectionPoints.IsInclusionAngleActive = false;
      shapeLine.ExtrusionDirectionPoints.SedAngle = 0.0;
      shapeLine.ExtrusionDirectionPoints.IsSedAngleActive = false;
      shapeLine.Key = new Key16( 36334 );
      shapeLine.LineInclusionAngle = 136285;
      shapeLines.Add( shapeLine );

      // Sets AngleNumber 28 and both connection flags to false, with Offset -25000 and no Colintp.
      shapeLine = shapeLines.NewItemRef();
      shapeLine.ShapeMainLineType = ShapeMainLineType.Contour;
      shapeLine.LineAngle = 47563.0;
      shapeLine.LineAngleOffset = 34916.0;
      shapeLine.Weight = 50.0;
      shapeLine.Length = 0.0;
      shapeLine.Offset = -25000.0;
      shapeLine.YtOffset = 0.0;
      shapeLine.AngleNumber = new Key16( 28 );
      shapeLine.IsConnectedAtStart = false;
      shapeLine.IsConnectedAtEnd = false;
      shapeLine.Key = new Key16( 52790 );
      shapeLine.LineInclusionAngle = 137140;
      shapeLines.Add( shapeLine );

      // An inside parallel line at Offset -10000 with one center line and Colintp 36210.
      shapeLine = shapeLines.NewItemRef();
      shapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.Parallel;
      shapeLine.LineLocationForMainLine = LineLocation.Inside;
      shapeLine.LineAngle = 47563.0;
      shapeLine.LineAngleOffset = 34916.0;
      shapeLine.Color = 32767;
      shapeLine.Weight = 50.0;
      shapeLine.Length = 0.0;
      shapeLine.Offset = -10000.0;
      shapeLine.YtOffset = 0.0;
      shapeLine.CenterLineCount = 1;
      shapeLine.ShapeMainLineType = ShapeMainLineType.Contour;
      shapeLine.Colintp = new Key16( 36210 );
      shapeLine.ExtrusionDirectionPoints.InclusionAngle = 0.0;
      shapeLine.ExtrusionDirectionPoints.IsInclusionAngleActive = false;
      shapeLine.ExtrusionDirectionPoints.SedAngle = 0.0;
      shapeLine.ExtrusionDirectionPoints.IsSedAngleActive = false;
      shapeLine.Key = new Key16( 36364 );
      shapeLine.LineInclusionAngle = 136315;
      shapeLines.Add( shapeLine );

      // An outside line at Offset -10000, with AngleNumber 28 and both ends left unconnected.
      shapeLine = shapeLines.NewItemRef();
      shapeLine.LineLocationForMainLine = LineLocation.Outside;
      shapeLine.ShapeMainLineType = ShapeMainLineType.Contour;
      shapeLine.LineAngle = 47563.0;
      shapeLine.LineAngleOffset = 34916.0;
      shapeLine.Weight = 50.0;
      shapeLine.Length = 0.0;
      shapeLine.Offset = -10000.0;
      shapeLine.YtOffset = 0.0;
      shapeLine.AngleNumber = new Key16( 28 );
      shapeLine.IsConnectedAtStart = false;
      shapeLine.IsConnectedAtEnd = false;
      shapeLine.Key = new Key16( 52801 );
      shapeLine.LineInclusionAngle = 137170;
      shapeLines.Add( shapeLine );

      // A straight line at Offset 0 with Colintp 36183 and no Color set.
      shapeLine = shapeLines.NewItemRef();
      shapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
      shapeLine.LineAngle = 47563.0;
      shapeLine.LineAngleOffset = 34916.0;
      shapeLine.Weight = 50.0;
      shapeLine.Length = 0.0;
      shapeLine.Offset = 0.0;
      shapeLine.YtOffset = 0.0;
      shapeLine.CenterLineCount = 0;
      shapeLine.ShapeMainLineType = ShapeMainLineType.Contour;
      shapeLine.Colintp = new Key16( 36183 );
      shapeLine.Key = new Key16( 36274 );
      shapeLine.LineInclusionAngle = 136345;
      shapeLines.Add( shapeLine );

      // The last line, an inside parallel at Offset 0 with Colintp 36192. Adding it ends the
      // method.
      shapeLine = shapeLines.NewItemRef();
      shapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.Parallel;
      shapeLine.LineLocationForMainLine = LineLocation.Inside;
      shapeLine.LineAngle = 47563.0;
      shapeLine.LineAngleOffset = 34916.0;
      shapeLine.Weight = 50.0;
      shapeLine.Length = 0.0;
      shapeLine.Offset = 0.0;
      shapeLine.YtOffset = 0.0;
      shapeLine.CenterLineCount = 1;
      shapeLine.ShapeMainLineType = ShapeMainLineType.Contour;
      shapeLine.Colintp = new Key16( 36192 );
      shapeLine.Key = new Key16( 36304 );
      shapeLine.LineInclusionAngle = 136375;
      shapeLines.Add( shapeLine );
    }
  }
}
