/*
 * Wraps one take-down main-open control record for editing: the instruction and the closing delay
 * are read from ControlData and written through to it, and each write raises a change
 * notification. The constructor derives the visible state once, in this order: the translated menu
 * name, the indicator text and colour, then the value text. Afterwards only a ClosingDelayTime
 * change rebuilds derived text. Only the delayed open-and-close instruction gets a value text,
 * which is its translated label followed by the delay.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;

using Lanvemex.Components.Business;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Infrastructure;

using static Lanvemex.Components.Data.PatternData.State.IControlDataEnums;

namespace Lanvemex.Components.ViewModelFactory
{
	public class TakeDownMainOpenItemViewModel
		: ControlDataRepositoryItem<IControlDataTakeDownMainOpenRw>, ITakeDownMainOpenItemViewModel
	{
		/// <summary>
		/// The three calls below read the instruction through ControlData, so they run after the
		/// base constructor has received the record.
		/// </summary>
		public TakeDownMainOpenItemViewModel(IControlDataTakeDownMainOpenRw controlData) : base(controlData)
		{
			SetDisplayName();
			SetIndicator();

			SetDisplayTextWithValue();
		}

		public TakeDownMainOpen TakeDownMainOpenInstruction
		{
			get
			{
				return ControlData.TakeDownMainOpenInstruction;
			}
			set
			{
				// An equal value returns early, so no notification fires when nothing changed.
				if (ControlData.TakeDownMainOpenInstruction != value)
				{
					ControlData.TakeDownMainOpenInstruction = value;
					OnAutoPropertyChanged();
				}
			}
		}

		public byte ClosingDelayTime
		{
			get
			{
				return ControlData.ClosingDelayTime;
			}
			set
			{
				if (ControlData.ClosingDelayTime != value)
				{
					ControlData.ClosingDelayTime = value;
					// The value text is rebuilt before notifying, so it already carries the new
					// delay when the change is announced.
					SetDisplayTextWithValue();

					OnAutoPropertyChanged();
				}
			}
		}

		public IEnumerable<byte> PossibleValues
		{
			get
			{
				// Range(0, 21) yields 21 values, so the offered delays run from 0 through 20.
				return Enumerable.Range(0, 21).Select(d => (byte)d);
			}
		}

		protected sealed override void SetDisplayName()
		{
			string entryName = string.Empty;

			// Each of the four instructions maps to its own translation key; the lookup result
			// becomes DisplayText.
			switch (TakeDownMainOpenInstruction)
			{
				case TakeDownMainOpen.Close:
					entryName = "SymbolView_MenuItem_CdTakeDownMaiTakeDownMainClosen";
					break;
				case TakeDownMainOpen.Open:
					entryName = "SymbolView_MenuItem_CdTakeDownMainTakeDownMainOpen";
					break;
				case TakeDownMainOpen.OpenAndClose:
					entryName = "SymbolView_MenuItem_CdTakeDownMainTakeDownMainOpenAndClose";
					break;
				case TakeDownMainOpen.OpenCloseDelayed:
					entryName = "SymbolView_MenuItem_CdTakeDownMainTakeDownMainOpenAndCloseSec";
					break;
			}
			DisplayText = Translation[entryName].ToString();
		}

		protected sealed override void SetIndicator()
		{
			Color groupColor = new Color();

			switch (TakeDownMainOpenInstruction)
			{
				case TakeDownMainOpen.Close:
					IndicatorText = "=C=";
					groupColor = Color.FromRgb(150, 250, 150);
					break;
				case TakeDownMainOpen.Open:
					IndicatorText = "=W=";
					groupColor = Color.FromRgb(250, 150, 150);
					break;
				case TakeDownMainOpen.OpenAndClose:
					IndicatorText = "W+C";
					groupColor = Color.FromRgb(255, 207, 131);
					break;
				// OpenCloseDelayed falls here, and so does any unlisted value, so the text and the
				// colour are assigned in every case.
				default:
					IndicatorText = "=WC=";
					groupColor = Color.FromRgb(255, 230, 120);
					break;
			}
			IndicatorColor = groupColor;
		}

		private void SetDisplayTextWithValue()
		{
			// Every other instruction leaves DisplayTextWithValue as it was. Example:
			// OpenCloseDelayed with a delay of 5 gives the translated label, a space, then 5.
			switch (TakeDownMainOpenInstruction)
			{
				case TakeDownMainOpen.OpenCloseDelayed:
					DisplayTextWithValue = $"{Translation["SymbolView_MenuItem_CdTakeDownMainTakeDownMainOpenAndCloseSec"]} {ClosingDelayTime}";
					break;
			}
		}
	}
}
