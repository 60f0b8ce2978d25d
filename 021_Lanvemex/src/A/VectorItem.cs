/*
 * Keeps one symbol's state in a single SymbolData struct, writes and reads that struct as raw
 * marshalled bytes, and paints the symbol as WPF brushes. The brush path runs from
 * CreateSingleBkSymbolBrush into the private J, which takes front and rear background brushes from
 * the symbol id (GetBackgroundBrushes, then GetSymbolRearBrush), lets ApplyBackground replace the
 * front brush and pick a rotation, and loads the symbol's shape once through LoadGeometry and the
 * embedded-resource helpers. The lookup methods map id ranges bounded by CUJ.J values to a few
 * shared brushes or to solid colours from CreateSolidBrush, and null means the brush already
 * chosen is kept. The state they share is the data struct, used by the properties and both stream
 * methods, and the geometry cached on the first brush request.
 */
using System.Windows.Media;

using Lanvemex.Components.Data.PatternData.State;

namespace A
{

	internal sealed partial class VectorItem : Lanvemex.Components.Data.Vectors.IVectorItem
	{
		/// <summary>
		/// All persisted state lives in this one struct: J(Stream) writes it and WH(Stream)
		/// replaces it whole, and every property except Width reads or writes one of its fields.
		/// </summary>
		private VectorItem.SymbolData data;

		/// <summary>
		/// The four preset geometries are parsed once, when the type is first initialized; text
		/// that Geometry.Parse rejects throws there, which makes the whole type unusable.
		/// </summary>
		private static readonly Geometry presetGeometry1 = Geometry.Parse(HUJ.J(177341));

		private static readonly Geometry presetGeometry2 = Geometry.Parse(HUJ.J(177376));

		/// <summary>
		/// Cached symbol shape: J loads it through LoadGeometry only while it is null and reuses it
		/// on later calls; it stays null when no resource is found, and then only the two
		/// background areas are drawn.
		/// </summary>
		private Geometry geometry;

		/// <summary>
		/// Filled only by the first branch of LoadGeometry, and only when sizeOfImage is true.
		/// </summary>
		private Geometry imageSizeGeometry;

		private static readonly Geometry presetGeometry3 = Geometry.Parse(HUJ.J(177427));

		private static readonly Geometry presetGeometry4 = Geometry.Parse(HUJ.J(177482));

		/// <summary>
		/// Leaves data at its default: both symbol ids at their zero value, every flag false and
		/// the shade level 0, which suits an item whose state is then read in by WH.
		/// </summary>
		public VectorItem()
		{
		}

		/// <summary>
		/// Unlike the parameterless constructor, the background id is set to the value
		/// CUJ.J(327332) gives instead of being left at its default.
		/// </summary>
		public VectorItem(SymbolId symbolId)
		{
			this.data.ix = symbolId;
			this.data.ixBackground = (SymbolId)CUJ.J(327332);
		}

		public VectorItem(SymbolId symbolId, SymbolId backgroundId)
		{
			this.data.ix = symbolId;
			this.data.ixBackground = backgroundId;
		}

		/// <summary>
		/// Shows the symbol id only; the background id and the flags play no part in the text.
		/// </summary>
		public override string ToString()
		{
			return this.data.ix.ToString();
		}

		/// <summary>
		/// The marshalled size of SymbolData gives the byte count. The struct is marshalled into
		/// the block from VIY.J, copied into buffer, the block goes to PIY.J, and buffer is written
		/// out, so the stream holds exactly the marshalled form of the struct. Changing
		/// SymbolData's fields, their order or their types changes this format, and data written
		/// earlier can then no longer be read by WH.
		/// </summary>
		public void J(System.IO.Stream stream)
		{
			int size = System.Runtime.InteropServices.Marshal.SizeOf<VectorItem.SymbolData>(this.data);
			byte[] buffer = new byte[size];
			System.IntPtr ptr = VIY.J(size);
			System.Runtime.InteropServices.Marshal.StructureToPtr<VectorItem.SymbolData>(this.data, ptr, CUJ.J(324788) != 0);
			FHI.J(ptr, buffer, CUJ.J(324792), size);
			PIY.J(ptr);
			YNR.J(stream, buffer, CUJ.J(324796), buffer.Length);
		}

		/// <summary>
		/// Mirror of J(Stream): it reads the same number of bytes, copies them into a block from
		/// VIY.J, converts that block back into a SymbolData and replaces all of data (ids, flags
		/// and shade level). Width and the cached geometry field are left as they are.
		/// </summary>
		public void WH(System.IO.Stream stream)
		{
			int size = System.Runtime.InteropServices.Marshal.SizeOf<VectorItem.SymbolData>(this.data);
			System.IntPtr ptr = VIY.J(size);
			byte[] buffer = new byte[size];
			YZX.J(stream, buffer, CUJ.J(324800), size);
			QSI.J(buffer, CUJ.J(324804), ptr, size);
			this.data = (VectorItem.SymbolData)AIY.J(ptr, LWY.WH(this.data));
			PIY.J(ptr);
		}

		/// <summary>
		/// The private J does all the drawing; this method passes its arguments on in the same
		/// order, except colorSymbolViewDefaultYarnColor and size.
		/// </summary>
		public Brush CreateSingleBkSymbolBrush(Color backcolorfront, Color backcolorrear, Color forecolor, Color colorCorner, Color colorSymbolViewDefaultYarnColor, double size, Lanvemex.Components.Data.Vectors.ViewModeParameterCombination viewModeParameterCombination, bool bDefaultBackgroundFront, bool bDefaultBackgroundRear, bool bDefaultForeground, SymbolId changedId, bool bFrontViewBackgrond, bool bRearViewBackgrond, bool isKE, bool isHighlight = false, Color hightlightColor = default(Color))
		{
			return this.J(backcolorfront, backcolorrear, forecolor, colorCorner, viewModeParameterCombination, bDefaultBackgroundFront, bDefaultBackgroundRear, bDefaultForeground, changedId, bFrontViewBackgrond, bRearViewBackgrond, isKE, isHighlight, hightlightColor);
		}

