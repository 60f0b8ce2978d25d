/*
 * Describes the hold-down-rear category to the control data repository. It says how a record is
 * wrapped as an item, which values are offered for editing, and which name, color and icon the
 * category shows.
 */
using System.Collections.Generic;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.State;

namespace Lanvemex.Components.ViewModelFactory
{
	public class HoldDownRearViewModel : ControlDataRepository<IHoldDownRearItemViewModel, IControlDataHoldDownRearRw>, IHoldDownRearViewModel
    {
        #region Interface Methods
        public override IHoldDownRearItemViewModel CreateNewItem(IControlDataHoldDownRearRw cdItem)
        {
            return new HoldDownRearItemViewModel(cdItem);
        }

        public override IEnumerable<IHoldDownRearItemViewModel> GetEditAbleItems()
        {
            // The upper bound is exclusive, so hdValue runs from -4 to 4 and yields nine items;
            // every one of these fits in an sbyte, so the cast keeps the value.
            var min = -4;
            var max = 5;

            for (int hdValue = min; hdValue < max; hdValue++)
            {
                // Because the method uses yield, each record is requested only as the caller
                // enumerates, and enumerating again runs the loop and the requests again.
                var cdItem = DependencyInjectionFactory.GetInstance<IControlDataHoldDownRearRw>();

                cdItem.Value = (sbyte)hdValue;

                yield return CreateNewItem(cdItem);
            }
        }

        protected override void SetBaseInformation()
        {
            // The name is read from the translation table under a fixed key, and ToString is
            // applied to the result of the lookup.
            DisplayName = Translation["HoldDownRear"].ToString();
            BackgroundColor = Lanvemex.Components.Infrastructure.ApplicationSettings.DefaultColors.ColorGroupHoldDown;
            IconResource = "HoldingDownRearCdSubContextRowBar16";
            #endregion
        }
    }
}
