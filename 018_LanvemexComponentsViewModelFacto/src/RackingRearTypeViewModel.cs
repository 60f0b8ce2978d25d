/*
 * Supplies the find-and-replace repository for the racking rear type. It holds one editable item
 * per defined racking type, under a racking color group, name and icon.
 */
using Lanvemex.Components.Data.PatternData.State;
using System;
using System.Collections.Generic;

namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// Represents RackingRearType for <see cref="IControlDataFindReplace"/>
    /// </summary>
    public class RackingRearTypeViewModel : ControlDataRepository<IRackingRearTypeItemViewModel, IControlDataRackingRearTypeRw>, IRackingRearTypeViewModel
    {
        public override IRackingRearTypeItemViewModel CreateNewItem(IControlDataRackingRearTypeRw cdItem)
        {
            return new RackingRearTypeItemViewModel(cdItem);
        }

        public override IEnumerable<IRackingRearTypeItemViewModel> GetEditAbleItems()
        {
            // Enum.GetValues returns each defined RackingType value once, sorted by underlying
            // value, so the list follows the enum and grows with it. Each control data object
            // comes from the dependency injection factory and gets its type before it is wrapped.
            foreach (var value in Enum.GetValues(typeof(IControlDataEnums.RackingType)))
            {
                IControlDataRackingRearTypeRw controlDataRackingRearType = Lanvemex.DependencyInjectionFactory.GetInstance<IControlDataRackingRearTypeRw>();
                controlDataRackingRearType.RackingType = (IControlDataEnums.RackingType)value;
                yield return CreateNewItem(controlDataRackingRearType);
            }
        }

        protected override void SetBaseInformation()
        {
            DisplayName = Translation["RackingRearType_ControlDataFindReplaceDialog"].ToString();
            BackgroundColor = Infrastructure.ApplicationSettings.DefaultColors.ColorGroupRacking;
            IconResource = "RackingRearTypeCdSubContextRowBar16";
        }
    }
}