		/// <summary>
		/// The symbol brush that CreateSingleBkSymbolBrush hands on to, which no piece held; written
		/// with the layout of the readable shape symbol brush (KnitVectorCache): the rear background a
		/// strip along the top, a twentieth of the cell, the front background below it, the symbol's
		/// shape over both in the fore colour (the highlight colour when highlighted), turned by the
		/// rotation its background gives. Where a default background is asked for, the symbol's own
		/// background brushes replace the colours given.
		/// </summary>
		private Brush J(Color backcolorfront, Color backcolorrear, Color forecolor, Color colorCorner, Lanvemex.Components.Data.Vectors.ViewModeParameterCombination viewModeParameterCombination, bool bDefaultBackgroundFront, bool bDefaultBackgroundRear, bool bDefaultForeground, SymbolId changedId, bool bFrontViewBackgrond, bool bRearViewBackgrond, bool isKE, bool isHighlight, Color hightlightColor)
		{
			// The defaults start as the very brushes built from the caller's colours. When
			// GetBackgroundBrushes finds no symbol-specific background it leaves both refs
			// untouched, so bDefaultBackgroundFront then still yields backcolorfront.
			Brush backFrontBrush = new SolidColorBrush(backcolorfront);
			Brush backRearBrush = new SolidColorBrush(backcolorrear);
			Brush defaultFrontBrush = backFrontBrush;
			Brush defaultRearBrush = backRearBrush;
			// Overwrites the defaults by symbol id; an id it recognizes always sets both refs,
			// with the front falling back to the rear brush where no separate front exists.
			this.GetBackgroundBrushes(ref defaultFrontBrush, ref defaultRearBrush);
			if (bDefaultBackgroundFront)
			{
				backFrontBrush = defaultFrontBrush;
			}
			if (bDefaultBackgroundRear)
			{
				backRearBrush = defaultRearBrush;
			}
			// Stays 0 unless ApplyBackground's switch matches changedId, so most symbols are drawn
			// unrotated.
			double rot = 0.0;
			// Runs after the default choice, so a brush given by the background id wins over both
			// the caller's colour and the symbol default. Only the front brush can change here;
			// the rear strip is never replaced.
			this.ApplyBackground(this.data.ixBackground, ref backFrontBrush, ref rot, viewModeParameterCombination, bDefaultBackgroundFront, changedId);
			// Loaded at most once per instance: the first call's background id decides the
			// resource name, and later calls reuse that shape.
			if (this.geometry == null)
			{
				this.LoadGeometry(this.data.ixBackground, false);
			}
			DrawingGroup drawingGroup = new DrawingGroup();
			// The drawing uses unit-square coordinates. A DrawingBrush stretches the bounds of its
			// content over the area it fills, so the strips keep their proportions only while the
			// symbol geometry stays inside 0..1.
			drawingGroup.Children.Add(new GeometryDrawing(backRearBrush, null, Geometry.Parse("F1 M 1,0 0,0 0,0.05 1,0.05 z")));
			drawingGroup.Children.Add(new GeometryDrawing(backFrontBrush, null, Geometry.Parse("F1 M 1,0.05 0,0.05 0,1 1,1 z")));
			if (this.geometry != null)
			{
				// The shape is cloned so that setting Transform does not change the cached
				// geometry reused by later calls; a frozen Freezable could not be changed at all.
				Geometry symbolGeometry = this.geometry.Clone();
				// The rotation is about the cell centre. At 90 degrees the top-middle point
				// (0.5,0) moves to the right-middle point (1,0.5), because WPF's y axis points
				// down.
				symbolGeometry.Transform = new RotateTransform(rot, 0.5, 0.5);
				drawingGroup.Children.Add(new GeometryDrawing(new SolidColorBrush(isHighlight ? hightlightColor : forecolor), null, symbolGeometry));
			}
			// A frozen drawing and brush are immutable, so the returned brush can be shared and
			// used from other threads.
			drawingGroup.Freeze();
			DrawingBrush brush = new DrawingBrush(drawingGroup);
			brush.Freeze();
			return brush;
		}

		public Brush CreateSymbolBrush(Color backcolor, Color forecolor, double width, double height)
		{
			// A non-positive size is replaced before either division below, so neither
			// height/width nor width/height can divide by zero.
			if (height <= CUJ.acqt(324808))
			{
				height = CUJ.acqt(324816);
			}
			if (width <= CUJ.acqt(324824))
			{
				width = CUJ.acqt(324832);
			}
			// Both units start from constants, and only the longer side is scaled. With width 20
			// and height 40, unitHeight becomes unitWidth × 2 and offsetY is worked out from that
			// grown height. With equal sides neither branch runs, so units and offsets keep their
			// starting values.
			double unitWidth = CUJ.acqt(324840);
			double unitHeight = CUJ.acqt(324848);
			double offsetX = CUJ.acqt(324856);
			double offsetY = CUJ.acqt(324864);
			if (height > width)
			{
				unitHeight = unitWidth * height / width;
				offsetY = (unitHeight - CUJ.acqt(324872)) / CUJ.acqt(324880);
			}
			else if (width > height)
			{
				unitWidth = unitHeight * width / height;
				offsetX = (unitWidth - CUJ.acqt(324888)) / CUJ.acqt(324896);
			}
			// The formatted units are spliced into fixed path text, each dimension twice. Text
			// that Geometry.Parse rejects makes it throw a FormatException at the background
			// geometry below.
			string widthText = YCY.J(ref unitWidth, YFF.J());
			string heightText = YCY.J(ref unitHeight, YFF.J());
			string pathData = BYY.J(new string[]
			{
				HUJ.J(170488),
				widthText,
				HUJ.J(170499),
				widthText,
				HUJ.J(12379),
				heightText,
				HUJ.J(170506),
				heightText,
				HUJ.J(62420)
			});
			SolidColorBrush backgroundBrush = SNR.J(backcolor);
			Geometry backgroundGeometry = Geometry.Parse(pathData);
			GeometryDrawing backgroundDrawing = QZR.J(backgroundBrush, null, backgroundGeometry);
			FHY.J(backgroundDrawing);
			// The symbol's outline is a fixed path that is passed through PEI.J and then combined
			// with the offsets computed above, so its placement follows the aspect handling.
			Geometry symbolGeometry = PEI.J(Geometry.Parse(HUJ.J(166804)));
			NER.J(symbolGeometry, CEI.J(offsetX, offsetY));
			// The symbol area is filled by the brush MSI.J returns. It is given this item and
			// arguments laid out like CreateSingleBkSymbolBrush's parameters: backcolor for both
			// backgrounds and the corner, forecolor, and the item's own id as changedId.
			GeometryDrawing symbolDrawing = QZR.J(MSI.J(this, backcolor, backcolor, forecolor, backcolor, BML.J(), CUJ.acqt(324944), YZI.J(), CUJ.J(324952) != 0, CUJ.J(324956) != 0, CUJ.J(324960) != 0, this.data.ix, CUJ.J(324964) != 0, CUJ.J(324968) != 0, CUJ.J(324972) != 0, CUJ.J(324976) != 0, default(Color)), null, symbolGeometry);
			FHY.J(symbolDrawing);
			DrawingGroup drawingGroup = WZR.J();
			VZR.J(DZR.J(drawingGroup), backgroundDrawing);
			VZR.J(DZR.J(drawingGroup), symbolDrawing);
			FHY.J(drawingGroup);
			DrawingBrush brush = MNR.J(drawingGroup);
			FHY.J(brush);
			return brush;
		}

		/// <summary>
		/// Read-only: only the constructors and WH set the symbol id.
		/// </summary>
		public SymbolId Index
		{
			get
			{
				return this.data.ix;
			}
		}

