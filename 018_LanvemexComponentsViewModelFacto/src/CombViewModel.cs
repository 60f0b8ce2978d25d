namespace Lanvemex.Components.ViewModelFactory
{
    using Lanvemex;
    using Lanvemex.Components.Data.PatternData.State;
    using Lanvemex.Components.Infrastructure;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Contains the CombViewModel class
    /// </summary>
    public class CombViewModel : ControlDataRepository<ICombItemViewModel, IControlDataCombRw>, ICombViewModel
    {
        /// <summary>
        /// Generates a new Comb view model item.
        /// </summary>
        /// <param name="cdItem">Control data containing all relevant settings</param>
        /// <returns>Comb view model item</returns>
        public override ICombItemViewModel CreateNewItem(IControlDataCombRw cdItem)
        {
            // Each control data instance gets its own item view model.
            return new CombItemViewModel(cdItem);
        }

        /// <summary>
        /// Gets all items of the repository which are editable (e.g. by FindReplaceDialog)
        /// </summary>
        /// <returns>Comb view model items</returns>
        public override IEnumerable<ICombItemViewModel> GetEditAbleItems()
        {
            // One fresh item per comb instruction, each built with the default top position of a
            // new control data instance.
            foreach (IControlDataEnums.Comb item in Enum.GetValues(typeof(IControlDataEnums.Comb)))
            {
                var controlData = DependencyInjectionFactory.GetInstance<IControlDataCombRw>();
                controlData.CombInstruction = item;
                // Yielded lazily, so each enumeration produces new objects.
                yield return this.CreateNewItem(controlData);
            }
        }

        /// <summary>
        /// Sets the name of the display (e.g. for FindReplaceDialog).
        /// </summary>
        protected override void SetBaseInformation()
        {
            // Group name, colour and icon identify the take-down comb group in the find-replace
            // dialog.
            this.DisplayName = this.Translation["Comb_ControlDataFindReplaceDialog"].ToString();
            this.BackgroundColor = ApplicationSettings.DefaultColors.ColorGroupTakeDown;
            this.IconResource = "TakeDownComb16";
        }
    }
}
