using System.Collections.Generic;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Shape;

namespace A
{
	/// <summary>
	/// Members of the shape rasterizer that its pieces call and none of them declares.
	/// </summary>
	internal sealed partial class EVV
	{
		/// <summary>
		/// The columns of a row whose cell has a left shape key, from the left; EVV.2 pairs them with
		/// those of the row before. The iterator is EVV.5's WVV, which the compiler made of this member.
		/// </summary>
		private IEnumerable<int> WH(int line)
		{
			return new WVV(-2) { ecw = this, ecx = line };
		}

		/// <summary>
		/// The columns of a row whose cell has a right shape key (EVV.5's HVV), as <see cref="WH(int)"/>
		/// gives the left ones.
		/// </summary>
		private IEnumerable<int> HH(int line)
		{
			return new HVV(-2) { edb = this, edc = line };
		}

		/// <summary>
		/// The line of a key (the pieces' <c>WH(key)</c> with a grid cell's ushort key): A.EVV's FindLine.
		/// </summary>
		private FVV WH(ushort key)
		{
			return FindLine(key);
		}

		/// <summary>
		/// The element's origin (ShapeGroup's Origin): EVV.3 compares the elements' X by it.
		/// </summary>
		internal Position<int> get_WH()
		{
			return Origin;
		}

		/// <summary>Whether the element has left lines (ShapeGroup's HasLeftSide); EVV.3 hands them to the outline rasterizer.</summary>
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
		/// placed by (WDV's <c>IsReference</c>; WDV takes the start row from the element of type 0).
		/// </summary>
		internal bool get_PH()
		{
			return IsReference;
		}

		internal bool IsReference => amt.ShapeElementType == ShapeElementType.Base;

		/// <summary>A.EVV's names (another build) of ShapeGroup's HasLeftSide and HasRightSide.</summary>
		private bool HasLeftLines => HasLeftSide;

		private bool HasRightLines => HasRightSide;

		/// <summary>
		/// The element's lines, the left side's and then the right side's (EVV.5's ZVV, the iterator
		/// the compiler made of this member): WDV walks them to find a line by key and to place marks.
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

		/// <summary>The narrowing trace's names of A.EVV's FindLine.</summary>
		private FVV GetShapeAtRow(ushort key)
		{
			return FindLine(key);
		}

		private FVV GetTableEdgeStage(Key16 key)
		{
			return FindLine(key);
		}
	}
}
