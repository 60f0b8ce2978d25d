/*
 * Describes the knitting-in-racking category to the control data repository. It says how a record
 * is wrapped as an item, offers exactly two editable items (true, then false), and sets the
 * category's name, color and icon.
 */
using System.Collections.Generic;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.State;

namespace Lanvemex.Components.ViewModelFactory
{
	public class KnittingInRackingViewModel : ControlDataRepository<IKnittingInRackingItemViewModel, IControlDataKnittingInRackingRw>, IKnittingInRackingViewModel
    {
        #region Interface Methods
        public override IKnittingInRackingItemViewModel CreateNewItem(IControlDataKnittingInRackingRw cdItem)
        {
            return new KnittingInRackingItemViewModel(cdItem);
        }
        public override IEnumerable<IKnittingInRackingItemViewModel> GetEditAbleItems()
        {
            // Two separate records are requested so that each item wraps its own flag value.
            var cdOn = DependencyInjectionFactory.GetInstance<IControlDataKnittingInRackingRw>();
            var cdOff = DependencyInjectionFactory.GetInstance<IControlDataKnittingInRackingRw>();
            cdOn.IsVjaV = true;
			cdOff.IsVjaV = false;
            // The list is built eagerly and holds the true item first; because both items share
            // one label, their indicators are what tell them apart.
            return new List<IKnittingInRackingItemViewModel>()
            {
                CreateNewItem(cdOn),
                CreateNewItem(cdOff),
            };
        }

        protected override void SetBaseInformation()
        {
            // The name is read from the translation table under a fixed key, and ToString is
            // applied to the result of the lookup.
            DisplayName = Translation["Vja_ControlDataFindReplaceDialog"].ToString();
            BackgroundColor = Lanvemex.Components.Infrastructure.ApplicationSettings.DefaultColors.ColorGroupKnitInRacking;
            IconResource = "KnittingInRackingVJA16";
            #endregion
        }
    }
}
