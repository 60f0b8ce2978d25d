/*
 * Wraps one transfer casting-off-combine control record for editing and exposes its Off/On
 * instruction, which is written through to ControlData with a change notification. The constructor
 * sets the translated menu name and then the indicator. The indicator shows 1 for On and 0 for
 * Off, each with its own colour.
 */
using Lanvemex.Components.Data.PatternData.State;
using System.Windows.Media;

using static Lanvemex.Components.Data.PatternData.State.IControlDataEnums;

namespace Lanvemex.Components.ViewModelFactory
{
	public class TransferCastingOffCombineItemViewModel
		: ControlDataRepositoryItem<IControlDataTransferCastingOffCombineRw>, ITransferCastingOffCombineItemViewModel
	{
		public TransferCastingOffCombineItemViewModel(IControlDataTransferCastingOffCombineRw controlData) : base(controlData)
		{
			SetDisplayName();
			SetIndicator();
		}

		public TransferCastingOffCombine TransferCastingOffCombineInstruction
		{
			get
			{
				return ControlData.TransferCastingOffCombineInstruction;
			}
			set
			{
				// An equal value skips both the write and the notification.
				if (ControlData.TransferCastingOffCombineInstruction != value)
				{
					ControlData.TransferCastingOffCombineInstruction = value;
					OnAutoPropertyChanged();
				}
			}
		}

		protected sealed override void SetDisplayName()
		{
			string entryName = string.Empty;

			// Only Off and On map to a key; any other value leaves entryName empty before the
			// lookup.
			switch (TransferCastingOffCombineInstruction)
			{
				case TransferCastingOffCombine.Off:
					entryName = "SymbolView_MenuItem_CdTransferCastingOffCombineOff";
					break;
				case TransferCastingOffCombine.On:
					entryName = "SymbolView_MenuItem_CdTransferCastingOffCombineOn";
					break;
			}
			DisplayText = Translation[entryName].ToString();
		}

		protected sealed override void SetIndicator()
		{
			switch (TransferCastingOffCombineInstruction)
			{
				case TransferCastingOffCombine.Off:
					IndicatorText = "0";
					IndicatorColor = Color.FromRgb(250, 150, 150);
					break;
				case TransferCastingOffCombine.On:
					IndicatorText = "1";
					IndicatorColor = Color.FromRgb(150, 250, 150);
					break;
				// Values other than Off and On leave the indicator text and colour unchanged.
				default:
					break;
			}
		}
	}
}
