using System;
using System.Collections.Generic;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// The raster the shape rasterizer writes a form into (the form creation state's, <c>PEZ.J(ams)</c>):
	/// per row and column its front and rear needle action, symbol, element key and the element's two
	/// offsets, keys, colours, stitch lengths, shape keys and flags, fade-out keys and the layer (z
	/// index) that wrote the needle data and the colour (RasterizeShapeElement.ClosuresAndIterators's OAV writes a cell only over a layer no
	/// higher). Each member takes a row and gives that row's array, one a column of the state's width,
	/// made when first asked for. <c>J</c>, <c>WH</c>, <c>HH</c> and <c>CH</c> are the four further key
	/// arrays RasterizeSingleShape.RoundKeys rounds.
	/// </summary>
	internal sealed class KVV
	{
		private readonly OVV state;

		private readonly Dictionary<string, Array> rows = new Dictionary<string, Array>();

		public KVV(OVV state)
		{
			this.state = state;
		}

		public Key16[] J(int row) { return Row<Key16>("J", row); }

		public Key16[] WH(int row) { return Row<Key16>("WH", row); }

		public Key16[] HH(int row) { return Row<Key16>("HH", row); }

		public Key16[] CH(int row) { return Row<Key16>("CH", row); }

		/// <summary>Front colours.</summary>
		public Key16[] PH(int row) { return Row<Key16>("ColorFront", row); }

		/// <summary>Rear colours.</summary>
		public Key16[] AH(int row) { return Row<Key16>("ColorRear", row); }

		/// <summary>Keys (OAV writes them, BAV keeps them).</summary>
		public Key16[] VH(int row) { return Row<Key16>("Key", row); }

		/// <summary>Front stitch lengths.</summary>
		public Key16[] DH(int row) { return Row<Key16>("StitchLengthFront", row); }

		/// <summary>Rear stitch lengths.</summary>
		public Key16[] JH(int row) { return Row<Key16>("StitchLengthRear", row); }

		/// <summary>Row range keys (the range attribute piece's YH reads each range key of a row).</summary>
		public FKey16[] actn(int row) { return Row<FKey16>("RowRange", row); }

		/// <summary>Symbols.</summary>
		public SymbolId[] acto(int row) { return Row<SymbolId>("Symbol", row); }

		/// <summary>Front needle actions.</summary>
		public NeedleActionId[] actp(int row) { return Row<NeedleActionId>("ActionFront", row); }

		/// <summary>The layer that wrote each cell's needle data.</summary>
		public int[] actq(int row) { return Row<int>("Layer", row); }

		/// <summary>Element keys.</summary>
		public FKey16[] actr(int row) { return Row<FKey16>("ElementKey", row); }

		/// <summary>The element's first offset.</summary>
		public ushort[] acts(int row) { return Row<ushort>("OffsetFirst", row); }

		/// <summary>Shape flags.</summary>
		public Lanvemex.Components.Data.PatternData.ShapeFlags[] actt(int row) { return Row<Lanvemex.Components.Data.PatternData.ShapeFlags>("ShapeFlags", row); }

		/// <summary>Rear needle actions.</summary>
		public NeedleActionId[] actv(int row) { return Row<NeedleActionId>("ActionRear", row); }

		/// <summary>The element's second offset.</summary>
		public ushort[] actw(int row) { return Row<ushort>("OffsetSecond", row); }

		/// <summary>The layer that wrote each cell's colour.</summary>
		public int[] actx(int row) { return Row<int>("ColorLayer", row); }

		/// <summary>Shape keys.</summary>
		public FKey16[] acty(int row) { return Row<FKey16>("ShapeKey", row); }

		/// <summary>The layer that wrote each front stitch length.</summary>
		public int[] acuc(int row) { return Row<int>("StitchLengthFrontLayer", row); }

		/// <summary>The layer that wrote each rear stitch length.</summary>
		public int[] acud(int row) { return Row<int>("StitchLengthRearLayer", row); }

		/// <summary>Fade-out keys.</summary>
		public FKey16[] acue(int row) { return Row<FKey16>("FadeOut", row); }

		/// <summary>Second stitch lengths, the first of the two kinds the range attributes' control data set.</summary>
		public StitchLengthSecondKind[] actu(int row) { return Row<StitchLengthSecondKind>("StitchLengthSecondFirst", row); }

		/// <summary>Second stitch lengths, the second of the two kinds the range attributes' control data set.</summary>
		public StitchLengthSecondKind[] acua(int row) { return Row<StitchLengthSecondKind>("StitchLengthSecondOther", row); }

		// The readable piece's names (ShapeElementRasterizer's ams.Needles), by the copy RasterizeShapeElement.PatternWriting makes of
		// the same rows under the names above.
		public NeedleActionId[] GetFrontNeedleActions(int row) { return actp(row); }

		public NeedleActionId[] GetRearNeedleActions(int row) { return actv(row); }

		public SymbolId[] GetSymbols(int row) { return acto(row); }

		public Key16[] GetActionKeys(int row) { return VH(row); }

		public FKey16[] GetElementKeys(int row) { return actr(row); }

		public ushort[] GetElementColumns(int row) { return acts(row); }

		public ushort[] GetElementRows(int row) { return actw(row); }

		public int[] GetNeedleActionLevels(int row) { return actq(row); }

		public Key16[] GetFrontColorKeys(int row) { return PH(row); }

		public Key16[] GetRearColorKeys(int row) { return AH(row); }

		public int[] GetColorLevels(int row) { return actx(row); }

		// RasterizeShapeElement.CutEdgeAndFill's names (its fills' central line data): the four line key rows, left, right, top and
		// bottom in the order KVV declares them; the needle actions left (front) and right (rear);
		// the centre and offset positions of a gore's centre line, rows of their own.
		public Key16[] LeftLineKeys(int row) { return J(row); }

		public Key16[] RightLineKeys(int row) { return WH(row); }

		public Key16[] TopLineKeys(int row) { return HH(row); }

		public Key16[] BottomLineKeys(int row) { return CH(row); }

		public NeedleActionId[] LeftNeedleActions(int row) { return actp(row); }

		public NeedleActionId[] RightNeedleActions(int row) { return actv(row); }

		public SymbolId[] Symbols(int row) { return acto(row); }

		public Lanvemex.Components.Data.PatternData.ShapeFlags[] ShapeFlags(int row) { return actt(row); }

		public Key16[] TemplateKeys(int row) { return VH(row); }

		public Key16[] AddColorKeys(int row) { return PH(row); }

		public Key16[] OffsetColorKeys(int row) { return AH(row); }

		// ShapeElementRasterizer's names of the same rows (both forms are called).
		public Key16[] GetLeftKeys(int row) { return J(row); }

		public Key16[] GetRightKeys(int row) { return WH(row); }

		public Key16[] GetTopKeys(int row) { return HH(row); }

		public Key16[] GetBottomKeys(int row) { return CH(row); }

		public Lanvemex.Components.Data.PatternData.ShapeFlags[] GetFlags(int row) { return actt(row); }

		// RasterizeShape's names of the same rows (its state's Knitting; both forms are called): the
		// left and right needle actions the front and rear ones, as RasterizeShapeElement.CutEdgeAndFill's are.
		public NeedleActionId[] GetNeedleActionsLeft(int row) { return actp(row); }

		public NeedleActionId[] GetNeedleActionsRight(int row) { return actv(row); }

		public Key16[] GetSources(int row) { return VH(row); }

		public int[] GetPriorities(int row) { return actq(row); }

		public int[] GetColorPriorities(int row) { return actx(row); }

		public Key16[] GetColorsFront(int row) { return PH(row); }

		public Key16[] GetColorsRear(int row) { return AH(row); }

		public FKey16[] GetFadeOutKeys(int row) { return acue(row); }

		public FKey16[] GetKnittingElementKeys(int row) { return actr(row); }

		public ushort[] GetPatternColumns(int row) { return acts(row); }

		public ushort[] GetPatternRows(int row) { return actw(row); }

		public Lanvemex.Components.Data.PatternData.ShapeFlags[] GetShapeFlags(int row) { return actt(row); }

		public int[] CenterPositions(int row) { return Row<int>("CenterPosition", row); }

		public int[] OffsetPositions(int row) { return Row<int>("OffsetPosition", row); }

		private T[] Row<T>(string kind, int row)
		{
			string name = kind + ":" + row;
			Array values;
			if (!rows.TryGetValue(name, out values))
			{
				values = new T[state.TargetWidth];
				rows[name] = values;
			}

			return (T[])values;
		}
	}
}
