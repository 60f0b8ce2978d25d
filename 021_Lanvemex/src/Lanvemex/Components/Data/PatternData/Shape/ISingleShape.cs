using System;
using System.Collections.Generic;
using JetBrains.Annotations;
using Lanvemex.Components.Data.PatternData.PatternElement;
using Lanvemex.Components.Data.PatternData.Start;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Data.PatternData.Shape {
	/// <summary>
	/// This interface describes a single shape in a shape size. A single shape can contain
	/// a base element ist additional elements. A single shape has a fixed dimension in stitches.
	/// </summary>
	[System.Runtime.InteropServices.Guid("0D142065-60A7-4F81-84A3-3A95E3D9F292")]
	public interface ISingleShape : IDataContractRef, ILanvemexCloneable<ISingleShape>, IMetaDataRefPresenter, IModifyEnqueue, ITableDataPresenter {
		/// <summary>
		/// The global shape data object, contains the master size.
		/// </summary>
		[CanBeNull]
		IShapeData ShapeData { get; }

		/// <summary>
		/// Finds the table data of the element
		/// <remarks>
		/// CAUTION: It´s not given that the triple knit version is returned, because it´s not always clear which version is the correct one to return!
		/// </remarks>
		/// </summary>
		/// <returns></returns>
		[CanBeNull]
		ITableData FindTableData();

		/// <summary>
		/// Additional paramters for single shape.
		/// </summary>
		[NotNull]
		ITableRefShapeLine TableShapeLine { get; }

		/// <summary>
		/// Stitch values of the shape lines.
		/// </summary>
		[NotNull]
		ITableRefShapeMark TableShapeMark { get; }

		/// <summary>
		/// Assigns knitting area which will be filled with knitting pattern by specified range attribute. 
		/// </summary>
		[NotNull]
		ITableRefRangeAttribute TableRangeAttribute { get; }

		/// <summary>
		/// material knitted from this shape.
		/// </summary>
		Key16 FabricPieceKey { get; set; }

		/// <summary>
		/// MetaData like Name, Id, Description,...
		/// </summary>
		[NotNull]
		ISingleShapeMetaData MetaData { get; }

		/// <summary>
		/// True if this shape is used.
		/// </summary>
		bool IsUsed { get; set; }

		/// <summary>
		/// The width of the single shape in stitches.
		/// </summary>
		int Width { get; }

		/// <summary>
		/// The height of the single shape in stitches.
		/// </summary>
		int Height { get; }

		/// <summary>
		/// Order of shape sizes for combo box.
		/// </summary>
		int Index { get; set; }

		/// <summary>
		/// Changes the width and height of a shape.
		/// </summary>
		/// <param name="newWidth">The new width.</param>
		/// <param name="newHeight">The new height.</param>
		void SetDimension(int newWidth, int newHeight);

		/// <summary>
		/// Creates an empty base shape element and sets it to BaseShapeElement-Property
		/// </summary>
		/// <returns>The created element</returns>
		[NotNull]
		IShapeElement CreateBaseShapeElement();

		/// <summary>
		/// Element of type "base", also reference to <see cref="ShapeElementType.Base"/>
		/// </summary>
		IShapeElement BaseShapeElement { get; set; }

		/// <summary>
		/// Creates <see cref="IShapeElement"/> and adds it to <see cref="ISingleShape.AdditionalShapeElements"/>.
		/// </summary>
		/// <param name="shapeElementType">Subtype of computed data</param>
		/// <returns>Created <see cref="IShapeElement"/></returns>
		[NotNull]
		IShapeElement CreateAdditionalShapeElement(ShapeElementType shapeElementType);

		/// <summary>
		/// Determines whether the single shape use the pattern element.
		/// This not mean weather the pattern element is really needed.
		/// </summary>
		/// <param name="patternElement">Checked pattern element.</param>
		bool IsUsing([NotNull] IPatternElementData patternElement);

		/// <summary>
		/// Paste in not existing structure
		/// </summary>
		/// <param name="shapeElementTuple"></param>
		void PasteForDuplicate([NotNull] Tuple<IShapeElement, ITableItemRefShapeLine[]> shapeElementTuple);

		/// <summary>
		/// Contains all shape elements greater 0.
		/// </summary>
		[NotNull]
		IEnumerable<IShapeElement> AdditionalShapeElements { get; }

		/// <summary>
		/// Contains all shape elements.
		/// </summary>
		[NotNull]
		IEnumerable<IShapeElement> AllShapeElements { get; }

		/// <summary>
		/// Removes a shape element from the list of additional elements
		/// </summary>
		/// <param name="shapeElement">The element to remove.</param>
		void RemoveAdditionalShapeElement([NotNull] IShapeElement shapeElement);

		/// <summary>
		/// Deletes an additional shape element by element key
		/// </summary>
		/// <param name="elementKey"></param>
		void RemoveAdditionalShapeElement(Key16 elementKey);

		/// <summary>
		/// Converts a base sized value (distance left right, unevenNumberingStitchCount, ...) to its stitches value.
		/// </summary>
		/// <param name="value">Input value based size.</param>
		/// <returns>The value in stitches.</returns>
		int XValueToStitches(double value);

		/// <summary>
		/// Converts a base sized value (border height top, border height bottom, ...) to its stitches value.
		/// </summary>
		/// <param name="value">Input value based size.</param>
		/// <returns>The value in stitches.</returns>
		int YValueToStitches(double value);

		/// <summary>
		/// Offset of knitting start for a shape points grading view.
		/// </summary>
		/// <remarks>Setting property Width or Height (automatically calculated) or Start should delete this value to zero.</remarks>
		int OffsetStitchesForStartInGradingView { get; set; }

		/// <summary>
		/// Define at which logical dimensions the single shape is based
		/// </summary>
		ShapeInputType ShapeInputType { get; set; }

		/// <summary>
		/// Whether a body feature template (setter 80) mirrors the shape; keeps what is set.
		/// </summary>
		bool Mirror { get; set; }

		/// <summary>
		/// The article code a template (setter 6) gives the shape; keeps what is set.
		/// </summary>
		string ShapeArticleCode { get; set; }

		/// <summary>
		/// Define the physical unit (cm or inches) in which the single shape's geometry is calculated
		/// </summary>
		ShapeInputUnit ShapeInputUnit { get; set; }

		/// <summary>
		/// Determine the logic by which steps are calculated later in Regional Design
		/// </summary>
		SteppingLogic SteppingLogic { get; set; }

		/// <summary>
		/// The value for the horizontal stitch density in cm or Inch
		/// </summary>
		double StitchDensityX { get; set; }

		/// <summary>
		/// The value for the vertical stitch density in cm or Inch
		/// </summary>
		double StitchDensityY { get; set; }

		/// <summary>
		/// The Value for the horizontal stitch density in the selected distanceExistsUnit
		/// </summary>
		double StitchDensityTo { get; set; }

		/// <summary>
		/// The key of the shape's stitch density in the stitch density table.
		/// </summary>
		Key16 StitchDensityKey { get; set; }

		/// <summary>
		/// The view model of the shape's stitch density.
		/// </summary>
		Lanvemex.Components.ViewModelFactory.ITableItemStitchDensityViewModel StitchDensityViewModel { get; set; }

		/// <summary>
		/// The calculated stitch density in stitches per inch.
		/// </summary>
		double CalculatedStitchDensityToInch { get; set; }

		/// <summary>
		/// The uneven numbered width of shape in stitches.
		/// </summary>
		short UnevenNumberedWidth { get; set; }

		/// <summary>
		/// The distance between left and right fabric margin or sleeve and fabric margin in stitches.
		/// </summary>
		ushort DistanceLeftRight { get; set; }

		/// <summary>
		/// Data record with fabric start attributes.
		/// </summary>
		[NotNull]
		IStartDataRef StartDataRef { get; }

		/// <summary>
		/// True - take data from Start properties; otherwise false.
		/// </summary>
		bool UseStart { get; set; }

		/// <summary>
		/// Global KnittingElementOrNeedleAction or Id (KnittingAction.ID) which represents fill filling of knitting structure 
		/// </summary>
		UnionKeyOrId FillKnittingElementOrNeedleAction { get; set; }

		/// <summary>
		/// Protection rows with combined knitting elements or needle actions
		/// </summary>
		[NotNull]
		IProtectionRowsRef ProtectionRowsRef { get; }

		/// <summary>
		/// Gets or sets the text of the shape's area labels and the region they belong to, as the
		/// parametric templates set them.
		/// </summary>
		string AreaLabelText { get; set; }

		/// <summary>
		/// Gets or sets the reference dimension type by which a template (setter 30) finds its
		/// reference shapes; keeps what is set.
		/// </summary>
		string ReferenceDimensionType { get; set; }

		SectionNameMap SectionNameMap { get; set; }

		/// <summary>
		/// Gets the parametric shape's outline line and its marks along the length (X), the width (Y)
		/// and at its figure rule (B).
		/// </summary>
		SingleShapeLine ShapeLine { get; }

		SingleShapeMark ShapeMarkX { get; }

		SingleShapeMark ShapeMarkY { get; }

		SingleShapeMark ShapeMarkB { get; }

		/// <summary>
		/// Gets the key of the point by which a template (setter 53) finds the shape it placed.
		/// </summary>
		Key16 LanvemexPointId { get; }

		/// <summary>
		/// The projection type by which a template (setter 90) finds its shape, the shape's visibility,
		/// the shapes made under it and its underscore style; each keeps what is set.
		/// </summary>
		Guid OwnProjectionType { get; set; }

		bool Visibility { get; set; }

		IEnumerable<ISingleShape> ShapeElements { get; }

		Key16 UnderscoreStyle { get; set; }

		/// <summary>
		/// The asset references of the shape's lines, marks and line references, which its
		/// shape's gradient file collects (see <see cref="IShapeLineReferenceSet"/>).
		/// </summary>
		IEnumerable<ShapeLineAssetReferences> ShapeLines { get; }

		IEnumerable<ShapeMarkAssetReference> ShapeMarks { get; }

		IShapeLineReferenceSet Reference { get; }

		/// <summary>
		/// The keys of the lines the shape is outlined by (its base element's).
		/// </summary>
		ShapeLineKeyList ShapeLineKeys { get; }

		/// <summary>
		/// Global color key which represents filling of knitting structure 
		/// </summary>
		Key16 FillColorKey { get; set; }
		event EventHandler<EventArgs<SingleShapeProperties>> Changed;
		event EventHandler<EventArgs<SingleShapeShapeElementsChangeType, IShapeElement>> ShapeElementsCollectionChanged;

		/// <summary>
		/// The offset of the repeats of the shape; -1 where the shape has no repeat count.
		/// </summary>
		int RepeatsOffset { get; set; }

		/// <summary>
		/// The count of repeats of the shape.
		/// </summary>
		ushort RepeatsCount { get; set; }

		/// <summary>
		/// The part key the shape was added under by a template (setter 99 finds its parts by it).
		/// </summary>
		int ShapeKey { get; set; }

		/// <summary>
		/// The points a template creates on the shape by id (setter 97), in the order added.
		/// </summary>
		ShapePointList Elements { get; }

		/// <summary>
		/// The id of the shape group the shape belongs to, as the segment template 60 sets it.
		/// </summary>
		string ShapeGroupReference { get; set; }

		/// <summary>
		/// The kind of the shape's grading base line, as the segment template 115 sets it.
		/// </summary>
		ShapeGradingBaseLineType GradingBaseLineType { get; set; }

		// The values the shape line business (ShapeLines) reads, kept as set.
		double GaugeX { get; set; }

		double TargetGaugeX { get; set; }

		ShapeLineExtension ShapeLineExtension1 { get; set; }

		SingleShapeType SingleShapeType { get; set; }

		// The shape's heights in rows that the shape mark rasterizer reads (a mark's least priority,
		// a drawer's offset), kept as set.
		int XHeight { get; set; }

		int YHeight { get; set; }

		/// <summary>
		/// Marks the shape as placed in a region (its form added there) or not.
		/// </summary>
		void SetInPlace(bool inPlace);

		/// <summary>
		/// Gets or sets the kind of the shape, which follows its fabric piece's kind (kept as set).
		/// </summary>
		SingleShapeKind Type { get; set; }

		/// <summary>
		/// The template 83's values; kept as set.
		/// </summary>
		int CreationOptionsKey { get; set; }

		/// <summary>
		/// The shape's first additional element; one is created where the shape has none (the template 83's).
		/// </summary>
		IShapeElement AddIShapeElement { get; }

		/// <summary>
		/// The template 5's values; kept as set.
		/// </summary>
		int ShapeSubType { get; set; }

		Key16 DeltaMeasureLength { get; set; }

		/// <summary>
		/// The template 39's values; kept as set.
		/// </summary>
		string Position { get; set; }

		/// <summary>
		/// The template 84's values; kept as set.
		/// </summary>
		string MeasurementBaseShapeUserId { get; set; }

		/// <summary>
		/// The template 54's values; kept as set.
		/// </summary>
		Key16 HGrad { get; set; }

		/// <summary>
		/// The template 37's values; kept as set.
		/// </summary>
		Key16 UIndex { get; set; }

		/// <summary>
		/// The template 57's values; kept as set.
		/// </summary>
		Key16 Angle { get; set; }

		/// <summary>
		/// The template 98's values; kept as set.
		/// </summary>
		string Direction { get; set; }

		/// <summary>
		/// The template 59's values; kept as set.
		/// </summary>
		Key16 Layer { get; set; }

		/// <summary>
		/// Gets the elements on the shape's outer border: its base element.
		/// </summary>
		IEnumerable<IShapeElement> PerimeterShapeElements { get; }

		/// <summary>
		/// Gets or sets the default line values the shape takes from its fabric piece (kept as set).
		/// </summary>
		IDefaultShapeLineValues DefaultShapeLineValue { get; set; }

		/// <summary>
		/// The template 22's values; kept as set.
		/// </summary>
		int FirstPointKey { get; set; }

		int SecondPointKey { get; set; }

		System.Guid XFormula { get; set; }

		int FirstItem { get; set; }

		/// <summary>
		/// The shape's elements that are mirrored (template 22).
		/// </summary>
		IEnumerable<IShapeElement> MirrorElements { get; }

		/// <summary>
		/// The group key of the size whose mirror piece a basic-data template (setter 113) names for a
		/// shape; keeps what is set.
		/// </summary>
		Guid RefMirrorPieceShapeGroupKey { get; set; }

		/// <summary>
		/// Adds an element to the shape (as a template, setter 139, adds one to its shape data).
		/// </summary>
		void AddShapeElement(IShapeElement shapeElement);
		/// The identifier a basic-data template (setter 91) finds the shape by, its outline (the
		/// base element) and fold (its folding line element), its offset and its mirror location;
		/// each value keeps what is set.
		string Identifier { get; set; }

		IShapeElement Outline { get; }

		IShapeElement Fold { get; }

		Lanvemex.Components.Data.Templates.Vector2D OffsetPoint { get; set; }

		int MirrorLocationX { get; set; }

		/// How a shape hands on its changes and its mirroring model (a template's, setter 27); each keeps
		/// what is set.
		global::Lanvemex.Components.Data.Templates.SingleShapeTransmissionChanges TransmissionOfChanges { get; set; }

		global::Lanvemex.Components.Data.PatternData.Shape.ShapeMirrorType MirroringModel { get; set; }

		/// The topological anchor a basic-data template (setter 56) gives a shape; keeps what is set.
		global::Lanvemex.Components.Data.Key16 TopologicalAnchor { get; set; }

		/// The construction info a template (setter 75) gives a shape; keeps what is set.
		global::Lanvemex.Components.Data.Key16 ConstructionInfoId { get; set; }

		/// The mirror piece's group a basic-data template (setter 113) gives a shape; keeps what is set.
		/// <summary>The kind of the shape's marks (a copied shape takes its source's); kept as set.</summary>
		ShapeMarkKind ShapeMarkKind { get; set; }
		/// </summary>

		/// <summary>
		/// The common width a basic-data template (setter 3.1) gives a shape; keeps what is set.
		/// </summary>
		global::Lanvemex.Components.Data.Key16 CommonWidth { get; set; }

		/// <summary>
		/// The linking product and name, line colour and text size a template (setter 50) gives a shape;
		/// each keeps what is set.
		/// </summary>
		string LinkingProductId { get; set; }

		int LinkingUniqueNameId { get; set; }

		int LineColor { get; set; }

		int TextSize { get; set; }
	} //interface ISingleShape
} //namespace Lanvemex.Components.Data.PatternData.Shape
