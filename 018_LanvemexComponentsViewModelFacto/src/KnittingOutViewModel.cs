/*
 * Describes the knitting-out category to the control data repository. It says how a record is
 * wrapped as an item, offers exactly two editable items (knitting out, then suppress), and sets
 * the category's name, color and icon.
 */
using System.Collections.Generic;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.State;

namespace Lanvemex.Components.ViewModelFactory
{
	public class KnittingOutViewModel : ControlDataRepository<IKnittingOutItemViewModel, IControlDataKnittingOutRw>, IKnittingOutViewModel
    {
        #region Interface Methods
        public override IKnittingOutItemViewModel CreateNewItem(IControlDataKnittingOutRw cdItem)
        {
            return new KnittingOutItemViewModel(cdItem);
        }
        public override IEnumerable<IKnittingOutItemViewModel> GetEditAbleItems()
        {
            // Two separate records are requested so that each item wraps its own flag value.
            var cdOn = DependencyInjectionFactory.GetInstance<IControlDataKnittingOutRw>();
            var cdOff = DependencyInjectionFactory.GetInstance<IControlDataKnittingOutRw>();
            cdOn.IsKnittingOut = true;
			cdOff.IsKnittingOut = false;
            // The list is built eagerly and orders the knitting-out item before the suppress item.
            return new List<IKnittingOutItemViewModel>()
            {
                CreateNewItem(cdOn),
                CreateNewItem(cdOff),
            };
        }

        protected override void SetBaseInformation()
        {
            // The name is read from the translation table under a fixed key, and ToString is
            // applied to the result of the lookup.
            DisplayName = Translation["KnitOut_ControlDataFindReplaceDialog"].ToString();
            BackgroundColor = Lanvemex.Components.Infrastructure.ApplicationSettings.DefaultColors.ColorGroupIntarsia;
            IconResource = "KnitOutCdSubContextRowBar16";
            #endregion
        }
    }
}
