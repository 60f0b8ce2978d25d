/*
 * Provides the repository for transfer-surrounding control data. It wraps control data in
 * TransferSurroundingItemViewModel and offers one editable item per TransferSurrounding value,
 * each starting at the minimum value supplied by the value-range provider.
 */
namespace Lanvemex.Components.ViewModelFactory
{
    using System.Collections.Generic;

    using Lanvemex.Components.Data;
    using Lanvemex.Components.Data.PatternData.State;
    using Lanvemex.Components.Infrastructure;

    using Lanvemex;

    public class TransferSurroundingViewModel :
        ControlDataRepository<ITransferSurroundingItemViewModel, IControlDataTransferSurroundingRw>,
        ITransferSurroundingViewModel
    {
        public override ITransferSurroundingItemViewModel CreateNewItem(IControlDataTransferSurroundingRw cdItem)
        {
            return new TransferSurroundingItemViewModel(cdItem);
        }

        public override IEnumerable<ITransferSurroundingItemViewModel> GetEditAbleItems()
        {
            // This is a lazy iterator. For every enum value, each pass resolves new control data
            // and a value-range provider from the container, so items are fresh objects on every
            // enumeration.
            foreach (IControlDataEnums.TransferSurrounding enumValue in System.Enum
                .GetValues(typeof(IControlDataEnums.TransferSurrounding)))
            {
                var newItem = DependencyInjectionFactory.GetInstance<IControlDataTransferSurroundingRw>();
                newItem.TransferSurroundingInstruction = enumValue;
                // The starting Value is set before the item is built, so the item's constructor
                // computes its indicator color and labelled text from it.
                newItem.Value = DependencyInjectionFactory.GetInstance<IValueRangesDistributor>().Cd_TransferSurrounding_MinValue;
                yield return this.CreateNewItem(newItem);
            }
        }

        protected override void SetBaseInformation()
        {
            // The name comes from the translation table. The background uses the transfer color
            // group shared with TransferSeparateKwViewModel.
            this.DisplayName = this.Translation["TransferSurround_ControlDataFindReplaceDialog"].ToString();
            this.BackgroundColor = ApplicationSettings.DefaultColors.ColorGroupTransfer;
            this.IconResource = "TransferSurroundCdSubContextRowBar16";
        }
    }
}
