using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// A shape mark of the single shape's rasterizer (<see cref="RasterizeSingleShape"/>): made as
	/// <c>new TDV(owner, item)</c> for each shape mark item of the shape, placed and moved through its
	/// position (<c>JHE</c>/<c>DHE</c>), its item read through <c>QKZ</c>, written after the elements
	/// through <c>J()</c>, and handed to the form converter as an <see cref="IRasterizeShapeMark"/>
	/// (<c>MarksWithoutLines</c>: a mark of the shape, on no line). Its writing is the needle action
	/// case of the floating form's mark (<see cref="RasterizeShapeMark"/>): the mark's needle action
	/// over its count of needles, to the left of its position where it is aligned left.
	/// </summary>
	internal sealed class TDV : IRasterizeShapeMark
	{
		private readonly OVV owner;

		private readonly ITableItemRefShapeMark item;

		public TDV(OVV owner, ITableItemRefShapeMark item)
		{
			this.owner = owner;
			this.item = item;
		}

		public Position<int> LinePosition { get; set; }

		public ITableItemRefShapeMark ShapeMark => item;

		public ITableItemRefShapeLine ShapeLine => null;

		public ISingleShape SingleShape => owner.SingleShape;

		public int NumberOfKnittingElements => item.NumberOfKnittingElements;

		public Lanvemex.Components.Data.PatternData.Shape.ShapeSide KnittingElementAlignment => item.KnittingElementAlignment;

		public UnionKeyOrId KnittingElement => item.KnittingElement;

		internal void J()
		{
			if (item.KnittingElement.IsEmpty || owner.ElementCatalog == null || !owner.ElementCatalog.ContainsNeedleAction(item.KnittingElement))
			{
				return;
			}
			NeedleActionEntry needleAction = owner.ElementCatalog.GetNeedleAction(item.KnittingElement.ToString());
			Position<int> position = LinePosition;
			if (position.Y < 0 || position.Y >= owner.TargetHeight)
			{
				owner.EvidenceMessages.Add(new RowOutOfRangeMessage(item.Key.Key, position.Y));
				return;
			}
			int startX = position.X;
			if (KnittingElementAlignment == Lanvemex.Components.Data.PatternData.Shape.ShapeSide.Left)
			{
				startX -= NumberOfKnittingElements;
			}
			NeedleActionId[] front = owner.Raster.actp(position.Y);
			NeedleActionId[] rear = owner.Raster.actv(position.Y);
			for (int x = startX; x < startX + NumberOfKnittingElements; x++)
			{
				if (x < 0 || x >= front.Length)
				{
					owner.EvidenceMessages.Add(new ColumnOutOfRangeMessage(item.Key.Key, x));
					return;
				}
				front[x] = needleAction.FrontAction;
				rear[x] = needleAction.RearAction;
			}
		}
	}
}
