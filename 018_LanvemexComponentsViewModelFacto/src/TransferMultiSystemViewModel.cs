/*
 * Provides the multi-system transfer repository. Control records become
 * TransferMultiSystemItemViewModel items, one editable item is offered per defined order
 * instruction, and the group takes its translated name, transfer background colour and icon key
 * from here.
 */
using System.Collections.Generic;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Infrastructure;

using static Lanvemex.Components.Data.PatternData.State.IControlDataEnums;

namespace Lanvemex.Components.ViewModelFactory
{
	public class TransferMultiSystemViewModel
		: ControlDataRepository<ITransferMultiSystemItemViewModel, IControlDataTransferMultiSystemRw>, ITransferMultiSystemViewModel
	{
		public override ITransferMultiSystemItemViewModel CreateNewItem(IControlDataTransferMultiSystemRw cdItem)
		{
			return new TransferMultiSystemItemViewModel(cdItem);
		}

		public override IEnumerable<ITransferMultiSystemItemViewModel> GetEditAbleItems()
		{
			// This is a deferred iterator. Each record comes from the injection factory with only
			// the instruction set, so its distances and free-order values keep whatever that
			// instance holds.
			foreach (TransferMultiSystem item in System.Enum.GetValues(typeof(TransferMultiSystem)))
			{
				var cdItem = DependencyInjectionFactory.GetInstance<IControlDataTransferMultiSystemRw>();
				cdItem.TransferMultiSystemInstruction = item;

				yield return CreateNewItem(cdItem);
			}
		}

		protected override void SetBaseInformation()
		{
			DisplayName = Translation["TransferMultiSystem_ControlDataFindReplaceDialog"].ToString();
			BackgroundColor = ApplicationSettings.DefaultColors.ColorGroupTransfer;
			IconResource = "TransferMultiSystemCdSubContextRowBar16";
		}
	}
}
