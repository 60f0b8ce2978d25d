using System.Collections.Generic;
using System.Windows.Media;

using Lanvemex.Components.Data.PatternData.State;
using static Lanvemex.Components.Infrastructure.ApplicationSettings;

namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// <ir>Wird zur Anzeige des ControlDataMachineSlow benötigt.</ir>
    /// </summary>
    public class MachineSlowItemViewModel : ControlDataRepositoryItem<IControlDataMachineSlowRw>, IMachineSlowItemViewModel
    {
        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="controlData">ControlData, das von diesem Item verwendet werden soll.</param>
        public MachineSlowItemViewModel(IControlDataMachineSlowRw controlData)
            : base(controlData)
        {
            // Sealed overrides called from the constructor, so the display name and indicator are
            // set before the item is first shown.
            SetDisplayName();
            SetIndicator();
        }

        /// <see cref="ControlDataMachineSlow.IsSlow"/>
        public bool IsSlow
        {
            get { return ControlData.IsSlow; }
            set
            {
                // Writes and notifies only when the flag actually changes.
                if (ControlData.IsSlow != value)
                {
                    ControlData.IsSlow = value;
                    OnAutoPropertyChanged();
                }
            }
        }

        /// <summary>
        /// <see cref="RepositoryItemBase.SetDisplayName"/>
        /// </summary>
        protected sealed override void SetDisplayName()
        {
            DisplayText = Translation["SymbolView_MenuItem_CdMachineSlow"].ToString();
        }

        /// <summary>
        /// <see cref="RepositoryItemBase.SetIndicator"/>
        /// </summary>
        protected sealed override void SetIndicator()
        {
            // The indicator is the same for every item, whatever the value of IsSlow.
            IndicatorText = "ML";
            IndicatorColor = Color.FromRgb(255, 255, 150);
        }
    }

    /// <summary>
    /// <ir>Wird zur Anzeige des ControlDataMachineSlow benötigt.</ir>
    /// </summary>
    public class MachineSlowViewModel : ControlDataRepository<IMachineSlowItemViewModel, IControlDataMachineSlowRw>, IMachineSlowViewModel
    {
        /// <summary>
        /// Erstellt ein neues MachineSlowItemViewModel.
        /// </summary>
        /// <param name="cdItem">Zu verwendendes IControlDataMachineSlow.</param>
        /// <returns>Eine Instanz von MachineSlowItemViewModel.</returns>
        public override IMachineSlowItemViewModel CreateNewItem(IControlDataMachineSlowRw cdItem)
        {
            return new MachineSlowItemViewModel(cdItem);
        }

        /// <summary>
        /// Liefert eine Auflistung aller bearbeitbaren IRepositoryItems.
        /// </summary>
        /// <returns>Auflistung IEnumerable{IMachineSlowItemViewModel} aller editierbaren Items.</returns>
        public override IEnumerable<IMachineSlowItemViewModel> GetEditAbleItems()
        {
            // Only the "slow" state is offered; a fresh instance keeps items from sharing state.
            var instance = Lanvemex.DependencyInjectionFactory.GetInstance<IControlDataMachineSlowRw>();
            instance.IsSlow = true;

            // Single-item list, built eagerly.
            return new List<IMachineSlowItemViewModel> { CreateNewItem(instance) };
        }

        /// <see cref="RepositoryBase{T, TU}.SetBaseInformation"/>
        protected override void SetBaseInformation()
        {
            DisplayName = Translation["MachineSlow_ControlDataFindReplaceDialog"].ToString();
            // Shares the carriage speed colour group with the stop setting.
            BackgroundColor = DefaultColors.ColorGroupCarriageSpeed;
            IconResource = "MachineSlowSubCdContextRowBar16";
        }
    }
}
