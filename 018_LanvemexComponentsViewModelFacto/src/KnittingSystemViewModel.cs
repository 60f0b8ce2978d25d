/*
 * Describes the knitting-system category to the control data repository. It says how a record is
 * wrapped as a KnittingSystemItemViewModel, offers nine editable items (S0 to S6 and the two YCA
 * values), and sets the category's name, color and icon. None is never offered for editing.
 */
using System.Collections.Generic;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.State;

namespace Lanvemex.Components.ViewModelFactory
{
    public class KnittingSystemViewModel : ControlDataRepository<IKnittingSystemItemViewModel, IControlDataKnittingSystemRw>, IKnittingSystemViewModel
    {
        #region Interface Methods
        public override IKnittingSystemItemViewModel CreateNewItem(IControlDataKnittingSystemRw cdItem)
        {
            return new KnittingSystemItemViewModel(cdItem);
        }

        /// <summary>
        /// One record is requested per offered value, each record is set to its own enum value, and
        /// the items are then built eagerly into a list.
        /// </summary>
        public override IEnumerable<IKnittingSystemItemViewModel> GetEditAbleItems()
        {
            var cdEmpty = DependencyInjectionFactory.GetInstance<IControlDataKnittingSystemRw>();
            var cdSystem1 = DependencyInjectionFactory.GetInstance<IControlDataKnittingSystemRw>();
            var cdSystem2 = DependencyInjectionFactory.GetInstance<IControlDataKnittingSystemRw>();
            var cdSystem3 = DependencyInjectionFactory.GetInstance<IControlDataKnittingSystemRw>();
            var cdSystem4 = DependencyInjectionFactory.GetInstance<IControlDataKnittingSystemRw>();
            var cdSystem5 = DependencyInjectionFactory.GetInstance<IControlDataKnittingSystemRw>();
            var cdSystem6 = DependencyInjectionFactory.GetInstance<IControlDataKnittingSystemRw>();
            var cdSystemWithOverrunPath = DependencyInjectionFactory.GetInstance<IControlDataKnittingSystemRw>();
            var cdSystemWithoutOverrunPath = DependencyInjectionFactory.GetInstance<IControlDataKnittingSystemRw>();

            // Each record is given its value before it is wrapped, because the item's constructor
            // reads that value to build its label and indicator.
            cdEmpty.KnittingSystemInstruction = IControlDataEnums.KnittingSystem.S0;
            cdSystem1.KnittingSystemInstruction = IControlDataEnums.KnittingSystem.S1;
            cdSystem2.KnittingSystemInstruction = IControlDataEnums.KnittingSystem.S2;
            cdSystem3.KnittingSystemInstruction = IControlDataEnums.KnittingSystem.S3;
            cdSystem4.KnittingSystemInstruction = IControlDataEnums.KnittingSystem.S4;
            cdSystem5.KnittingSystemInstruction = IControlDataEnums.KnittingSystem.S5;
            cdSystem6.KnittingSystemInstruction = IControlDataEnums.KnittingSystem.S6;
            cdSystemWithOverrunPath.KnittingSystemInstruction = IControlDataEnums.KnittingSystem.YCAWithOverrunPath;
            cdSystemWithoutOverrunPath.KnittingSystemInstruction = IControlDataEnums.KnittingSystem.YCAWithoutOverrunPath;

            // The list order differs from the creation order: S1 to S6 come first, then the empty
            // stroke S0, then YCA with an overrun path, then YCA without one.
            return new List<IKnittingSystemItemViewModel>()
            {
                CreateNewItem(cdSystem1),
                CreateNewItem(cdSystem2),
                CreateNewItem(cdSystem3),
                CreateNewItem(cdSystem4),
                CreateNewItem(cdSystem5),
                CreateNewItem(cdSystem6),
                CreateNewItem(cdEmpty),
                CreateNewItem(cdSystemWithOverrunPath),
                CreateNewItem(cdSystemWithoutOverrunPath),
            };
        }

        protected override void SetBaseInformation()
        {
            // The name is read from the translation table under a fixed key, and ToString is
            // applied to the result of the lookup.
            DisplayName = Translation["System_ControlDataFindReplaceDialog"].ToString();
            BackgroundColor = Lanvemex.Components.Infrastructure.ApplicationSettings.DefaultColors.ColorGroupKnittingSystem;
            IconResource = "SystemCarriage16";
            #endregion
        }
    }
}
