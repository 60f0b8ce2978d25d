/*
 * Contract for a measurement item: a difference to the next size in centimetres, a print-out flag,
 * and ItemChanged carrying a property value.
 */
using System;
using System.ComponentModel;

namespace Lanvemex.Components.ViewModelFactory
{
	public interface ITableItemMeasurementViewModel : ITableItemRefMeasurementOrFormulaBaseViewModel<Data.PatternData.Tables.ITableItemRefMeasurement>, INotifyPropertyChanged, IComparable
	{
		event System.EventHandler<System.EventArgs<Data.PatternData.Tables.TableItemRefMeasurementProperties>> ItemChanged;

		double DifferenceToNextSizeInCm { get; set; }

		bool IsPrintOut { get; set; }

	}
}
