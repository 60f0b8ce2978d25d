/*
 * Provides the casting-off-combine repository. It pairs each control record with a
 * TransferCastingOffCombineItemViewModel and lists one editable item per defined instruction
 * value. Its base information uses the rearrange-rows background colour together with its own
 * translated name and icon key.
 */
using System.Collections.Generic;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Infrastructure;

using static Lanvemex.Components.Data.PatternData.State.IControlDataEnums;

namespace Lanvemex.Components.ViewModelFactory
{
	public class TransferCastingOffCombineViewModel
		: ControlDataRepository<ITransferCastingOffCombineItemViewModel, IControlDataTransferCastingOffCombineRw>, ITransferCastingOffCombineViewModel
	{
		public override ITransferCastingOffCombineItemViewModel CreateNewItem(IControlDataTransferCastingOffCombineRw cdItem)
		{
			return new TransferCastingOffCombineItemViewModel(cdItem);
		}

		public override IEnumerable<ITransferCastingOffCombineItemViewModel> GetEditAbleItems()
		{
			// The result is deferred: each pass over it requests records from the injection
			// factory, one per enum value, and presets each record's instruction before wrapping
			// it.
			foreach (TransferCastingOffCombine item in System.Enum.GetValues(typeof(TransferCastingOffCombine)))
			{
				var cdItem = DependencyInjectionFactory.GetInstance<IControlDataTransferCastingOffCombineRw>();
				cdItem.TransferCastingOffCombineInstruction = item;

				yield return CreateNewItem(cdItem);
			}
		}

		protected override void SetBaseInformation()
		{
			DisplayName = Translation["CombineCastOffTransfer_ControlDataFindReplaceDialog"].ToString();
			BackgroundColor = ApplicationSettings.DefaultColors.ColorGroupRearrangeRows;
			IconResource = "CombineCastOffTransferCdSubContextRowBar16";
		}
	}
}
