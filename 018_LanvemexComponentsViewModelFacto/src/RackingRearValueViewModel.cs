/*
 * Supplies the find-and-replace repository for the rear racking value. It lists every signed step
 * from -36 to 36 for each racking relation, then the two max instructions, under a racking color
 * group, name and icon.
 */
using Lanvemex.Components.Data.PatternData.State;
using System;
using System.Collections.Generic;

namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// Represents RackingRearValue (-36 to 36 and max) for <see cref="IControlDataFindReplace"/>
    /// </summary>
    public class RackingRearValueViewModel : ControlDataRepository<IRackingRearValueItemViewModel, IControlDataRackingRearValueRw>, IRackingRearValueViewModel
    {
        public override IRackingRearValueItemViewModel CreateNewItem(IControlDataRackingRearValueRw cdItem)
        {
            return new RackingRearValueItemViewModel(cdItem);
        }

        public override IEnumerable<IRackingRearValueItemViewModel> GetEditAbleItems()
        {
            // Relation is the outer loop and the value the inner one, so the list runs -36 to 36
            // for the first relation before moving to the next. Each relation adds 73 items, and
            // the sequence is built lazily as it is enumerated.
            foreach (var value in Enum.GetValues(typeof(IControlDataEnums.RackingRelation)))
            {
                for (sbyte i = -36; i <= 36; i++)
                {
                    IControlDataRackingRearValueRw controlDataRackingRearValue = Lanvemex.DependencyInjectionFactory.GetInstance<IControlDataRackingRearValueRw>();
                    controlDataRackingRearValue.Value = i;
                    controlDataRackingRearValue.RackingRelationInstruction = (IControlDataEnums.RackingRelation)value;
                    yield return CreateNewItem(controlDataRackingRearValue);
                }
            }

            // The two max items, LMax first and then RMax, come after all ranged items. Only
            // RackingMaxInstruction is set on them, so Value and relation stay as the obtained
            // instance holds them.
            IControlDataRackingRearValueRw controlDataRackingRearValueMax = Lanvemex.DependencyInjectionFactory.GetInstance<IControlDataRackingRearValueRw>();
            controlDataRackingRearValueMax.RackingMaxInstruction = IControlDataEnums.RackingMax.LMax;
            yield return CreateNewItem(controlDataRackingRearValueMax);

            IControlDataRackingRearValueRw controlDataRackingRearValueMin = Lanvemex.DependencyInjectionFactory.GetInstance<IControlDataRackingRearValueRw>();
            controlDataRackingRearValueMin.RackingMaxInstruction = IControlDataEnums.RackingMax.RMax;
            yield return CreateNewItem(controlDataRackingRearValueMin);
        }
        protected override void SetBaseInformation()
        {
            DisplayName = Translation["ShowRackingRearValueCdSubContextRowBarTooltipHeader"].ToString();
            BackgroundColor = Infrastructure.ApplicationSettings.DefaultColors.ColorGroupRacking;
            IconResource = "RackingAdditionalRearValueCdSubContextRowBar16";
        }
    }
}
