namespace Dalranix.Cps.Vision.Components.PatternData
{
	/// <summary>
	/// The values that the template 22 gives a shape element and it holds nowhere else: each keeps
	/// what is set.
	/// </summary>
	internal sealed partial class ShapeElement
	{
		public bool Enabled { get; set; }

		public bool IsAdditionalPriority { get; set; }

		/// <summary>
		/// An element as a template (setter 139) makes one for its shape data: enabled or not, with
		/// the measurement and the line it refers to; its points, neighbours, references, input type,
		/// id, split points, weights and comment keep what is set.
		/// </summary>
		public ShapeElement(bool enabled, global::Lanvemex.Components.Data.Key16 refMeasurement, global::Lanvemex.Components.Data.Key16 refLine) : this(null)
		{
			Enabled = enabled;
			RefMeasurement = refMeasurement;
			RefLine = refLine;
		}

		public global::Lanvemex.Components.Data.Key16 From { get; set; }

		public global::Lanvemex.Components.Data.Key16 To { get; set; }

		public global::Lanvemex.Components.Data.Key16 Middle { get; set; }

		public global::Lanvemex.Components.Data.Key16 Previous { get; set; }

		public global::Lanvemex.Components.Data.Key16 Successor { get; set; }

		public global::Lanvemex.Components.Data.Key16 RefMeasurement { get; set; }

		public global::Lanvemex.Components.Data.Key16 RefLine { get; set; }

		public global::Lanvemex.Components.Data.Key16 RefPoint { get; set; }

		public global::Lanvemex.Components.Data.PatternData.Shape.ShapeInputType InputType { get; set; }

		public System.Guid Guid { get; set; }

		public global::Lanvemex.Components.Data.PatternData.Shape.SplitPoint[] SplitPoints { get; set; }

		public global::Lanvemex.Components.Data.Position<double> HalfSquareweight { get; set; }

		public global::Lanvemex.Components.Data.Position<double> FromWeight { get; set; }

		public string Comment { get; set; }
		public System.Collections.Generic.IList<global::Lanvemex.Components.Data.Key16> Nodes
		{
			get { return shapeLineKeys; }
		}

		public global::Lanvemex.Components.Data.PatternData.Tables.ITableRefShapeLine LineReference
		{
			get { return singleShape.TableShapeLine; }
		}
		// How the element's border is laid, kept as set.
		public global::Lanvemex.Components.Data.PatternData.Shape.BorderBehaviour BorderBehaviour { get; set; }
		public double Thickness { get; set; }
		// Whether the element is knitted crossed (the shape rasterizer), kept as set.
		public bool IsCrossTest { get; set; }
	}
}
