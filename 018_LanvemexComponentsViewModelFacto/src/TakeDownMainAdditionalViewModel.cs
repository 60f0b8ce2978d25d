/*
 * Supplies the find-and-replace repository for the main take-down instruction. It holds one
 * editable item per defined TakeDownMain value, under the take-down color group, name and icon.
 */
using Lanvemex.Components.Data.PatternData.State;
using System;
using System.Collections.Generic;

namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// Represents <see cref="IControlDataTakeDownMainRw"/> for <see cref="IControlDataFindReplace"/>
    /// </summary>
    public class TakeDownMainAdditionalViewModel : ControlDataRepository<ITakeDownMainAdditionalItemViewModel, IControlDataTakeDownMainRw>, ITakeDownMainAdditionalViewModel
    {
        /// <summary>
        /// Wraps the given object. The new item builds its texts from the instruction and value
        /// present at this moment.
        /// </summary>
        public override ITakeDownMainAdditionalItemViewModel CreateNewItem(IControlDataTakeDownMainRw cdItem)
        {
            return new TakeDownMainAdditionalItemViewModel(cdItem);
        }

        public override IEnumerable<ITakeDownMainAdditionalItemViewModel> GetEditAbleItems()
        {
            // Only the instruction is set before wrapping, and Value is left as the obtained
            // instance holds it. An Index item's indicator and a W0 item's valued text therefore
            // both show that starting value.
            foreach (var value in Enum.GetValues(typeof(IControlDataEnums.TakeDownMain)))
            {
                IControlDataTakeDownMainRw controlDataTakeDownMain = Lanvemex.DependencyInjectionFactory.GetInstance<IControlDataTakeDownMainRw>();
                controlDataTakeDownMain.TakeDownMainInstruction = (IControlDataEnums.TakeDownMain)value;
                yield return CreateNewItem(controlDataTakeDownMain);
            }
        }

        protected override void SetBaseInformation()
        {
            DisplayName = Translation["TakeDownMain_ControlDataFindReplaceDialog"].ToString();
            BackgroundColor = Infrastructure.ApplicationSettings.DefaultColors.ColorGroupTakeDown;
            IconResource = "MainTakeDown16";
        }

    }
}
