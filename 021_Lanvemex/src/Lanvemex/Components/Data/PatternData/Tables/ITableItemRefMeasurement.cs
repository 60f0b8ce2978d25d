using System;
using JetBrains.Annotations;


namespace Lanvemex.Components.Data.PatternData.Tables;

/*
 * Do not add or modify members of this interface
 * Each incompatible change will break all objects implementing this interface outside of this application
 * If you really need to add or modify a member you should create a new interface and extend this one
 */

public interface ITableItemRefMeasurement : ITableItemRefMeasurementOrFormulaBase, ILanvemexCloneable<ITableItemRefBase>
{
	#pragma warning disable 1591

	#region Methods

	/// <summary>
	/// Returns the clone typed as this interface rather than as ITableItemRefBase.
	/// </summary>
	[NotNull]
	ITableItemRefMeasurement LanvemexClone();

	#endregion
	#region Properties

	/// <summary>
	/// Non-nullable, so every measurement always carries a value here, even where no size step is
	/// set.
	/// </summary>
	double DifferenceToNextSizeInCm { get; set; }

	/// <summary>
	/// Gets or sets whether the row comes from the template, its code and the unit of its value
	/// in the table pool, as the templates 120 to 123 give them; each keeps what is set.
	/// </summary>
	bool FromAcd { get; set; }

	int Code { get; set; }

	Lanvemex.Components.Data.WellKnownData.UoM UomForTablePool { get; set; }

	/// <summary>
	/// Gets or sets the measurement's defined value, as the measurement table's XML import gives
	/// it; it keeps what is set.
	/// </summary>
	double DefinedMeasurement { get; set; }
	#endregion

	#pragma warning restore 1591
	event EventHandler<EventArgs<TableItemRefMeasurementProperties>> TableItemChanged;

	/// <summary>
	/// The template 84's values; kept as set.
	/// </summary>
	Lanvemex.Components.Data.Templates.MeasurementsTableKind MeasurementsTableKind { get; set; }

	Lanvemex.Components.Data.Templates.MeasurementBaseKind BaseKind { get; set; }

	/// <summary>
	/// The template 22's values; kept as set.
	/// </summary>
	int NoteType { get; set; }

	/// <summary>
	/// The template 134's values; kept as set.
	/// </summary>
	bool RestrictSizeValue { get; set; }

	/// <summary>
	/// The formula a template (setter 50) gives a measurement; keeps what is set.
	/// </summary>
	ITableItemRefFormula Formula { get; set; }
}
