using System.Collections.Generic;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Members of the shape rasterizer that its pieces call and none of them declares.
	/// </summary>
	internal sealed partial class RasterizeShapeElement
	{
		/// <summary>
		/// The columns of a row whose cell has a left shape key, from the left; RasterizeShapeElement.Steppings pairs them with
		/// those of the row before. The iterator is RasterizeShapeElement.ClosuresAndIterators's WVV, which the compiler made of this member.
		/// </summary>
		private IEnumerable<int> WH(int line)
		{
			return new WVV(-2) { ecw = this, ecx = line };
		}

		/// <summary>
		/// The columns of a row whose cell has a right shape key (RasterizeShapeElement.ClosuresAndIterators's HVV), as <see cref="WH(int)"/>
		/// gives the left ones.
		/// </summary>
		private IEnumerable<int> HH(int line)
		{
			return new HVV(-2) { edb = this, edc = line };
		}

		/// <summary>
		/// The line of a key (the pieces' <c>WH(key)</c> with a grid cell's ushort key): RasterizeShapeElement.CutEdgeAndFill's FindLine.
		/// </summary>
		private FVV WH(ushort key)
		{
			return FindLine(key);
		}

		/// <summary>
		/// The element's origin (ShapeGroup's Origin): RasterizeShapeElement.WideningAndFillOptions compares the elements' X by it.
		/// </summary>
		internal Position<int> get_WH()
		{
			return Origin;
		}

		/// <summary>Whether the element has left lines (ShapeGroup's HasLeftSide); RasterizeShapeElement.WideningAndFillOptions hands them to the outline rasterizer.</summary>
		internal bool get_HH()
		{
			return HasLeftSide;
		}

		/// <summary>Whether the element has right lines (ShapeGroup's HasRightSide).</summary>
		internal bool get_CH()
		{
			return HasRightSide;
		}

		/// <summary>
		/// Whether the element is the shape's base element, the reference the other elements are
		/// placed by (RasterizeSingleShape's <c>IsReference</c>; RasterizeSingleShape takes the start row from the element of type 0).
		/// </summary>
		internal bool get_PH()
		{
			return IsReference;
		}

		internal bool IsReference => amt.ShapeElementType == ShapeElementType.Base;

		/// <summary>RasterizeShapeElement.CutEdgeAndFill's names of ShapeGroup's HasLeftSide and HasRightSide.</summary>
		private bool HasLeftLines => HasLeftSide;

		private bool HasRightLines => HasRightSide;

		/// <summary>
		/// The element's lines, the left side's and then the right side's (RasterizeShapeElement.ClosuresAndIterators's ZVV, the iterator
		/// the compiler made of this member): RasterizeSingleShape walks them to find a line by key and to place marks.
		/// </summary>
		internal IEnumerable<FVV> Lines
		{
			get { return new ZVV(-2) { edk = this }; }
		}

		/// <summary>
		/// The direction of the element's lines (amn, which ShapeGroup takes from its sides): the
		/// narrowing trace (Intension piece) names it TableDirection and hands it to its missing-line
		/// error, where the obfuscated pieces hand the same getter (get_WH() of the other return type)
		/// to ZMJ, IMJ and LMJ; those calls are pointed at this name.
		/// </summary>
		private VDV TableDirection => amn;

		/// <summary>The narrowing trace's names of the right and left edge columns of a row (<see cref="HH(int)"/>, <see cref="WH(int)"/>).</summary>
		private IEnumerable<int> ColumnHasMultipleTopNeighbours(int line)
		{
			return HH(line);
		}

		private IEnumerable<int> ColumnHasMultipleBottomNeighbours(int line)
		{
			return WH(line);
		}

		/// <summary>The narrowing trace's names of RasterizeShapeElement.CutEdgeAndFill's FindLine.</summary>
		private FVV GetShapeAtRow(ushort key)
		{
			return FindLine(key);
		}

		private FVV GetTableEdgeStage(Key16 key)
		{
			return FindLine(key);
		}

		// The single shape rasterizer's (RasterizeSingleShape's) calls of each element, declared by no piece: the
		// pieces' steps, which nothing else calls, in the order their names and comments give.

		/// <summary>The element's kind that RasterizeSingleShape keeps (not mirrored, or the one mirror it takes): its mirror type.</summary>
		internal ShapeMirrorType Kind => MirrorType;

		/// <summary>Prepares the element before the marks are placed (RasterizeSingleShape.Refresh): its sides arranged, its cut edge offset applied.</summary>
		internal void TH()
		{
			ArrangeSides();
			ApplyCutEdgeOffset();
		}

		/// <summary>
		/// Writes the element into the raster (RasterizeSingleShape.Write): its outline, where its bounds allow it,
		/// then the fill, the steppings, the raster rows, the narrowings, the shadow sides, the range
		/// attributes and the knitting elements.
		/// </summary>
		internal void NH()
		{
			if (!actb())
			{
				return;
			}
			Fill();
			HH(HasLeftSide);
			CH(true);
			Rasterize();
			RasterizeIntensions();
			WH();
			HH();
			JH();
			YH();
			ResolveKnittingElements();
			ApplyShadowIeForNoForPartialSetup();
			ApplyFadeOutRegionOnBoundaries();
		}

		/// <summary>Resets what a writing gathered (RasterizeSingleShape.Reset): the edge counter, the stretch tables and the rows left out.</summary>
		internal void XH()
		{
			amq.Clear();
			amr.Clear();
			amo.Clear();
		}

		/// <summary>Draws the element (RasterizeSingleShape.Render, inside the trace's indent): its raster traced.</summary>
		internal void ZH()
		{
			TraceRaster();
		}

		/// <summary>Adds the range attribute keys of the element's lines to the used keys (RasterizeSingleShape.UpdateRangeAttributes).</summary>
		internal void WH(HashSet<ushort> usedKeys)
		{
			foreach (FVV line in Lines)
			{
				if (line.LineItem.RangeAttributeKey.HasValue)
				{
					usedKeys.Add(line.LineItem.RangeAttributeKey.Value.Key);
				}
			}
		}

		// RasterizeShapeElement.CutEdgeAndFill's fills of the inner element kinds, declared by no piece: each fills its cells as
		// the base fill does, between its left and right edges (the fill options RasterizeShapeElement.CutEdgeAndFill applies
		// after each tell them apart).
		private void FillNeck()
		{
			FillBase();
		}

		private void FillHole()
		{
			FillBase();
		}

		private void FillDart()
		{
			FillBase();
		}

		private void FillInside()
		{
			FillBase();
		}

		/// <summary>The columns of a row holding a gore's centre position (RasterizeShapeElement.CutEdgeAndFill's gore fill counts them).</summary>
		private IEnumerable<int> GetCenterPositions(int row)
		{
			int[] positions = ams.RasterData.CenterPositions(row);
			for (int column = 0; column < positions.Length; column++)
			{
				if (positions[column] > 0)
				{
					yield return column;
				}
			}
		}

		// ShapeGroup's steps of building the sides, declared by no piece.

		/// <summary>The right side aligned with the left one: both start on one row.</summary>
		private void AlignSides()
		{
			if (HasLeftSide && HasRightSide && amv.Origin.Y != amu.Origin.Y)
			{
				amv.Origin = new Position<int>(amv.Origin.X, amu.Origin.Y);
				amv.Update();
			}
		}

		/// <summary>A left side line that rises (an edge, not a flat line).</summary>
		private static bool IsLeftEdgeLine(FVV line)
		{
			return line.IsLeftHalf && line.Height != 0;
		}

		/// <summary>A right side line that rises (an edge, not a flat line).</summary>
		private static bool IsRightEdgeLine(FVV line)
		{
			return line.IsRightHalf && line.Height != 0;
		}

		/// <summary>The element's cell grid built (by its outline rasterizer, actb) where asked, or where none is yet.</summary>
		private void UpdateGrid(bool rebuild)
		{
			if (rebuild || amy == null)
			{
				actb();
			}
		}

		// RasterizeShape's reads of the element, declared by no piece.

		/// <summary>The element's stepping direction (its one: the line mirror direction).</summary>
		private ShapeSteppingDirection SteppingDirection => amt.LineMirrorDirection;

		/// <summary>The element's default line values.</summary>
		private static IDefaultShapeLineValues DefaultShapeLineValues(IShapeElement element)
		{
			return element.DefaultShapeLineValues;
		}

		/// <summary>The default fade-out's knitting element (its filling element).</summary>
		private static UnionKeyOrId DefaultKeAssignment(IDefaultShapeLineValues values)
		{
			return values.FadeOutFillingUnionKeyOrId;
		}

		/// <summary>The default fade-out's width.</summary>
		private static ushort DefaultWidth(IDefaultShapeLineValues values)
		{
			return values.FadeOutWidth;
		}

		/// <summary>Sets the default fade-out's knitting element (RasterizeShape stores a resolved one there).</summary>
		private static void SetDefaultKeAssignment(IDefaultShapeLineValues values, UnionKeyOrId element)
		{
			values.FadeOutFillingUnionKeyOrId = element;
		}
	}
}
