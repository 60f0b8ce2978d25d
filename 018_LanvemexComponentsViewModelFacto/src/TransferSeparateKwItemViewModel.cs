/*
 * Wraps one transfer separate-Kw control record for editing and exposes its instruction, which is
 * written through to ControlData with a change notification. The constructor sets the translated
 * name and then the indicator. Off shows the text 0 in black, while the two layer options each
 * show their own icon and colour.
 */
using Lanvemex.Components.Data.PatternData.State;
using System.Windows.Media;

using static Lanvemex.Components.Data.PatternData.State.IControlDataEnums;

namespace Lanvemex.Components.ViewModelFactory
{
	public class TransferSeparateKwItemViewModel
		: ControlDataRepositoryItem<IControlDataTransferSeparateKwRw>, ITransferSeparateKwItemViewModel
	{
		public TransferSeparateKwItemViewModel(IControlDataTransferSeparateKwRw controlData) : base(controlData)
		{
			SetDisplayName();
			SetIndicator();
		}

		public TransferSeparateKw TransferSeparateKwInstruction
		{
			get
			{
				return ControlData.TransferSeparateKwInstruction;
			}
			set
			{
				// An equal value returns early without notifying.
				if (ControlData.TransferSeparateKwInstruction != value)
				{
					ControlData.TransferSeparateKwInstruction = value;
					OnAutoPropertyChanged();
				}
			}
		}

		protected sealed override void SetDisplayName()
		{
			string entryName = string.Empty;

			// Each of the three instructions maps to one translation key; an unlisted value leaves
			// entryName empty.
			switch (TransferSeparateKwInstruction)
			{
				case TransferSeparateKw.Off:
					entryName = "Off_CDMultiTransfer";
					break;
				case TransferSeparateKw.LayerOpen:
					entryName = "SymbolView_MenuItem_CdTransferSeparateKwLayerOpen";
					break;
				case TransferSeparateKw.LayerCovered:
					entryName = "SymbolView_MenuItem_CdTransferSeparateKwLayerCovered";
					break;
			}
			DisplayText = Translation[entryName].ToString();
		}

		protected sealed override void SetIndicator()
		{
			// The layer cases set an icon but not IndicatorText, Off sets the text but no icon,
			// and unlisted values change nothing.
			switch (TransferSeparateKwInstruction)
			{
				case TransferSeparateKw.Off:
					IndicatorText = "0";
					IndicatorColor = Colors.Black;
					break;
				case TransferSeparateKw.LayerOpen:
					IndicatorIconResource = "TransferSurroundSeparateLayersCd16";
					IndicatorColor = Color.FromRgb(244, 254, 12);
					break;
				case TransferSeparateKw.LayerCovered:
					IndicatorIconResource = "TransferSurroundCollectLayerCd16";
					IndicatorColor = Color.FromRgb(255, 163, 31);
					break;
				default:
					break;
			}
		}
	}
}
