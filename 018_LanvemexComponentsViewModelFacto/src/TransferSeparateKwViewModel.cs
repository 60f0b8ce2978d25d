/*
 * Supplies the repository for transfer-separate control data. It wraps each control data item in a
 * TransferSeparateKwItemViewModel and offers one editable item per value of the TransferSeparateKw
 * enumeration.
 */
namespace Lanvemex.Components.ViewModelFactory
{
    using System.Collections.Generic;

    using Lanvemex.Components.Data.PatternData.State;
    using Lanvemex.Components.Infrastructure;

    using Lanvemex;

    public class TransferSeparateKwViewModel :
        ControlDataRepository<ITransferSeparateKwItemViewModel, IControlDataTransferSeparateKwRw>,
        ITransferSeparateKwViewModel
    {
        public override ITransferSeparateKwItemViewModel CreateNewItem(IControlDataTransferSeparateKwRw cdItem)
        {
            return new TransferSeparateKwItemViewModel(cdItem);
        }

        public override IEnumerable<ITransferSeparateKwItemViewModel> GetEditAbleItems()
        {
            // This is a lazy iterator. Each enumeration resolves fresh control data instances from
            // the container, so two passes give distinct objects even for the same enum value.
            foreach (IControlDataEnums.TransferSeparateKw enumValue in System.Enum
                .GetValues(typeof(IControlDataEnums.TransferSeparateKw)))
            {
                var newItem = DependencyInjectionFactory.GetInstance<IControlDataTransferSeparateKwRw>();
                newItem.TransferSeparateKwInstruction = enumValue;
                yield return this.CreateNewItem(newItem);
            }
        }

        protected override void SetBaseInformation()
        {
            // The name comes from the translation table. The background uses the same transfer
            // color group as TransferSurroundingViewModel.
            this.DisplayName = this.Translation["TransferSeparateKw_ControlDataFindReplaceDialog"].ToString();
            this.BackgroundColor = ApplicationSettings.DefaultColors.ColorGroupTransfer;
            this.IconResource = "KwTransferCdSubContextRowBar16";
        }
    }
}
