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
	#endregion

	#pragma warning restore 1591
	event EventHandler<EventArgs<TableItemRefMeasurementProperties>> TableItemChanged;
}
