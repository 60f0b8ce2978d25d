/*
 * Supplies the find-and-replace repository for the additional right racking value. It lists one
 * editable item for every signed value from -36 to 36, and it sets the repository's own name,
 * racking color group and icon.
 */
using System.Collections.Generic;

namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// Represents RackingAdditionalRightValue (-36 to 36) for <see cref="IControlDataFindReplace"/>
    /// </summary>
    public class RackingAdditionalRightValueViewModel : ControlDataRepository<IRackingAdditionalRightValueItemViewModel, Data.PatternData.State.IControlDataRackingAdditionalRightValueRw>, IRackingAdditionalRightValueViewModel
    {
        /// <summary>
        /// Wraps the given control data object in a new item view model. The generated editable
        /// items below are built through this method.
        /// </summary>
        public override IRackingAdditionalRightValueItemViewModel CreateNewItem(Data.PatternData.State.IControlDataRackingAdditionalRightValueRw cdItem)
        {
            return new RackingAdditionalRightValueItemViewModel(cdItem);
        }

        public override IEnumerable<IRackingAdditionalRightValueItemViewModel> GetEditAbleItems()
        {
            // The sbyte counter reaches 37 without overflowing, so the loop ends after 36. It
            // yields 73 items, ordered -36, -35 up to 36, and builds them lazily as the caller
            // enumerates.
            for (sbyte i = -36; i <= 36; i++)
            {
                Data.PatternData.State.IControlDataRackingAdditionalRightValueRw controlDataRackingAdditionalRightValue = Lanvemex.DependencyInjectionFactory.GetInstance<Data.PatternData.State.IControlDataRackingAdditionalRightValueRw>();
                controlDataRackingAdditionalRightValue.Value = i;
                yield return CreateNewItem(controlDataRackingAdditionalRightValue);
            }
        }

        protected override void SetBaseInformation()
        {
            DisplayName = Translation["RackingAdditionalRightValue"].ToString();
            BackgroundColor = Infrastructure.ApplicationSettings.DefaultColors.ColorGroupRacking;
            IconResource = "RackingAdditionalRightValueCdSubContextRowBar16";
        }
    }
}