		/// <summary>
		/// These flag properties write straight into data, so their values are saved by J(Stream)
		/// and restored by WH. IsAutoTransferBackground also steers GetBackgroundBrushes for ids
		/// outside its fixed ranges.
		/// </summary>
		public bool IsInvalidSymbol
		{
			get
			{
				return this.data.isInvalidSymbol;
			}
			set
			{
				this.data.isInvalidSymbol = value;
			}
		}

		public bool IsFrontDot
		{
			get
			{
				return this.data.isFrontDot;
			}
			set
			{
				this.data.isFrontDot = value;
			}
		}

		public bool IsRearDot
		{
			get
			{
				return this.data.isRearDot;
			}
			set
			{
				this.data.isRearDot = value;
			}
		}

		public bool IsAutoTransferBackground
		{
			get
			{
				return this.data.isAutoTransferBackground;
			}
			set
			{
				this.data.isAutoTransferBackground = value;
			}
		}

		public bool IsFrontDontCare
		{
			get
			{
				return this.data.isFrontDontCare;
			}
			set
			{
				this.data.isFrontDontCare = value;
			}
		}

		public bool IsRearDontCare
		{
			get
			{
				return this.data.isRearDontCare;
			}
			set
			{
				this.data.isRearDontCare = value;
			}
		}

		/// <summary>
		/// No range check is made; any int is stored and persisted as is.
		/// </summary>
		public int StructureShadeLevel
		{
			get
			{
				return this.data.structureShadeLevel;
			}
			set
			{
				this.data.structureShadeLevel = value;
			}
		}

		/// <summary>
		/// The width the knit vector collection (KnitVectorCollection) gives the cable, comment and step symbols it
		/// creates (kept as set; not part of the stored symbol data).
		/// </summary>
		public int Width { get; set; }

		/// <summary>
		/// Setting a geometry before the first brush call keeps J from running LoadGeometry, and
		/// setting null makes the next brush call load it again.
		/// </summary>
		protected Geometry get_J()
		{
			return this.geometry;
		}

		protected void set_J(Geometry geom)
		{
			this.geometry = geom;
		}

		/// <summary>
		/// Takes the first name from PVY.J for which the filter matches, so when several names
		/// match, the order of that list decides. Returns null when none matches; callers test for
		/// null and pass the stream to PCY.J when done.
		/// </summary>
		private static System.IO.Stream OpenResource(string url)
		{
			VectorItem.ResourceNameFilter filter = new VectorItem.ResourceNameFilter();
			filter.url = url;
			System.Reflection.Assembly executingAssembly = WPY.J();
			string resourceName = System.Linq.Enumerable.FirstOrDefault<string>(PVY.J(executingAssembly), new System.Func<string, bool>(filter.Matches));
			if (resourceName == null)
			{
				return null;
			}
			return CVY.J(executingAssembly, resourceName);
		}

		/// <summary>
		/// The resource name is a fixed prefix, the number's text from WAI.J and a fixed suffix,
		/// joined by UUJ.J.
		/// </summary>
		private static System.IO.Stream OpenSymbolResource(ushort symbolNumber)
		{
			return VectorItem.OpenResource(UUJ.J(HUJ.J(176493), WAI.J(ref symbolNumber), HUJ.J(176423)));
		}

		/// <summary>
		/// The reader goes to QUJ.J in the finally block, so this happens even when reading or
		/// converting the text throws.
		/// </summary>
		private static Geometry ReadGeometry(System.IO.Stream stream)
		{
			System.IO.StreamReader streamReader = RDL.J(stream);
			try
			{
				Geometry result = TZI.J(JDL.J(streamReader));
				FHY.J(result);
				return result;
			}
			finally
			{
				if (streamReader != null)
				{
					QUJ.J(streamReader);
				}
			}
		}

		/// <summary>
		/// colorKey picks three values 4 apart, taken in order as the three colour bytes: 325680
		/// uses 325680, 325684 and 325688. The casts truncate, so a value of 256 becomes 0 in the
		/// default unchecked context.
		/// </summary>
		private static Brush CreateSolidBrush(int colorKey)
		{
			return SNR.J(YBE.J((byte)CUJ.J(colorKey), (byte)CUJ.J(colorKey + 4), (byte)CUJ.J(colorKey + 8)));
		}

		/// <summary>
		/// bounds holds inclusive (low, high) pairs, and an odd trailing bound is ignored. With
		/// pairs 0-2, 6-7 and 10-18, the value 7 gives true and 8 gives false; no bounds gives
		/// false.
		/// </summary>
		private static bool IsInRanges(int value, params int[] bounds)
		{
			for (int i = 0; i + 1 < bounds.Length; i += 2)
			{
				if (value >= bounds[i] && value <= bounds[i + 1])
				{
					return true;
				}
			}
			return false;
		}

		private void ApplyBackground(SymbolId ixBackGround, ref Brush brushBackGround, ref double rot, Lanvemex.Components.Data.Vectors.ViewModeParameterCombination viewModeParameterCombination, bool bDefaultBackgroundFront, SymbolId changedId)
		{
			// The view mode is reduced to 1 or 0 by comparing it with one value, and that result
			// is then compared with another; a requested default front background also enters. A
			// null brush from the lookup keeps the brush chosen earlier.
			if (((int)PZI.WH(viewModeParameterCombination) == CUJ.J(325436) ? 1 : 0) == CUJ.J(325440) || bDefaultBackgroundFront)
			{
				Brush brush = VectorItem.GetSymbolBackgroundBrush((ushort)ixBackGround);
				if (brush != null)
				{
					brushBackGround = brush;
				}
			}
			// Only changedId offsets 0 to 23 set rot. Parity picks the angle, and it flips at 16:
			// odd 1 to 15 and even 16 to 22 take the first angle, even 0 to 14 and odd 17 to 23
			// the second. So 16 gives the first angle and 17 the second. Any other id leaves rot
			// as passed in.
			switch ((ushort)changedId - CUJ.J(325776))
			{
			case 1:
			case 3:
			case 5:
			case 7:
			case 9:
			case 11:
			case 13:
			case 15:
			case 16:
			case 18:
			case 20:
			case 22:
				rot = CUJ.acqt(325780);
				break;
			case 0:
			case 2:
			case 4:
			case 6:
			case 8:
			case 10:
			case 12:
			case 14:
			case 17:
			case 19:
			case 21:
			case 23:
				rot = CUJ.acqt(325788);
				break;
			}
		}

