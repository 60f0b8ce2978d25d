using System;
using System.Collections.Generic;
using JetBrains.Annotations;

namespace Lanvemex.Components.Data.PatternData.Tables
{
	/// <summary>
	///     A measurement or formula definition table ref item instance.
	/// </summary>
	/// <remarks>
	///     Do not add or modify members of this interface.
	///     Each incompatible change will break all objects implementing this interface outside of this application.
	///     If you really need to add or modify a member you should create a new interface and extend this one.
	/// </remarks>
	public interface ITableItemRefMeasurementOrFormulaBase : ITableItemRefBase, ILanvemexCloneable<ITableItemRefBase>
	{
		#pragma warning disable 1591
		#region Properties
		[NotNull]
		string Description { get; set; }

		[NotNull]
		DataColor ItemColor { get; set; }

		Guid ShapeTypeControlId { get; set; }

		int Index { get; set; }

		bool IsPrintOut { get; set; }

		/// <summary>
		/// Gets or sets whether the value is ORZ sensitive, as the grading shape templates set it.
		/// </summary>
		bool IsOrzSensitive { get; set; }

		/// <summary>
		/// Gets or sets the name of the value's unit (e.g. NmbTot, a total number).
		/// </summary>
		string UnitName { get; set; }

		/// <summary>
		/// Gets or sets the item's identifier, which a template sets beside its name.
		/// </summary>
		string Identifier { get; set; }

		/// <summary>
		/// Gets or sets whether the item's name is kept out of the table reference of the pattern drawing
		/// (a key value marks the marker lines instead).
		/// </summary>
		bool MarkerForMarkerLines { get; set; }

		/// <summary>
		/// Gets or sets the item's comment.
		/// </summary>
		string Comment { get; set; }

		/// <summary>
		/// Gets or sets the expression the item stands for.
		/// </summary>
		string Expression { get; set; }

		/// <summary>
		/// Gets or sets whether the user made the item (a template's items are not).
		/// </summary>
		bool IsCustom { get; set; }

		/// <summary>
		/// Gets or sets whether the item's name was not taken from the table reference of the pattern
		/// drawing (so the item needs a key value of its own).
		/// </summary>
		bool IsUserDefinedTag { get; set; }

		/// <summary>
		/// Gets or sets whether the item is hidden in the grading view.
		/// </summary>
		bool IsHidden { get; set; }

		/// <summary>
		/// The label key and id a template (setter 90) gives a measurement
		/// or formula; each keeps what is set.
		/// </summary>
		int LabelKey { get; set; }

		int Id { get; set; }

		/// <summary>
		/// Gets or sets the id of the item's measurement type.
		/// </summary>
		Guid MeasurementType { get; set; }

		/// <summary>
		/// Gets or sets the item's export mode, and whether its grading is checked.
		/// </summary>
		string ExportMode { get; set; }

		bool CheckGrading { get; set; }

		/// <summary>
		/// Read-only sequence; callers add and remove entries only through the methods below.
		/// </summary>
		[NotNull]
		IEnumerable<ISizeSpecificMeasurementOrFormulaData> SizeSpecificMeasurementOrFormulaDataCollection { get; }
		#endregion

		#region Methods

		/// <summary>
		///     Creates a size specific measurement or formula item.
		/// </summary>
		/// <returns>Returns a new size specific measurement or formula data item.</returns>
		/// <remarks>
		///     The value provided by property <code>SizeSpecificMeasurementOrFormulaDataCollection</code> must be updated afterwards with the help of method <code>AddSizeSpecificMeasurementOrFormulaData</code>.
		/// </remarks>
		[NotNull]
		ISizeSpecificMeasurementOrFormulaData CreateSizeSpecificMeasurementOrFormulaData();

		/// <summary>
		/// Only adding through this method puts an item created by
		/// CreateSizeSpecificMeasurementOrFormulaData into
		/// SizeSpecificMeasurementOrFormulaDataCollection.
		/// </summary>
		void AddSizeSpecificMeasurementOrFormulaData([NotNull] ISizeSpecificMeasurementOrFormulaData value);

		/// <summary>
		/// Returns a bool, so callers can tell whether the item was in the collection.
		/// </summary>
		bool RemoveSizeSpecificMeasurementOrFormulaData([NotNull] ISizeSpecificMeasurementOrFormulaData value);

