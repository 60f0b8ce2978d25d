using System.Collections.Generic;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// A line of the shape rasterizer (<see cref="RasterizeShapeElement"/>): one shape line item of an element's left
	/// or right side with its start point and its size in stitches and rows. RasterizeShapeElement.CutEdgeAndFill's CloseLines
	/// makes one as <c>new FVV(ams, this, item, Key16.Empty)</c> (the readable piece
	/// <c>ShapeGroup</c> as <c>new ShapeLine(ams, this, lineItem, mainKey)</c>), sets its StartPoint
	/// and reads its EndPoint, Width right of the start and Height above it (rows grow upward), as
	/// RasterizeShapeLine's EndPosition and steppings go; its Width is moved by whole stitches
	/// (AdjustRightLine), RasterizeShapeElement.ClosuresAndIterators matches a line by its main key (<c>WH</c>), RasterizeSingleShape by its own key.
	/// </summary>
	internal sealed class FVV : IRasterizeShapeLine
	{
		public FVV(OVV state, IRasterizeShapeElement element, ITableItemRefShapeLine lineItem, Key16 mainKey)
		{
			State = state;
			Element = element;
			LineItem = lineItem;
			WH = mainKey;
		}

		public OVV State { get; }

		public IRasterizeShapeElement Element { get; }

		public ITableItemRefShapeLine LineItem { get; }

		/// <summary>The key of the line item.</summary>
		public Key16 Key => LineItem.Key;

		/// <summary>The key of the main line this line belongs to (empty for a line of its own).</summary>
		public Key16 WH { get; }

		public Position<int> StartPoint { get; set; }

		/// <summary>The keys of the lines the item references, as ResolveReferences takes them.</summary>
		public List<Key16> References { get; } = new List<Key16>();

		/// <summary>Takes the keys of the lines the item references (ShapeGroup, where it has any).</summary>
		public void ResolveReferences()
		{
			References.Clear();
			References.AddRange(LineItem.References);
		}

		private readonly List<LineAttachment> attachments = new List<LineAttachment>();

		/// <summary>The attachments placed at the line (ShapeGroup places them after its grid).</summary>
		public IEnumerable<LineAttachment> Attachments => attachments;

		public bool HasAttachments => attachments.Count > 0;

		public void AddAttachment(LineAttachment attachment)
		{
			attachments.Add(attachment);
		}

		/// <summary>The line's horizontal offset from its start to its end (ShapeGroup moves an edge by its sign): its width.</summary>
		public int Offset => Width;

		/// <summary>The line's length in stitches or rows, whichever is longer (RasterizeShapeElement.CutEdgeAndFill compares it with its line distance limit).</summary>
		public int Distance => System.Math.Max(System.Math.Abs(Width), System.Math.Abs(Height));

		/// <summary>Where an added line of the element lies (RasterizeShapeElement.CutEdgeAndFill's cut edge offset looks for the bottom and side ones); none until set.</summary>
		public ShapeElementAddLinePosition AddLinePosition { get; set; }

		/// <summary>The key of the line this one is linked to, whose following lines give its end (RasterizeShapeElement.CutEdgeAndFill's anchors); empty until set.</summary>
		public Key16 LinkKey { get; set; }

		private int? width;

		private int? height;

		/// <summary>
		/// The line's width in stitches: its item's LineSizeXInStitches until the rasterizing moves
		/// it (AdjustRightLine, Stretch), then its own, as the rasterized shape line keeps its
		/// WidthInPixels, so the item keeps its size for the next rasterizing.
		/// </summary>
		public int Width
		{
			get { return width ?? LineItem.LineSizeXInStitches; }
			set { width = value; }
		}

		/// <summary>The line's height in rows: its item's LineSizeYInStitches until the rasterizing moves it, then its own.</summary>
		public int Height
		{
			get { return height ?? LineItem.LineSizeYInStitches; }
			set { height = value; }
		}

		public Position<int> EndPoint => new Position<int>(StartPoint.X + Width, StartPoint.Y + Height);

		/// <summary>Whether the line lies on the shape's left half (its item's LineLocationForMainLine).</summary>
		public bool IsLeftHalf => LineItem.LineLocationForMainLine == LineLocation.LeftHalf;

		/// <summary>Whether the line lies on the shape's right half (its item's LineLocationForMainLine).</summary>
		public bool IsRightHalf => LineItem.LineLocationForMainLine == LineLocation.RightHalf;

		// The line as the form converter (ShapeToForm) hands it on: an IRasterizeShapeLine, as the rasterized
		// shape line of the other converter (RasterizeShapeLine) is one.
		IShapeElement IRasterizeShapeLine.ShapeElement => Element.ShapeElement;

		public Position<int> StartPosition => StartPoint;

		public Position<int> EndPosition => EndPoint;

		public ITableItemRefShapeLine ShapeLine => LineItem;

		/// <summary>
		/// The line's steppings in the raster, from its width and height as the rasterizing leaves
		/// them: the rasterized shape line's rule (RasterizeAndTransfer, collecting only), given them
		/// as its size.
		/// </summary>
		public IEnumerable<Position<int>> RasterSteppings
		{
			get
			{
				var line = new RasterizeShapeLine(new OperationData(new OperationView(false, null), TransferMode.None, false, null), null, LineItem, Key) { WidthInPixels = Width, HeightInPixels = Height };
				line.RasterizeAndTransfer(new ConverterShapeLine(ConverterMode.Simple, ConverterDirection.Forward, StartPoint));
				return line.RasterSteppings;
			}
		}
	}
}