		/// <summary>
		/// Nested threshold tests narrow id down to a few shared brushes (PLI, FEI, KSI, VLI and
		/// others) or solid colours. Null means no override, and ApplyBackground then keeps its
		/// brush. Id 0 always gets PLI.J().
		/// </summary>
		private static Brush GetSymbolBackgroundBrush(ushort id)
		{
			int offset;
			if (id <= CUJ.J(325444))
			{
				if (id <= CUJ.J(325448))
				{
					if (id <= CUJ.J(325452))
					{
						if (id <= CUJ.J(325456))
						{
							if (id == 0)
							{
								return PLI.J();
							}
							if (id == CUJ.J(325460))
							{
								return FEI.J();
							}
							return null;
						}
						// Offsets 0 to 9 are fully decided here, 2 to 5 explicitly as null; any
						// other id goes on to the single-value tests below.
						switch (id - CUJ.J(325464))
						{
						case 0:
						case 7:
						case 8:
							return KSI.J();
						case 1:
						case 6:
						case 9:
							return VLI.J();
						case 2:
						case 3:
						case 4:
						case 5:
							return null;
						}
						if (id == CUJ.J(325468))
						{
							return PLI.J();
						}
						if (id == CUJ.J(325472))
						{
							return VectorItem.CreateSolidBrush(325680);
						}
						return null;
					}
					if (id <= CUJ.J(325476))
					{
						if (id == CUJ.J(325480) || id == CUJ.J(325484))
						{
							return VectorItem.CreateSolidBrush(325680);
						}
						return null;
					}
					// This offset range comes first, so any id in it is decided by
					// GetAlternatingBrush; the second range below uses the same 0 to 48 table.
					offset = id - CUJ.J(325488);
					if (offset >= 0 && offset <= 48)
					{
						return VectorItem.GetAlternatingBrush(offset);
					}
					// The unsigned cast turns the range test into one comparison. An id just below
					// the start gives -1, which becomes 4294967295 and fails, so only ids from the
					// start through start plus the limit pass.
					if ((uint)(id - CUJ.J(325492)) <= (uint)CUJ.J(325496))
					{
						return KSI.J();
					}
					offset = id - CUJ.J(325500);
					if (offset >= 0 && offset <= 48)
					{
						return VectorItem.GetAlternatingBrush(offset);
					}
					return null;
				}
				if (id <= CUJ.J(325504))
				{
					if (id <= CUJ.J(325508))
					{
						// Offsets 0 to 278 are decided by GetExtendedSymbolBrush, whose null
						// answers also mean no override.
						offset = id - CUJ.J(325512);
						if (offset >= 0 && offset <= 278)
						{
							return VectorItem.GetExtendedSymbolBrush(offset);
						}
						if ((uint)(id - CUJ.J(325516)) <= (uint)CUJ.J(325520))
						{
							return FEI.J();
						}
						return null;
					}
					if (id == CUJ.J(325524) || id == CUJ.J(325528) || id == CUJ.J(325532))
					{
						return VLI.J();
					}
					return null;
				}
				if (id <= CUJ.J(325536))
				{
					if (id == CUJ.J(325540) || id == CUJ.J(325544))
					{
						return KSI.J();
					}
					return null;
				}
				if (id == CUJ.J(325548))
				{
					return KSI.J();
				}
				if (id == CUJ.J(325552) || id == CUJ.J(325556))
				{
					return VLI.J();
				}
				return null;
			}
			if (id <= CUJ.J(325560))
			{
				if (id <= CUJ.J(325564))
				{
					if (id <= CUJ.J(325568))
					{
						if (id == CUJ.J(325572))
						{
							return VLI.J();
						}
						if (id == CUJ.J(325576))
						{
							return KSI.J();
						}
						return null;
					}
					if (id == CUJ.J(325580) || id == CUJ.J(325584) || id == CUJ.J(325588))
					{
						return KSI.J();
					}
					return null;
				}
				if (id <= CUJ.J(325592))
				{
					if (id == CUJ.J(325596))
					{
						return KSI.J();
					}
					if (id == CUJ.J(325600))
					{
						return VLI.J();
					}
					return null;
				}
				if (id == CUJ.J(325604))
				{
					return VLI.J();
				}
				if (id == CUJ.J(325608) || id == CUJ.J(325612))
				{
					return KSI.J();
				}
				return null;
			}
			if (id <= CUJ.J(325616))
			{
				if (id <= CUJ.J(325620))
				{
					if (id == CUJ.J(325624) || id == CUJ.J(325628))
					{
						return VLI.J();
					}
					return null;
				}
				if (id == CUJ.J(325632))
				{
					return VLI.J();
				}
				if (id == CUJ.J(325636))
				{
					return KSI.J();
				}
				if (id == CUJ.J(325640))
				{
					return VLI.J();
				}
				return null;
			}
			if (id <= CUJ.J(325644))
			{
				if (id == CUJ.J(325648) || id == CUJ.J(325652))
				{
					return KSI.J();
				}
				return null;
			}
			// The id compared first and the id compared last both reach VLI.J(), the id in between
			// gets KSI.J(), and every other id gets null.
			if (id != CUJ.J(325656))
			{
				if (id == CUJ.J(325660))
				{
					return KSI.J();
				}
				if (id != CUJ.J(325664))
				{
					return null;
				}
			}
			return VLI.J();
		}

		/// <summary>
		/// The 12 to 19 band is tested before the switch, so it cannot be shadowed by a case.
		/// Offsets not listed, such as 10, fall to KSI. For example 13 gives EKR, 9 gives VLI and
		/// 48 gives ALI; callers only pass 0 to 48.
		/// </summary>
		private static Brush GetAlternatingBrush(int offset)
		{
			if (offset >= 12 && offset <= 19)
			{
				return EKR.J();
			}
			switch (offset)
			{
			case 0:
			case 2:
			case 4:
			case 6:
			case 9:
			case 11:
			case 24:
			case 26:
			case 28:
			case 30:
			case 32:
			case 35:
			case 36:
			case 39:
			case 40:
			case 42:
			case 44:
			case 46:
				return VLI.J();
			case 48:
				return ALI.J();
			default:
				return KSI.J();
			}
		}

		/// <summary>
		/// The bands rise, and the first bound an offset fits decides it: ≤34 FEI, 35–99 null,
		/// 100–105 FEI, 106–109 EKR, 110–119 FEI, 120–130 null, 131–138 FEI, 139–142 EKR, 143–199
		/// null. Above 199 single cases apply, and unlisted ones such as 200 get FEI.
		/// </summary>
		private static Brush GetExtendedSymbolBrush(int offset)
		{
			if (offset <= 34)
			{
				return FEI.J();
			}
			if (offset <= 99)
			{
				return null;
			}
			if (offset <= 105)
			{
				return FEI.J();
			}
			if (offset <= 109)
			{
				return EKR.J();
			}
			if (offset <= 119)
			{
				return FEI.J();
			}
			if (offset <= 130)
			{
				return null;
			}
			if (offset <= 138)
			{
				return FEI.J();
			}
			if (offset <= 142)
			{
				return EKR.J();
			}
			if (offset <= 199)
			{
				return null;
			}
			switch (offset)
			{
			case 201:
			case 213:
			case 217:
			case 218:
			case 223:
			case 259:
			case 262:
				return KSI.J();
			case 208:
			case 209:
			case 254:
			case 255:
			case 257:
			case 258:
				return EKR.J();
			case 233:
				return VectorItem.CreateSolidBrush(325668);
			case 234:
			case 235:
			case 246:
			case 247:
			case 260:
				return null;
			case 248:
				return VectorItem.CreateSolidBrush(325692);
			case 249:
				return VectorItem.CreateSolidBrush(325704);
			case 250:
				return VectorItem.CreateSolidBrush(325716);
			case 251:
			case 252:
				return VectorItem.CreateSolidBrush(325728);
			case 274:
				return VectorItem.CreateSolidBrush(325752);
			case 277:
				return VectorItem.CreateSolidBrush(325764);
			case 278:
				return VectorItem.CreateSolidBrush(325740);
			default:
				return FEI.J();
			}
		}