		void ClearAllSizeSpecificMeasurementOrFormulaData();
		#endregion

		#pragma warning restore 1591
		event EventHandler<EventArgs<SizeSpecificMeasurementOrFormulaDataChangeType, ISizeSpecificMeasurementOrFormulaData>> SizeSpecificMeasurementOrFormulaDataCollectionChanged;

		/// <summary>
		/// The text by which the measurement or formula is connected.
		/// </summary>
		string ConnectedByString { get; set; }

		/// <summary>
		/// Whether the measurement or formula is calculated.
		/// </summary>
		bool Calculated { get; set; }

		/// <summary>
		/// Gets or sets how the item is used (e.g. "discretionary"), its kind (the sign or letter a
		/// template gives it) and the context it stands in, as the grading shape templates set them.
		/// </summary>
		string UsageType { get; set; }

		string Kind { get; set; }

		string Context { get; set; }

		/// <summary>
		/// Gets or sets how the item's value is given (by its template) and the key of the template
		/// entry it comes from, as the basic-data templates set them.
		/// </summary>
		InputKeys InputKey { get; set; }

		int TemplateKey { get; set; }

		/// <summary>
		/// Gets or sets the key of the measurement the item is based on.
		/// </summary>
		Key16 BaseMeasurementKey { get; set; }

		/// <summary>
		/// Gets or sets whether the item is commented out, the kind of its value (a measurement
		/// computed by a formula), the id of the formula that computes a measurement (the formula's
		/// <see cref="FormulaId"/>), its name's text id, the decimal places it is shown with and
		/// whether a single factor may fix it, as the templates 100 and 101 set them.
		/// </summary>
		bool IsCommented { get; set; }

		MeasurementTypeKind MeasurementTypeInfo { get; set; }

		Guid RelatedMeasurementRef { get; set; }

		int MeasurementName { get; set; }

		int DecimalPlaces { get; set; }

		Guid FormulaId { get; set; }

		int Is_single_factor_fixable { get; set; }

		/// <summary>
		/// Gets or sets the condition, the notes and the size values a template (setters 120 to 123)
		/// gives a row; each keeps what is set.
		/// </summary>
		Guid When { get; set; }

		string Notes { get; set; }

		ISizeSpecificMeasurementOrFormulaData SizeValuesData { get; set; }

		/// <summary>
		/// The template 83's values; kept as set.
		/// </summary>
		int NameKey { get; set; }

		int ShortNameImageKey { get; set; }

		string Guid { get; set; }

		/// <summary>
		/// The template 84's values; kept as set.
		/// </summary>
		string UserId { get; set; }
		/// The user key a basic-data template (setter 56) gives a measurement or formula, and whether it
		/// is used directly in a fabric piece; each keeps what is set.
		string UserKey { get; set; }

		bool IsDirectlyUsedInFabricPiece { get; set; }

		/// <summary>
		/// Whether a measurement is a body measurement, its measurement id and the symbol a template
		/// (setter 75) gives a measurement or formula; each keeps what is set.
		bool IsBodyMeasurement { get; set; }

		string MeasurementId { get; set; }

		global::Lanvemex.Components.Data.Key16 Symbol { get; set; }

		/// <summary>
		/// The note a template (setter 51) gives a measurement or formula; keeps what is set.
		string Note { get; set; }

		/// <summary>
		/// Whether a measurement or formula is printed, its group and print text (a basic-data
		/// template's, setter 113); each keeps what is set.
		bool PrintOnMS { get; set; }

		System.Guid GroupKey { get; set; }

		string PrintInfo { get; set; }

		/// <summary>
		/// The size and data type description a template (setter 73) gives a measurement or formula;
		/// each keeps what is set.
		/// </summary>
		System.Guid SizeKey { get; set; }

		string DataTypeDescription { get; set; }

		/// <summary>
		/// The unit, mark key and data exchange flag a template (setter 50) gives a measurement or
		/// formula; each keeps what is set.
		/// </summary>
		string Unit { get; set; }

		string MarkKey { get; set; }

		bool UsedInDataExchange { get; set; }
	}
}
