/*
 * Describes the hold-down-front category to the control data repository. It says how a record is
 * wrapped as an item, which values are offered for editing, and which name, color and icon the
 * category shows.
 */
using System.Collections.Generic;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.State;

namespace Lanvemex.Components.ViewModelFactory
{
	public class HoldDownFrontViewModel : ControlDataRepository<IHoldDownFrontItemViewModel, IControlDataHoldDownFrontRw>, IHoldDownFrontViewModel
    {
        #region Interface Methods
        public override IHoldDownFrontItemViewModel CreateNewItem(IControlDataHoldDownFrontRw cdItem)
        {
            return new HoldDownFrontItemViewModel(cdItem);
        }

        public override IEnumerable<IHoldDownFrontItemViewModel> GetEditAbleItems()
        {
            // The upper bound is exclusive, so hdValue runs from -4 to 4 and yields nine items;
            // every one of these fits in an sbyte, so the cast keeps the value.
            var min = -4;
            var max = 5;

            for (var hdValue = min; hdValue < max; hdValue++)
            {
                // Because the method uses yield, each record is requested only as the caller
                // enumerates, and enumerating again runs the loop and the requests again.
                var cdItem = DependencyInjectionFactory.GetInstance<IControlDataHoldDownFrontRw>();

                cdItem.Value = (sbyte)hdValue;

                yield return CreateNewItem(cdItem);
            }
        }

        protected override void SetBaseInformation()
        {
            // The name is read from the translation table under a fixed key, and ToString is
            // applied to the result of the lookup.
            DisplayName = Translation["HoldDownFront"].ToString();
            BackgroundColor = Lanvemex.Components.Infrastructure.ApplicationSettings.DefaultColors.ColorGroupHoldDown;
            IconResource = "HoldingDownFrontCdSubContextRowBar16";
            #endregion
        }
    }
}