		/// <summary>
		/// Resource choice depends on the range the symbol id falls in. The first range builds the
		/// name from the background id and falls back to one fixed resource; only this branch
		/// honours sizeOfImage and it returns early. The other ranges try a symbol-number or
		/// background-based name and fall back to a fixed symbol number. When every lookup fails,
		/// neither geometry field is assigned.
		/// </summary>
		private void LoadGeometry(SymbolId ixBackGround, bool sizeOfImage)
		{
			ushort ix = (ushort)this.data.ix;
			System.IO.Stream stream;
			if (ix <= CUJ.J(325796) || (ix >= CUJ.J(325800) && ix <= CUJ.J(325804)))
			{
				stream = VectorItem.OpenResource(UUJ.J(HUJ.J(176406), ixBackGround.ToString(), HUJ.J(176423)));
				if (stream == null)
				{
					stream = VectorItem.OpenResource(HUJ.J(176432));
				}
				if (stream != null)
				{
					if (sizeOfImage)
					{
						this.imageSizeGeometry = VectorItem.ReadGeometry(stream);
					}
					else
					{
						this.geometry = VectorItem.ReadGeometry(stream);
					}
					PCY.J(stream);
				}
				return;
			}
			if ((ix >= CUJ.J(325808) && ix <= CUJ.J(325812)) || (ix >= CUJ.J(325816) && ix <= CUJ.J(325820)))
			{
				stream = VectorItem.OpenSymbolResource(ix);
				if (stream == null)
				{
					stream = VectorItem.OpenSymbolResource((ushort)CUJ.J(325824));
				}
			}
			else if (ix >= CUJ.J(325828) && ix <= CUJ.J(325832))
			{
				stream = VectorItem.OpenResource(UUJ.J(HUJ.J(176516), ixBackGround.ToString(), HUJ.J(176423)));
				if (stream == null)
				{
					stream = VectorItem.OpenSymbolResource((ushort)CUJ.J(325836));
				}
			}
			else if (ix >= CUJ.J(325840) && ix <= CUJ.J(325844))
			{
				stream = VectorItem.OpenResource(UUJ.J(HUJ.J(176547), ixBackGround.ToString(), HUJ.J(176423)));
				if (stream == null)
				{
					stream = VectorItem.OpenSymbolResource((ushort)CUJ.J(325848));
				}
			}
			else if (ix >= CUJ.J(325852) && ix <= CUJ.J(325856))
			{
				stream = VectorItem.OpenResource(UUJ.J(HUJ.J(176574), ixBackGround.ToString(), HUJ.J(176423)));
				if (stream == null)
				{
					stream = VectorItem.OpenSymbolResource((ushort)CUJ.J(325860));
				}
			}
			else
			{
				stream = VectorItem.OpenSymbolResource((ushort)CUJ.J(325864));
			}
			// Only the later branches get here, and they always fill geometry whatever sizeOfImage
			// says.
			if (stream != null)
			{
				this.geometry = VectorItem.ReadGeometry(stream);
				PCY.J(stream);
			}
		}

		/// <summary>
		/// Uses the same threshold-tree layout as the brush lookups to map a background id to a
		/// name. Ids no branch covers return string.Empty, as do the explicit cases 1–3, 13 and 14
		/// of the last switch; offsets 21 and 22 of the first switch share one name.
		/// </summary>
		private string GetBackgroundName(SymbolId ixBackGround)
		{
			int id = (ushort)ixBackGround;
			if (id <= CUJ.J(325868))
			{
				if (id <= CUJ.J(325872))
				{
					if (id == CUJ.J(325876))
					{
						return HUJ.J(177333);
					}
					switch (id - CUJ.J(325880))
					{
					case 0:
						return HUJ.J(176611);
					case 1:
						return HUJ.J(176626);
					case 2:
						return HUJ.J(176635);
					case 3:
						return HUJ.J(176650);
					case 4:
						return HUJ.J(176659);
					case 5:
						return HUJ.J(176668);
					case 6:
						return HUJ.J(176677);
					case 7:
						return HUJ.J(176686);
					case 8:
						return HUJ.J(176695);
					case 9:
						return HUJ.J(176708);
					case 10:
						return HUJ.J(176721);
					case 11:
						return HUJ.J(176734);
					case 12:
						return HUJ.J(176747);
					case 13:
						return HUJ.J(176760);
					case 14:
						return HUJ.J(176773);
					case 15:
						return HUJ.J(176794);
					case 16:
						return HUJ.J(176815);
					case 17:
						return HUJ.J(176830);
					case 18:
						return HUJ.J(176845);
					case 19:
						return HUJ.J(176860);
					case 20:
						return HUJ.J(176875);
					case 21:
					case 22:
						return HUJ.J(176890);
					case 23:
						return HUJ.J(176911);
					case 24:
						return HUJ.J(176928);
					case 25:
						return HUJ.J(176945);
					case 26:
						return HUJ.J(176962);
					case 27:
						return HUJ.J(176979);
					case 28:
						return HUJ.J(176996);
					case 29:
						return HUJ.J(177017);
					case 30:
						return HUJ.J(177038);
					case 31:
						return HUJ.J(177053);
					case 32:
						return HUJ.J(177068);
					case 33:
						return HUJ.J(177083);
					case 34:
						return HUJ.J(177098);
					}
					// Reached only when the switch above has no case for the offset. Offsets 5 to
					// 17 of this second table have no case and end in string.Empty.
					switch (id - CUJ.J(325884))
					{
					case 0:
						return HUJ.J(177113);
					case 1:
						return HUJ.J(177118);
					case 2:
						return HUJ.J(177123);
					case 3:
						return HUJ.J(177128);
					case 4:
						return HUJ.J(177133);
					case 18:
						return HUJ.J(177138);
					case 19:
						return HUJ.J(177143);
					case 20:
						return HUJ.J(177148);
					case 21:
						return HUJ.J(177153);
					case 22:
						return HUJ.J(177158);
					case 23:
						return HUJ.J(177163);
					case 24:
						return HUJ.J(177168);
					case 25:
						return HUJ.J(177173);
					case 26:
						return HUJ.J(177178);
					case 27:
						return HUJ.J(177183);
					case 28:
						return HUJ.J(177190);
					case 29:
						return HUJ.J(177197);
					case 30:
						return HUJ.J(177204);
					}
					return string.Empty;
				}
				switch (id - CUJ.J(325888))
				{
				case 0:
					return HUJ.J(177218);
				case 1:
					return HUJ.J(177223);
				case 2:
					return HUJ.J(177228);
				case 3:
					return HUJ.J(177233);
				case 4:
					return HUJ.J(177238);
				case 5:
					return HUJ.J(177243);
				case 6:
					return HUJ.J(177248);
				case 7:
					return HUJ.J(177253);
				case 8:
					return HUJ.J(177258);
				case 9:
					return HUJ.J(177263);
				}
				if (id == CUJ.J(325892))
				{
					return HUJ.J(177209);
				}
				if (id == CUJ.J(325896))
				{
					return HUJ.J(70767);
				}
				return string.Empty;
			}
			if (id <= CUJ.J(325900))
			{
				if (id == CUJ.J(325904))
				{
					return HUJ.J(177212);
				}
				if (id == CUJ.J(325908))
				{
					return HUJ.J(177215);
				}
				if (id == CUJ.J(325912))
				{
					return HUJ.J(74322);
				}
				return string.Empty;
			}
			switch (id - CUJ.J(325916))
			{
			case 0:
				return HUJ.J(177268);
			case 1:
			case 2:
			case 3:
			case 13:
			case 14:
				return string.Empty;
			case 4:
				return HUJ.J(177273);
			case 5:
				return HUJ.J(177278);
			case 6:
				return HUJ.J(177283);
			case 7:
				return HUJ.J(177290);
			case 8:
				return HUJ.J(177295);
			case 9:
				return HUJ.J(177302);
			case 10:
				return HUJ.J(177309);
			case 11:
				return HUJ.J(177316);
			case 12:
				return HUJ.J(177323);
			case 15:
				return HUJ.J(177338);
			}
			if (id == CUJ.J(325920) || id == CUJ.J(325924))
			{
				return HUJ.J(177330);
			}
			return string.Empty;
		}

