namespace Lanvemex.Components.ViewModelFactory
{
    using Lanvemex;
    using Lanvemex.Components.Data.PatternData.State;
    using Lanvemex.Components.Infrastructure;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// contains the CheckAreaYcOffsetViewModel class
    /// </summary>
    public class CheckAreaYcOffsetViewModel : ControlDataRepository<ICheckAreaYcOffsetItemViewModel, IControlDataCheckAreaYcOffsetRw>, ICheckAreaYcOffsetViewModel
    {
        /// <summary>
        /// Generates a new checkArea view model item.
        /// </summary>
        /// <param name="cdItem">Control data containing all relevant settings</param>
        /// <returns>CheckAreaYcOffset view model item</returns>
        public override ICheckAreaYcOffsetItemViewModel CreateNewItem(IControlDataCheckAreaYcOffsetRw cdItem)
        {
            return new CheckAreaYcOffsetItemViewModel(cdItem);
        }

        /// <summary>
        /// Gets all items of the repository which are editable (e.g. by FindReplaceDialog)
        /// </summary>
        /// <returns>CheckAreaYcOffset view model items</returns>
        public override IEnumerable<ICheckAreaYcOffsetItemViewModel> GetEditAbleItems()
        {
            foreach (IControlDataEnums.CheckAreaYcOffsetKind item in Enum.GetValues(typeof(IControlDataEnums.CheckAreaYcOffsetKind)))
            {
                // NoMoveYc starts at 0 offset needles and every other kind at 1. For example,
                // TransferFloatingYcOffset yields an entry with offset 1.
                var checkAreaYcOffsetData = new CheckAreaYcOffsetData(item, (byte)(item.Equals(IControlDataEnums.CheckAreaYcOffsetKind.NoMoveYc) ? 0 : 1));
                var controlData = DependencyInjectionFactory.GetInstance<IControlDataCheckAreaYcOffsetRw>();
                // The template control data holds exactly this one entry.
                controlData.Add(checkAreaYcOffsetData);
                // The selector must be assigned right after creation, because the item gets no
                // name or indicator until then.
                var model = this.CreateNewItem(controlData);
                ((CheckAreaYcOffsetItemViewModel)model).SelectorValue = new CheckAreaYcOffsetDataViewModel(checkAreaYcOffsetData);
                yield return model;
            }
        }

        /// <summary>
        /// Sets the name of the display (e.g. for FindReplaceDialog).
        /// </summary>
        protected override void SetBaseInformation()
        {
            this.DisplayName = this.Translation["ViewModelFactory_DisplayText_FactoryCheckAreaYcOffset"].ToString();
            this.BackgroundColor = ApplicationSettings.DefaultColors.ColorGroupYarnCarrier;
            // This group has no dedicated icon and uses the placeholder resource.
            this.IconResource = "Dummy16";
        }
    }
}
