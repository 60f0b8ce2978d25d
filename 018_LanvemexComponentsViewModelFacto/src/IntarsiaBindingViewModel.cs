/*
 * Describes the intarsia-binding category to the control data repository. It says how a record is
 * wrapped as an item, offers exactly two editable items (on, then off), and sets the category's
 * name, color and icon.
 */
using System.Collections.Generic;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.State;

namespace Lanvemex.Components.ViewModelFactory
{
	public class IntarsiaBindingViewModel : ControlDataRepository<IIntarsiaBindingItemViewModel, IControlDataIntarsiaBindingRw>, IIntarsiaBindingViewModel
    {
        #region Interface Methods
        public override IIntarsiaBindingItemViewModel CreateNewItem(IControlDataIntarsiaBindingRw cdItem)
        {
            return new IntarsiaBindingItemViewModel(cdItem);
        }
        public override IEnumerable<IIntarsiaBindingItemViewModel> GetEditAbleItems()
        {
            // Two separate records are requested so that each item wraps its own flag value.
            var cdOn = DependencyInjectionFactory.GetInstance<IControlDataIntarsiaBindingRw>();
            var cdOff = DependencyInjectionFactory.GetInstance<IControlDataIntarsiaBindingRw>();
            cdOn.IsIntarsiaBinding = true;
			cdOff.IsIntarsiaBinding = false;
            // Unlike the hold-down lists, this list is built eagerly, so both items exist as soon
            // as the method returns.
            return new List<IIntarsiaBindingItemViewModel>()
            {
                CreateNewItem(cdOn),
                CreateNewItem(cdOff),
            };
        }

        protected override void SetBaseInformation()
        {
            // The name is read from the translation table under a fixed key, and ToString is
            // applied to the result of the lookup.
            DisplayName = Translation["IntarsiaBinding_ControlDataFindReplaceDialog"].ToString();
            BackgroundColor = Lanvemex.Components.Infrastructure.ApplicationSettings.DefaultColors.ColorGroupIntarsia;
            IconResource = "IntarsiaBindCdSubContextRowBar16";
            #endregion
        }
    }
}