		/// <summary>
		/// The fixed ranges are tested in order, and the first match sets both refs and returns, so
		/// the auto-transfer flag is consulted only for ids outside them. After that the per-id
		/// table applies, and a null from it leaves both refs exactly as the caller passed them.
		/// </summary>
		private void GetBackgroundBrushes(ref Brush backFrontBrush, ref Brush backRearBrush)
		{
			Brush primaryBrush = SNR.J(YBE.J((byte)CUJ.J(325928), (byte)CUJ.J(325932), (byte)CUJ.J(325936)));
			Brush secondaryBrush = SNR.J(YBE.J((byte)CUJ.J(325940), (byte)CUJ.J(325944), (byte)CUJ.J(325948)));
			Brush defaultBrush = SNR.J(YBE.J((byte)CUJ.J(325952), (byte)CUJ.J(325956), (byte)CUJ.J(325960)));
			ushort ix = (ushort)this.data.ix;
			if (ix >= CUJ.J(325964) && ix <= CUJ.J(325968))
			{
				backRearBrush = primaryBrush;
				// Front and rear get the same brush object here and in the other single-colour
				// ranges.
				backFrontBrush = backRearBrush;
				return;
			}
			if (ix >= CUJ.J(325972) && ix <= CUJ.J(325976))
			{
				backRearBrush = EKR.J();
				backFrontBrush = primaryBrush;
				return;
			}
			if (ix >= CUJ.J(325980) && ix <= CUJ.J(325984))
			{
				backRearBrush = primaryBrush;
				backFrontBrush = EKR.J();
				return;
			}
			if (ix >= CUJ.J(325988) && ix <= CUJ.J(325992))
			{
				backRearBrush = secondaryBrush;
				backFrontBrush = backRearBrush;
				return;
			}
			if (ix >= CUJ.J(325996) && ix <= CUJ.J(326000))
			{
				backRearBrush = EKR.J();
				backFrontBrush = secondaryBrush;
				return;
			}
			if (ix >= CUJ.J(326004) && ix <= CUJ.J(326008))
			{
				backRearBrush = secondaryBrush;
				backFrontBrush = EKR.J();
				return;
			}
			if (ix >= CUJ.J(326012) && ix <= CUJ.J(326016))
			{
				backRearBrush = SNR.J(YBE.J((byte)CUJ.J(326020), (byte)CUJ.J(326024), (byte)CUJ.J(326028)));
				backFrontBrush = backRearBrush;
				return;
			}
			if (this.data.isAutoTransferBackground)
			{
				backRearBrush = RLI.J();
				backFrontBrush = backRearBrush;
				return;
			}
			Brush frontBrush;
			Brush rearBrush = VectorItem.GetSymbolRearBrush(ix, primaryBrush, secondaryBrush, defaultBrush, out frontBrush);
			if (rearBrush != null)
			{
				backRearBrush = rearBrush;
				// Most table entries give only a rear brush, and the front then takes that same
				// brush.
				backFrontBrush = frontBrush ?? rearBrush;
			}
		}

