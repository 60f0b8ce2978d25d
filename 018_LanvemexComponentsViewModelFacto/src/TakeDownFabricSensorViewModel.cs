/*
 * Supplies the find-and-replace repository for the take-down fabric sensor. It holds one editable
 * item per defined sensor value, listed under the collection chamber color group rather than the
 * take-down one.
 */
using Lanvemex.Components.Data.PatternData.State;
using System;
using System.Collections.Generic;

namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// Represents <see cref="IControlDataFindReplace"/>.<see cref="Lanvemex.Components.Data.PatternData.State.IControlDataTakeDownFabricSensorRw"/> for <see cref="ITakeDownFabricSensorItemViewModel"/>
    /// </summary>
    public class TakeDownFabricSensorViewModel : ControlDataRepository<ITakeDownFabricSensorItemViewModel, IControlDataTakeDownFabricSensorRw>, ITakeDownFabricSensorViewModel
    {
        public override ITakeDownFabricSensorItemViewModel CreateNewItem(IControlDataTakeDownFabricSensorRw cdItem)
        {
            return new TakeDownFabricSensorItemViewModel(cdItem);
        }

        public override IEnumerable<ITakeDownFabricSensorItemViewModel> GetEditAbleItems()
        {
            // Each TakeDownFabricSensor value from Enum.GetValues gets a control data object from
            // the dependency injection factory. The value is set before wrapping, so the item's
            // constructor builds its text and indicator from it, and items are yielded lazily.
            foreach (var value in Enum.GetValues(typeof(IControlDataEnums.TakeDownFabricSensor)))
            {
                IControlDataTakeDownFabricSensorRw controlDataTakeDownFabricSensor = Lanvemex.DependencyInjectionFactory.GetInstance<IControlDataTakeDownFabricSensorRw>();
                controlDataTakeDownFabricSensor.TakeDownFabricSensorInstruction = (IControlDataEnums.TakeDownFabricSensor)value;
                yield return CreateNewItem(controlDataTakeDownFabricSensor);
            }
        }
        /// <summary>
        /// The name, color and icon set here describe the repository itself, not its items.
        /// </summary>
        protected override void SetBaseInformation()
        {
            DisplayName = Translation["FabricSensor_ControlDataFindReplaceDialog"].ToString();
            BackgroundColor = Infrastructure.ApplicationSettings.DefaultColors.ColorGroupCollectionChamber;
            IconResource = "FabricSensor16";
        }

    }
}
