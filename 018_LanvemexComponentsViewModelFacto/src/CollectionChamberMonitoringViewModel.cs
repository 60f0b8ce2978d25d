namespace Lanvemex.Components.ViewModelFactory
{
    using Lanvemex;
    using Lanvemex.Components.Data.PatternData.State;
    using Lanvemex.Components.Infrastructure;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Contains the CollectionChamberMonitoringViewModel class
    /// </summary>
    public class CollectionChamberMonitoringViewModel : ControlDataRepository<ICollectionChamberMonitoringItemViewModel, IControlDataCollectionChamberMonitoringRw>, ICollectionChamberMonitoringViewModel
    {
        /// <summary>
        /// Generates a new item.
        /// </summary>
        /// <param name="cdItem">Control data containing all relevant settings</param>
        /// <returns>Collection chamber monitoring view model item</returns>
        public override ICollectionChamberMonitoringItemViewModel CreateNewItem(IControlDataCollectionChamberMonitoringRw cdItem)
        {
            // Each control data instance gets its own item view model that writes through to it.
            return new CollectionChamberMonitoringItemViewModel(cdItem);
        }

        /// <summary>
        /// Gets all items of the repository which are editable (e.g. by FindReplaceDialog)
        /// </summary>
        /// <returns>Collection chamber monitoring view model items</returns>
        public override IEnumerable<ICollectionChamberMonitoringItemViewModel> GetEditAbleItems()
        {
            // One fresh item per monitoring state, so the find-replace list covers Off and On and
            // any values added to the enum.
            foreach (IControlDataEnums.CollectionChamberMonitoring item in Enum.GetValues(typeof(IControlDataEnums.CollectionChamberMonitoring)))
            {
                // A new instance per value keeps the listed items independent of each other.
                var controlData = DependencyInjectionFactory.GetInstance<IControlDataCollectionChamberMonitoringRw>();
                controlData.CollectionChamberMonitoringInstruction = item;
                // Yielded lazily, so each enumeration produces new objects.
                yield return this.CreateNewItem(controlData);
            }
        }

        /// <summary>
        /// Sets the name of the display (e.g. for FindReplaceDialog).
        /// </summary>
        protected override void SetBaseInformation()
        {
            // Group name, colour and icon identify this group in the find-replace dialog.
            this.DisplayName = this.Translation["CollectingArea_ControlDataFindReplaceDialog"].ToString();
            this.BackgroundColor = ApplicationSettings.DefaultColors.ColorGroupCollectionChamber;
            this.IconResource = "CollectingAreaMonitoring16";
        }
    }
}
