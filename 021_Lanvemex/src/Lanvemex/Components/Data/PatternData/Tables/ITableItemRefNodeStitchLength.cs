/*
 * Contract for a stitch length node of one design region: a power tension mode, a right-carriage
 * correction and a collection of per-gauge values. NodeChanged reports property changes and
 * ValuesChanged reports collection changes.
 */
using System;
using JetBrains.Annotations;

using System.Collections.Generic;
using System.Xaml;

namespace Lanvemex.Components.Data.PatternData.Tables
{
	/// <summary>
	/// Table item node data contract definition for stitch length item instances
	/// </summary>
	public interface ITableItemRefNodeStitchLength : ITableItemRefNodeBase
	{
		#pragma warning disable 1591

		#region Methods

		void CopyTo([NotNull] ITableItemRefNodeStitchLength target);

		/// <summary>
		/// Makes a value for a gauge id. The gauge collection is read-only here, so values go in
		/// through AddGaugeNpMmValue and out through DeleteGaugeNpMmValue.
		/// </summary>
		[NotNull]
		IStitchLengthGaugeNpMmValue CreateGaugeNpMmValue(byte gaugeId);

		void AddGaugeNpMmValue([NotNull] IStitchLengthGaugeNpMmValue value );

		void DeleteGaugeNpMmValue([NotNull] IStitchLengthGaugeNpMmValue value );
		#endregion

		#region Properties

		PowerTensionSettingsMode? PowerTensionSettings { get; set; }

		short? CorrectionRightCarriage { get; set; }

		[NotNull]
		IEnumerable<IStitchLengthGaugeNpMmValue> GaugeNpMmValues { get; }

		#endregion


		#pragma warning restore 1591
		event EventHandler<EventArgs<TableItemRefNodeStitchLengthProperties>> NodeChanged;
		event EventHandler<EventArgs<TableItemRefNodeStitchLengthValuesChangeType, IStitchLengthGaugeNpMmValue>> ValuesChanged;
	}
}
