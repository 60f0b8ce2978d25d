/*
 * Wraps one multi-system transfer control record for editing. The order instruction, transfer
 * direction, maximum distance, distance from racking and the two free-order values are all read
 * from ControlData, written through to it and announced on change. The constructor calls three
 * methods in order to derive the display state: the translated name, the indicator icon and
 * colour, then the value text. Later, a MaxDistance change recomputes the indicator, while changes
 * to the racking distance or the free-order values rebuild the value text. The choice lists and
 * the order validation are computed on each read.
 */
using Lanvemex.Components.Business;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Infrastructure;
using System;
using System.Collections.Generic;
using System.Linq;
using static Lanvemex.Components.Data.PatternData.State.IControlDataEnums;

namespace Lanvemex.Components.ViewModelFactory
{
	public class TransferMultiSystemItemViewModel
		: ControlDataRepositoryItem<IControlDataTransferMultiSystemRw>, ITransferMultiSystemItemViewModel
	{
		public TransferMultiSystemItemViewModel(IControlDataTransferMultiSystemRw controlData) : base(controlData)
		{
			SetDisplayName();
			SetIndicator();

			SetDisplayTextWithValue();
		}

		public TransferMultiSystem TransferMultiSystemInstruction
		{
			get
			{
				return ControlData.TransferMultiSystemInstruction;
			}
			set
			{
				// This setter only writes through and notifies; the name, indicator and value text
				// come from the constructor or from the other setters.
				if (ControlData.TransferMultiSystemInstruction != value)
				{
					ControlData.TransferMultiSystemInstruction = value;
					OnAutoPropertyChanged();
				}
			}
		}

		public TransferDirectionInstruction TransferDirectionInstruction
		{
			get
			{
				return ControlData.TransferDirectionInstruction;
			}
			set
			{
				if (ControlData.TransferDirectionInstruction != value)
				{
					ControlData.TransferDirectionInstruction = value;
					OnAutoPropertyChanged();
				}
			}
		}

		public IEnumerable<TransferDirectionInstruction> TransferDirectionPossibleValues
		{
			get
			{
				// Yields every defined direction, in the order Enum.GetValues returns them, and is
				// evaluated again on each enumeration.
				foreach (TransferDirectionInstruction item in Enum.GetValues(typeof(TransferDirectionInstruction)))
				{
					yield return item;
				}
			}
		}

		public byte MaxDistance
		{
			get
			{
				return ControlData.MaxDistance;
			}
			set
			{
				if (ControlData.MaxDistance != value)
				{
					ControlData.MaxDistance = value;
					OnAutoPropertyChanged();
					// The indicator colour depends on MaxDistance, so it is recomputed after the
					// change; the display texts do not use this value.
					SetIndicator();
				}
			}
		}

		public IEnumerable<byte> MaxDistancePossibleValues
		{
			get
			{
				// Offers 0 through 9, ten distances, so each instruction's colour block, which
				// starts every 10 indices, stays clear of the next block.
				return Enumerable.Range(0, 10).Select(d => (byte)d);
			}
		}

		public byte DistanceFromRacking
		{
			get
			{
				return ControlData.DistanceFromRacking;
			}
			set
			{
				if (ControlData.DistanceFromRacking != value)
				{
					ControlData.DistanceFromRacking = value;
					// The value text shows this distance, so it is rebuilt before notifying.
					SetDisplayTextWithValue();

					OnAutoPropertyChanged();
				}
			}
		}

		public IEnumerable<byte> DistanceFromRackingPossibleValues
		{
			get
			{
				return Enumerable.Range(0, 10).Select(d => (byte)d);
			}
		}

		public string FreeDefinedOrderValueLeft
		{
			get
			{
				return ControlData.FreeDefinedOrderValueLeft;
			}
			set
			{
				if (ControlData.FreeDefinedOrderValueLeft != value)
				{
					ControlData.FreeDefinedOrderValueLeft = value;
					// Both free-order values feed the formatted value text, so a change to either
					// one rebuilds it.
					SetDisplayTextWithValue();
					OnAutoPropertyChanged();
				}
			}
		}

		public string FreeDefinedOrderValueRight
		{
			get
			{
				return ControlData.FreeDefinedOrderValueRight;
			}
			set
			{
				if (ControlData.FreeDefinedOrderValueRight != value)
				{
					ControlData.FreeDefinedOrderValueRight = value;
					SetDisplayTextWithValue();
					OnAutoPropertyChanged();
				}
			}
		}

		public IValidation TransferMultiSystemOrderValidation
		{
			get
			{
				// Each read requests an IValidation from the injection factory and registers the
				// order rule on it before returning it.
				var validation = DependencyInjectionFactory.GetInstance<IValidation>();
				validation.CreateAndAddRule<ITransferMultiSystemOrderRule>();
				return validation;
			}
		}

		protected sealed override void SetDisplayName()
		{
			// The four first-needle options join two translated parts as "side: target row"; Off
			// and FreeDefinedOrder each use a single key, and unlisted values leave DisplayText
			// unchanged.
			switch (TransferMultiSystemInstruction)
			{
				case TransferMultiSystem.Off:
					DisplayText = Translation["SymbolView_MenuItem_CdTransferMultiSystemOff"].ToString();
					break;
				case TransferMultiSystem.FirstFromLeftToFirstRow:
					DisplayText = $"{Translation["SymbolView_MenuItem_CdTransferMultiSystemTextPartFromLeft"]}: {Translation["SymbolView_MenuItem_CdTransferMultiSystemTextPartFirstNeedleFirstRow"]}";
					break;
				case TransferMultiSystem.FirstFromLeftToSecondRow:
					DisplayText = $"{Translation["SymbolView_MenuItem_CdTransferMultiSystemTextPartFromLeft"]}: {Translation["SymbolView_MenuItem_CdTransferMultiSystemTextPartFirstNeedleSecondRow"]}";
					break;
				case TransferMultiSystem.FirstFromLeftOrRightToFirstRow:
					DisplayText = $"{Translation["SymbolView_MenuItem_CdTransferMultiSystemTextPartFromLeftOrRight"]}: {Translation["SymbolView_MenuItem_CdTransferMultiSystemTextPartFirstNeedleFirstRow"]}";
					break;
				case TransferMultiSystem.FirstFromLeftOrRightToSecondRow:
					DisplayText = $"{Translation["SymbolView_MenuItem_CdTransferMultiSystemTextPartFromLeftOrRight"]}: {Translation["SymbolView_MenuItem_CdTransferMultiSystemTextPartFirstNeedleSecondRow"]}";
					break;
				case TransferMultiSystem.FreeDefinedOrder:
					DisplayText = Translation["TransferFreelyDefinableMax_CDMultiTransfer"].ToString();
					break;
			}
		}

		protected sealed override void SetIndicator()
		{
			// The starting colour is indexed by the instruction's numeric value. Only Off and
			// unlisted values keep it, because every other listed case replaces it with a colour
			// from its MaxDistance block.
			IndicatorColor = ApplicationSettings.DefaultColors.TransferMultiSystem[(ushort)TransferMultiSystemInstruction];
			switch (TransferMultiSystemInstruction)
			{
				case TransferMultiSystem.Off:
					break;
				case TransferMultiSystem.FirstFromLeftToFirstRow:
					IndicatorIconResource = "TransferOrderLeft2Before1Cd16";
					// Each option uses its own block of colours, indexed as MaxDistance plus an
					// offset of 1, 11, 21, 31 or 41. Example: FirstFromLeftToSecondRow with
					// MaxDistance 3 uses index 14.
					IndicatorColor = ApplicationSettings.DefaultColors.TransferMultiSystem[(byte)(ControlData.MaxDistance + 1)];
					break;
				case TransferMultiSystem.FirstFromLeftToSecondRow:
					IndicatorIconResource = "TransferOrderLeft1Before2Cd16";
					IndicatorColor = ApplicationSettings.DefaultColors.TransferMultiSystem[(byte)(ControlData.MaxDistance + 11)];
					break;
				case TransferMultiSystem.FirstFromLeftOrRightToFirstRow:
					IndicatorIconResource = "TransferOrder2Before1Cd16";
					IndicatorColor = ApplicationSettings.DefaultColors.TransferMultiSystem[(byte)(ControlData.MaxDistance + 21)];
					break;
				case TransferMultiSystem.FirstFromLeftOrRightToSecondRow:
					IndicatorIconResource = "TransferOrder1Before2Cd16";
					IndicatorColor = ApplicationSettings.DefaultColors.TransferMultiSystem[(byte)(ControlData.MaxDistance + 31)];
					break;
				case TransferMultiSystem.FreeDefinedOrder:
					IndicatorIconResource = "TransferOrderUserDefinedCd16";
					IndicatorColor = ApplicationSettings.DefaultColors.TransferMultiSystem[(byte)(ControlData.MaxDistance + 41)];
					break;
			}
		}

		private void SetDisplayTextWithValue()
		{
			string entryName = string.Empty;

			switch (TransferMultiSystemInstruction)
			{
				case TransferMultiSystem.FirstFromLeftToFirstRow:
					entryName = "TransferFromLeftFirst_CDMultiTransfer";
					break;
				case TransferMultiSystem.FirstFromLeftToSecondRow:
					entryName = "TransferFromLeftSecond_CDMultiTransfer";
					break;
				case TransferMultiSystem.FirstFromLeftOrRightToFirstRow:
					entryName = "TransferFromLeftRightFirst_CDMultiTransfer";
					break;
				case TransferMultiSystem.FirstFromLeftOrRightToSecondRow:
					entryName = "TransferFromLeftRightSecond_CDMultiTransfer";
					break;
				case TransferMultiSystem.FreeDefinedOrder:
					entryName = "ViewModelFactory_ControlDataTransferMultiSystem_RepositoryItemDisplayTextFreeDefinedOrder";
					break;
			}
			// Off and unlisted values give an empty string. FreeDefinedOrder formats the
			// translated template with Left, Right and DistanceFromRacking as arguments 0, 1 and
			// 2; every other option appends the distance. Example: FirstFromLeftToSecondRow with
			// DistanceFromRacking 4 gives the translated label, a space, then 4.
			DisplayTextWithValue = string.IsNullOrEmpty(entryName) ? entryName : TransferMultiSystemInstruction == TransferMultiSystem.FreeDefinedOrder ? string.Format(Translation[entryName].ToString(), FreeDefinedOrderValueLeft, FreeDefinedOrderValueRight, DistanceFromRacking) : $"{Translation[entryName]} {DistanceFromRacking}";
		}
	}
}
