namespace Lanvemex.Components.ViewModelFactory
{
    using Lanvemex;
    using Lanvemex.Components.Data.PatternData.State;
    using Lanvemex.Components.Infrastructure;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Contains the CarriageDirectionViewModel class
    /// </summary>
    public class CarriageDirectionViewModel : ControlDataRepository<ICarriageDirectionItemViewModel, IControlDataCarriageDirectionRw>, ICarriageDirectionViewModel
    {
        /// <summary>
        /// Generates a new carriage direction view model item.
        /// </summary>
        /// <param name="cdItem">Control data containing all relevant settings</param>
        /// <returns>Carriage direction view model item</returns>
        public override ICarriageDirectionItemViewModel CreateNewItem(IControlDataCarriageDirectionRw cdItem)
        {
            // Each control data instance gets its own item view model; the item reads and writes
            // through to it.
            return new CarriageDirectionItemViewModel(cdItem);
        }

        /// <summary>
        /// Gets all items of the repository which are editable (e.g. by FindReplaceDialog)
        /// </summary>
        /// <returns>CarriageDirection view model items</returns>
        public override IEnumerable<ICarriageDirectionItemViewModel> GetEditAbleItems()
        {
            // One fresh item per enum value, so the find-replace list always covers every
            // direction, including any added to the enum later.
            foreach (IControlDataEnums.CarriageDirection item in Enum.GetValues(typeof(IControlDataEnums.CarriageDirection)))
            {
                // A new control data instance each time keeps the listed items independent of each
                // other and of the pattern.
                var controlData = DependencyInjectionFactory.GetInstance<IControlDataCarriageDirectionRw>();
                controlData.CarriageDirectionInstruction = item;
                // Yielded lazily: every enumeration builds new instances, so items from two passes
                // are never the same objects.
                yield return this.CreateNewItem(controlData);
            }
        }

        /// <summary>
        /// Sets the name of the display (e.g. for FindReplaceDialog).
        /// </summary>
        protected override void SetBaseInformation()
        {
            // Group name, colour and icon identify this control-data group in the find-replace
            // dialog.
            this.DisplayName = this.Translation["CarriageDirection_ControlDataFindReplaceDialog"].ToString();
            this.BackgroundColor = ApplicationSettings.DefaultColors.ColorGroupCarriageDirection;
            this.IconResource = "CarriageDirection16";
        }
    }
}
