using System;
using System.Collections.Generic;
using JetBrains.Annotations;
using Lanvemex.Components.Data.PatternData.PrintData;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Data.PatternData.Shape {
	/// <summary>
	/// Defines the shape size.
	/// </summary>
	public interface IShapeSize : IDataContractRef, ITableDataPresenter, IModifyEnqueue {
		/// <summary>
		/// The name of single shape size.
		/// </summary>
		[NotNull]
		string Name { get; set; }

		/// <summary>
		/// True if this should be the base size; otherwise false.
		/// </summary>
		bool IsBase { get; set; }

		/// <summary>
		/// The description of single shape size.
		/// </summary>
		[NotNull]
		string Description { get; set; }

		/// <summary>
		/// The unique identifier of the single shape size.
		/// </summary>
		Guid Id { get; set; }

		/// <summary>
		/// The article code a template (setter 6) gives the size and whether the size can be
		/// converted; each keeps what is set.
		/// </summary>
		string ArticleCode { get; set; }

		bool Conversionable { get; set; }

		/// <summary>
		/// The global invalidation flag a template (setter 4) gives the size; keeps what is set.
		/// </summary>
		bool GlobalInvalidation { get; set; }

		/// <summary>
		/// The size code, ERP product flag and basic size a template (setter 55) gives the size;
		/// each keeps what is set.
		/// </summary>
		int SizeCode { get; set; }

		bool IsErpProduct { get; set; }

		Guid BasicSizeRef { get; set; }

		/// <summary>
		/// Order of shape sizes for combo box.
		/// </summary>
		int Index { get; set; }

		/// <summary>
		/// Yarn consumption interface.
		/// </summary>
		[NotNull]
		IYarnConsumption YarnConsumption { get; }

		/// <summary>
		/// Gets a collection of single shapes.
		/// </summary>
		[NotNull]
		IEnumerable<ISingleShape> SingleShapes { get; }

		/// <summary>
		/// Adds a single shape to data.
		/// </summary>
		/// <param name="singleShape"></param>
		void AddSingleShape([NotNull] ISingleShape singleShape);

		/// <summary>
		/// Removes a single shape from data.
		/// </summary>
		/// <param name="singleShape"></param>
		/// <returns></returns>
		bool RemoveSingleShape([NotNull] ISingleShape singleShape);

		/// <summary>
		/// Gets the print layout.
		/// </summary>
		/// <returns>The print layout item.</returns>
		[NotNull]
		IEnumerable<IShapeSizeLayout> PrintLayouts { get; }

		/// <summary>
		/// Creates a shape size layout object and adds it to this <see cref="IShapeSize"/>, if addToData = true
		/// </summary>
		/// <param name="addToData"></param>
		/// <returns></returns>
		[NotNull]
		IShapeSizeLayout CreatePrintLayout(bool addToData = true);

		/// <summary>
		/// Removes a shape size layout from this shape size
		/// </summary>
		/// <param name="layout"></param>
		/// <returns></returns>
		bool RemovePrintLayout([NotNull] IShapeSizeLayout layout);

		/// <summary>
		/// Copy all relevant data into the target object
		/// </summary>
		/// <param name="targetSize"></param>
		void CopyTo(IShapeSize targetSize);

		/// <summary>
		/// access the data of tables.
		/// </summary>
		[Obsolete("Use direct table access")] ITableData Tables { get; }

		/// <summary>
		/// Access to background image (data and position)
		/// </summary>
		[NotNull]
		ITableRefBackgroundImage TableBackgroundImage { get; }
		event EventHandler<EventArgs<ShapeSizeProperties>> Changed;
		event EventHandler<EventArgs<ShapeSizeSingleShapesChangeType, ISingleShape>> SingleShapesCollectionChanged;

		/// <summary>
		/// Gets the size's marks (one on each side, which show its length and width) and creates the
		/// mark of a side, which the size then holds.
		/// </summary>
		[NotNull]
		IEnumerable<SingleShapeMark> ShapeMarks { get; }

		[NotNull]
		SingleShapeMark CreateShapeMark(ShapeSide side);

		/// <summary>
		/// Gets or sets the key by which a template (setter 53) finds its size; keeps what is set.
		/// </summary>
		Key16 LanvemexShapeSizeId { get; set; }

		/// <summary>
		/// Gets or sets the style number by which a template (setter 30) finds its default size;
		/// keeps what is set.
		/// </summary>
		string StyleNumber { get; set; }

		/// <summary>
		/// Gets or sets whether the size is a value size (a template's, setter 117); keeps what is set.
		/// </summary>
		bool ValueShape { get; set; }

		/// <summary>
		/// Gets or sets the shape item flag a template (setter 81) gives a size it creates; keeps
		/// what is set.
		/// </summary>
		bool ShapeItemId { get; set; }

		/// <summary>
		/// Gets or sets whether the size is one of the size list's official sizes.
		/// </summary>
		bool IsOfficialSize { get; set; }

		/// <summary>
		/// Gets or sets whether the size is shown (the segment template 34's).
		/// </summary>
		bool FlagVisible { get; set; }

		/// <summary>
		/// Gets or sets whether the size is measured in centimetres (the segment template 115's).
		/// </summary>
		bool MeasureInCm { get; set; }

		/// <summary>
		/// Gets or sets the size's origin number, printed on the additional line of the measurement
		/// print pages (MeasurementPrintLayout).
		/// </summary>
		string OriginNumber { get; set; }

		/// <summary>
		/// Whether a template (setter 7) locks the size; keeps what is set.
		/// </summary>
		bool IsLocked { get; set; }

		/// <summary>
		/// Whether a template's (setter 118) size keeps a static epsilon; keeps what is set.
		/// </summary>
		bool StaticEpsilon { get; set; }

		/// <summary>
		/// The template 83's values; kept as set.
		/// </summary>
		bool EnsureAllData { get; set; }

		/// <summary>
		/// The template 5's values; kept as set.
		/// </summary>
		string SectorSpecification { get; set; }

		/// <summary>
		/// The size's sector under the name the template 5 sets it by (hands on to <see cref="SectorSpecification"/>).
		/// </summary>
		string FirstSelectionSize { get; set; }

		/// <summary>
		/// The template 84's values; kept as set.
		/// </summary>
		bool MultipleShapeSizeStateSeriesSpecific { get; set; }

		/// <summary>
		/// The template 54's values; kept as set.
		/// </summary>
		bool Mirror { get; set; }

		/// <summary>
		/// The template 57's values; kept as set.
		/// </summary>
		bool IsothicId { get; set; }

		/// <summary>
		/// The template 59's values; kept as set.
		/// </summary>
		bool IsNew { get; set; }

		/// <summary>
		/// The template 134's values; kept as set.
		/// </summary>
		bool Deleted { get; set; }

		/// <summary>
		/// The least number of single shapes the sizes of its shape hold (the shape's
		/// UpdateMinSingleLengthCount sets it); kept as set.
		/// </summary>
		int GetSingleShapeMinLengthCount();

		void SetSingleShapeMinLengthCount(int count);
		/// The external number by which a template (setter 27) finds its auxiliary size, and whether the
		/// size is a comment; each keeps what is set.
		int LanvemexExtern { get; set; }

		bool IsComment { get; set; }

		/// <summary>
		/// The size a basic-data template (setter 56) binds a size to; keeps what is set.
		System.Guid ReferencedSize { get; set; }

		/// <summary>
		/// Whether a size is valid and the size set it is linked to (a template's, setter 75); each keeps
		/// what is set.
		bool IsValid { get; set; }

		string SizeSetId { get; set; }

		/// <summary>
		/// Whether a size is single and its shape entity kind (a template's, setter 51); each keeps what
		/// is set.
		bool IsSingle { get; set; }

		System.Guid ShapeEntityKind { get; set; }

		/// <summary>
		/// Whether a size is natural and its group (a basic-data template's, setter 113); each keeps what
		/// is set.
		bool NaturalSize { get; set; }

		System.Guid GroupKey { get; set; }

		/// <summary>
		/// Whether a size is used for the designer's grading calculation and its type description (a
		/// basic-data template's, setter 3.1); each keeps what is set.
		/// </summary>
		bool IsUsedForDesignerGradingCalculation { get; set; }

		System.Guid TypeDescriptionId { get; set; }

		/// <summary>
		/// The product a template (setter 50) gives a size; keeps what is set.
		/// </summary>
		System.Guid ProductKey { get; set; }
	} //interface IShapeSize
} //namespace Lanvemex.Components.Data.PatternData.Shape