		/// <summary>
		/// Returns the rear brush and, for a few offsets only (for example 110, 113–115, 203–205,
		/// 219 and 253–258 of the large table), a separate front brush through frontBrush.
		/// frontBrush is set to null first, so every return leaves it assigned. Null means no
		/// symbol-specific background.
		/// </summary>
		private static Brush GetSymbolRearBrush(ushort id, Brush primaryBrush, Brush secondaryBrush, Brush defaultBrush, out Brush frontBrush)
		{
			frontBrush = null;
			int offset;
			if (id <= CUJ.J(326032))
			{
				if (id <= CUJ.J(326036))
				{
					if (id <= CUJ.J(326040))
					{
						offset = id - CUJ.J(326044);
						if (offset >= 0 && offset <= 27)
						{
							// Offset 12 lies in 10–18 and gets defaultBrush; offset 8 lies in no
							// pair and gets null.
							return VectorItem.IsInRanges(offset, 0, 2, 6, 7, 10, 18, 27, 27) ? defaultBrush : null;
						}
						return id == CUJ.J(326048) ? defaultBrush : null;
					}
					if (id == CUJ.J(326052) || id == CUJ.J(326056) || id == CUJ.J(326060))
					{
						return defaultBrush;
					}
					return null;
				}
				if (id <= CUJ.J(326064))
				{
					if (id == CUJ.J(326068) || id == CUJ.J(326072))
					{
						return defaultBrush;
					}
					return null;
				}
				if (id == CUJ.J(326076) || id == CUJ.J(326080))
				{
					return defaultBrush;
				}
				offset = id - CUJ.J(326084);
				if (offset >= 0 && offset <= 48)
				{
					// Offsets 47 and 48 always get RLI; the rest go by the pairs, so 30 (in 29–32)
					// gets RLI and 5 gets TLI.
					if (offset >= 47 || VectorItem.IsInRanges(offset, 3, 4, 7, 8, 11, 12, 24, 24, 29, 32, 37, 40, 43, 44))
					{
						return RLI.J();
					}
					return TLI.J();
				}
				return null;
			}
			if (id <= CUJ.J(326088))
			{
				if (id <= CUJ.J(326092))
				{
					// Cases cover offsets 0 to 9; any other id goes on to the next offset range.
					switch (id - CUJ.J(326096))
					{
					case 0:
					case 1:
					case 7:
					case 8:
						return VectorItem.CreateSolidBrush(326144);
					case 2:
						return ALI.J();
					case 3:
					case 4:
					case 5:
					case 6:
						return null;
					case 9:
						return VectorItem.CreateSolidBrush(327176);
					}
					offset = id - CUJ.J(326100);
					if (offset >= 0 && offset <= 48)
					{
						// Offset 0 gets defaultBrush before the pairs are tested. Unlike the table
						// above there is no rule for 47 and up, so 47 and 48 get TLI here.
						if (offset == 0)
						{
							return defaultBrush;
						}
						if (VectorItem.IsInRanges(offset, 3, 4, 7, 8, 11, 12, 24, 24, 29, 32, 37, 40, 43, 44))
						{
							return RLI.J();
						}
						return TLI.J();
					}
					return null;
				}
				switch (id - CUJ.J(326104))
				{
				case 0:
					return VectorItem.CreateSolidBrush(326204);
				case 1:
					return VectorItem.CreateSolidBrush(326228);
				case 2:
					return null;
				case 3:
					return VectorItem.CreateSolidBrush(326576);
				case 4:
					return VectorItem.CreateSolidBrush(326156);
				}
				// Reached only when the first switch has no case. Offsets with no case in either
				// switch, for example 62 and above, go on to the offset table below.
				switch (id - CUJ.J(326108))
				{
				case 0:
					return VectorItem.CreateSolidBrush(326588);
				case 4:
					return VectorItem.CreateSolidBrush(326168);
				case 5:
					return VectorItem.CreateSolidBrush(326240);
				case 8:
					return VectorItem.CreateSolidBrush(326312);
				case 10:
					return VectorItem.CreateSolidBrush(326252);
				case 11:
					return VectorItem.CreateSolidBrush(326264);
				case 12:
					return VectorItem.CreateSolidBrush(326216);
				case 14:
					return VectorItem.CreateSolidBrush(326324);
				case 15:
					return VectorItem.CreateSolidBrush(326336);
				case 16:
					return VectorItem.CreateSolidBrush(326348);
				case 17:
					return VectorItem.CreateSolidBrush(326600);
				case 18:
					return VectorItem.CreateSolidBrush(326276);
				case 19:
					return VectorItem.CreateSolidBrush(326360);
				case 20:
					return VectorItem.CreateSolidBrush(326372);
				case 22:
					return VectorItem.CreateSolidBrush(326612);
				case 23:
					return VectorItem.CreateSolidBrush(326192);
				case 26:
					return VectorItem.CreateSolidBrush(326288);
				case 27:
					return VectorItem.CreateSolidBrush(326624);
				case 28:
					return VectorItem.CreateSolidBrush(326180);
				case 29:
					return VectorItem.CreateSolidBrush(326300);
				case 36:
					return VectorItem.CreateSolidBrush(326384);
				case 37:
					return VectorItem.CreateSolidBrush(326432);
				case 40:
					return VectorItem.CreateSolidBrush(326504);
				case 42:
					return VectorItem.CreateSolidBrush(326444);
				case 43:
					return VectorItem.CreateSolidBrush(326456);
				case 44:
					return VectorItem.CreateSolidBrush(326420);
				case 46:
					return VectorItem.CreateSolidBrush(326516);
				case 47:
					return VectorItem.CreateSolidBrush(326528);
				case 48:
					return VectorItem.CreateSolidBrush(326540);
				case 50:
					return VectorItem.CreateSolidBrush(326468);
				case 51:
					return VectorItem.CreateSolidBrush(326552);
				case 52:
					return VectorItem.CreateSolidBrush(326564);
				case 55:
					return VectorItem.CreateSolidBrush(326408);
				case 58:
					return VectorItem.CreateSolidBrush(326480);
				case 60:
					return VectorItem.CreateSolidBrush(326396);
				case 61:
					return VectorItem.CreateSolidBrush(326492);
				case 1:
				case 2:
				case 3:
				case 6:
				case 7:
				case 9:
				case 13:
				case 21:
				case 24:
				case 25:
				case 30:
				case 31:
				case 32:
				case 33:
				case 34:
				case 35:
				case 38:
				case 39:
				case 41:
				case 45:
				case 49:
				case 53:
				case 54:
				case 56:
				case 57:
				case 59:
					return null;
				}
				offset = id - CUJ.J(326112);
				// These two ranges are tested before the switch, so the switch needs no cases
				// inside them: 0 to 34 give YLI and 170 to 179 share one solid colour.
				if (offset >= 0 && offset <= 34)
				{
					return YLI.J();
				}
				if (offset >= 170 && offset <= 179)
				{
					return VectorItem.CreateSolidBrush(327224);
				}
				switch (offset)
				{
				case 100:
					return VectorItem.CreateSolidBrush(326636);
				case 101:
					return VectorItem.CreateSolidBrush(326648);
				case 102:
					return VectorItem.CreateSolidBrush(326660);
				case 103:
					return VectorItem.CreateSolidBrush(326672);
				case 104:
					return VectorItem.CreateSolidBrush(326684);
				case 105:
					return VectorItem.CreateSolidBrush(326696);
				case 106:
					return VectorItem.CreateSolidBrush(326708);
				case 107:
					return VectorItem.CreateSolidBrush(326720);
				case 108:
					return VectorItem.CreateSolidBrush(326732);
				case 109:
					return VectorItem.CreateSolidBrush(326744);
				case 110:
					// Here and in the few other two-brush cases the front colour differs from the
					// rear, so GetBackgroundBrushes sets them separately.
					frontBrush = VectorItem.CreateSolidBrush(326768);
					return VectorItem.CreateSolidBrush(326756);
				case 111:
					return VectorItem.CreateSolidBrush(326780);
				case 112:
					return VectorItem.CreateSolidBrush(326792);
				case 113:
					frontBrush = VectorItem.CreateSolidBrush(326816);
					return VectorItem.CreateSolidBrush(326804);
				case 114:
					frontBrush = VectorItem.CreateSolidBrush(326840);
					return VectorItem.CreateSolidBrush(326828);
				case 115:
					frontBrush = VectorItem.CreateSolidBrush(326864);
					return VectorItem.CreateSolidBrush(326852);
				case 116:
					return VectorItem.CreateSolidBrush(326876);
				case 117:
					return VectorItem.CreateSolidBrush(326888);
				case 118:
					return VectorItem.CreateSolidBrush(326900);
				case 119:
					return VectorItem.CreateSolidBrush(326912);
				case 131:
					return VectorItem.CreateSolidBrush(326924);
				case 132:
					return VectorItem.CreateSolidBrush(326936);
				case 133:
					return VectorItem.CreateSolidBrush(326948);
				case 134:
					return VectorItem.CreateSolidBrush(326960);
				case 135:
					return VectorItem.CreateSolidBrush(326972);
				case 136:
					return VectorItem.CreateSolidBrush(326984);
				case 137:
					return VectorItem.CreateSolidBrush(326996);
				case 138:
					return VectorItem.CreateSolidBrush(327008);
				case 139:
					return VectorItem.CreateSolidBrush(327020);
				case 140:
					return VectorItem.CreateSolidBrush(327032);
				case 141:
					return VectorItem.CreateSolidBrush(327044);
				case 142:
					return VectorItem.CreateSolidBrush(327056);
				case 200:
				case 201:
				case 202:
				case 212:
				case 214:
				case 223:
				case 224:
				case 225:
				case 226:
				case 227:
				case 246:
					return ALI.J();
				case 203:
					frontBrush = VectorItem.CreateSolidBrush(327116);
					return VectorItem.CreateSolidBrush(327104);
				case 204:
					frontBrush = VectorItem.CreateSolidBrush(327140);
					return VectorItem.CreateSolidBrush(327128);
				case 205:
					frontBrush = VectorItem.CreateSolidBrush(327164);
					return VectorItem.CreateSolidBrush(327152);
				case 206:
					return RLI.J();
				case 207:
					return VectorItem.CreateSolidBrush(327188);
				case 208:
				case 209:
					return TLI.J();
				case 210:
				case 211:
				case 213:
				case 215:
				case 216:
				case 217:
				case 218:
					return EKR.J();
				case 219:
					// The caller-built brushes are used instead of table colours: primary on the
					// front, secondary on the rear.
					frontBrush = primaryBrush;
					return secondaryBrush;
				case 220:
				case 221:
					return VectorItem.CreateSolidBrush(327068);
				case 222:
				case 228:
				case 229:
					return JLI.J();
				case 230:
					return VectorItem.CreateSolidBrush(327080);
				case 231:
				case 237:
				case 238:
				case 239:
				case 240:
				case 241:
				case 242:
				case 243:
				case 244:
				case 245:
					return VectorItem.CreateSolidBrush(327092);
				case 233:
				case 236:
				case 275:
					return DLI.J();
				case 234:
				case 235:
				case 247:
					return VectorItem.CreateSolidBrush(327176);
				case 253:
					frontBrush = VectorItem.CreateSolidBrush(327200);
					return EKR.J();
				case 254:
				case 255:
					frontBrush = TLI.J();
					return ALI.J();
				case 256:
					frontBrush = EKR.J();
					return VectorItem.CreateSolidBrush(327212);
				case 257:
				case 258:
					frontBrush = ALI.J();
					return TLI.J();
				case 263:
					return VectorItem.CreateSolidBrush(327236);
				case 264:
					return VectorItem.CreateSolidBrush(327248);
				case 265:
					return VectorItem.CreateSolidBrush(327260);
				case 266:
					return VectorItem.CreateSolidBrush(327272);
				case 268:
				case 269:
				case 270:
				case 271:
				case 272:
					return VectorItem.CreateSolidBrush(327284);
				case 273:
					return VectorItem.CreateSolidBrush(327296);
				case 276:
					return VectorItem.CreateSolidBrush(327320);
				}
				return null;
			}
			if (id <= CUJ.J(326116))
			{
				if (id == CUJ.J(326120))
				{
					return VectorItem.CreateSolidBrush(327308);
				}
				switch (id - CUJ.J(326124))
				{
				case 0:
				case 1:
				case 3:
				case 5:
				case 6:
				case 7:
					return DLI.J();
				case 2:
				case 4:
				case 8:
				case 9:
				case 10:
					return EKR.J();
				}
				offset = id - CUJ.J(326128);
				// No bound is checked before the table, so an offset beyond the last pair or below
				// 0 gives null. Offset 40 lies in 38–45 and gets defaultBrush; offset 8 gets null.
				return VectorItem.IsInRanges(offset, 0, 7, 10, 15, 18, 23, 38, 45, 47, 52, 55, 60, 75, 82, 85, 89, 92, 97, 112, 119, 122, 125, 128, 133, 148, 155, 158, 161, 164, 169, 184, 191, 194, 196, 199, 204, 219, 226, 229, 231, 234, 239, 254, 261, 264, 265, 268, 273) ? defaultBrush : null;
			}
			offset = id - CUJ.J(326132);
			if (offset >= 0 && offset <= 280)
			{
				// Offset 70 lies in 63–79 and gets defaultBrush; offset 50 falls between 32–48 and
				// 63–79 and gets null.
				return VectorItem.IsInRanges(offset, 0, 7, 10, 17, 32, 48, 63, 79, 94, 101, 104, 109, 124, 139, 154, 161, 164, 168, 183, 190, 193, 197, 212, 219, 222, 225, 240, 247, 250, 253, 268, 275, 278, 280) ? defaultBrush : null;
			}
			offset = id - CUJ.J(326136);
			if (offset >= 0 && offset <= 38)
			{
				return VectorItem.IsInRanges(offset, 0, 7, 10, 12, 27, 34, 37, 38) ? defaultBrush : null;
			}
			offset = id - CUJ.J(326140);
			// Every id not handled above ends here; offsets below 0 or outside the four pairs give
			// null.
			return VectorItem.IsInRanges(offset, 0, 3, 6, 11, 14, 17, 20, 25) ? defaultBrush : null;
		}

		/// <summary>
		/// Its marshalled form is the stream format read and written by WH and J(Stream). By
		/// default each bool field marshals as a 4-byte Win32 BOOL, and the fields follow in
		/// declaration order.
		/// </summary>
		private struct SymbolData
		{

			public SymbolId ix;

			public SymbolId ixBackground;

			public bool isInvalidSymbol;

			public bool isFrontDot;

			public bool isRearDot;

			public bool isAutoTransferBackground;

			public bool isFrontDontCare;

			public bool isRearDontCare;

			public int structureShadeLevel;
		}

		/// <summary>
		/// Carries the url to the predicate given to FirstOrDefault in OpenResource; each candidate
		/// name is tested by SVY.J against that url.
		/// </summary>
		private sealed class ResourceNameFilter
		{
			public string url;

			internal bool Matches(string resourceName)
			{
				return SVY.J(resourceName, this.url);
			}
		}
	}
}
