using System.Collections.Generic;
using System.Windows.Media;

using Lanvemex.Components.Data.PatternData.State;
using static Lanvemex.Components.Infrastructure.ApplicationSettings;

namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// <ir>Wird zur Anzeige des ControlDataLockRearrangeRow benötigt.</ir>
    /// </summary>
    public class LockRearrangeRowItemViewModel : ControlDataRepositoryItem<IControlDataLockRearrangeRowRw>, ILockRearrangeRowItemViewModel
    {
        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="controlData">ControlData, das von diesem Item verwendet werden soll.</param>
        public LockRearrangeRowItemViewModel(IControlDataLockRearrangeRowRw controlData)
            : base(controlData)
        {
            // Both setters are virtual calls made from the constructor; they are sealed here so no
            // subclass override can run before its own fields are set.
            SetDisplayName();
            SetIndicator();
        }

        /// <see cref="ControlDataLockRearrangeRow.IsLockRearrangeRow"/>
        public bool IsLockRearrangeRow
        {
            get { return ControlData.IsLockRearrangeRow; }
            set
            {
                // Notifies only on a real change, so rebinding the same value raises no
                // PropertyChanged.
                if (ControlData.IsLockRearrangeRow != value)
                {
                    ControlData.IsLockRearrangeRow = value;
                    OnAutoPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Baut den Anzeigenamen zusammen.
        /// </summary>
        protected sealed override void SetDisplayName()
        {
            DisplayText = Translation["SymbolView_MenuItem_CdLockRearrangeRowDontSort"].ToString();
        }

        /// <summary>
        /// Baut den Indicator zusammen.
        /// </summary>
        protected sealed override void SetIndicator()
        {
            // An unlocked row keeps whatever indicator icon and colour the base class set; only
            // the locked state gets the lock symbol.
            if (!IsLockRearrangeRow)
            {
                return;
            }

            IndicatorIconResource = "ReArrangeNoTransferCdSubContextRowBar16";
            IndicatorColor = Color.FromRgb(255, 170, 167);
        }
    }

    /// <summary>
    /// <ir>Wird zur Anzeige des ControlDataLockRearrangeRow benötigt.</ir>
    /// </summary>
    public class LockRearrangeRowViewModel : ControlDataRepository<ILockRearrangeRowItemViewModel, IControlDataLockRearrangeRowRw>, ILockRearrangeRowViewModel
    {
        /// <summary>
        /// Erstellt ein neues vollständig initialisiertes ILockRearrangeRowItemViewModel.
        /// </summary>
        /// <param name="cdItem">ControlData, das von diesem ItemViewModel verwendet werden soll.</param>
        /// <returns>ILockRearrangeRowItemViewModel.</returns>
        public override ILockRearrangeRowItemViewModel CreateNewItem(IControlDataLockRearrangeRowRw cdItem)
        {
            return new LockRearrangeRowItemViewModel(cdItem);
        }

        /// <summary>
        /// Liefert eine Auflistung aller bearbeitbaren IRepositoryItems.
        /// </summary>
        /// <returns>Auflistung IEnumerable{ILockRearrangeRowItemViewModel} aller editierbaren Items.</returns>
        public override IEnumerable<ILockRearrangeRowItemViewModel> GetEditAbleItems()
        {
            // Only the locked state is offered for selection; an unlocked row needs no control
            // data item.
            var instance = Lanvemex.DependencyInjectionFactory.GetInstance<IControlDataLockRearrangeRowRw>();
            instance.IsLockRearrangeRow = true;

            // Returns a single-item list built eagerly, unlike the iterator-based repositories.
            return new List<ILockRearrangeRowItemViewModel> { CreateNewItem(instance) };
        }

        /// <see cref="RepositoryBase{T, TU}.SetBaseInformation"/>
        protected override void SetBaseInformation()
        {
            // Group name, colour and icon shown for this control data type.
            DisplayName = Translation["ReArrangeTransfer_ControlDataFindReplaceDialog"].ToString();
            BackgroundColor = DefaultColors.ColorGroupRearrangeRows;
            IconResource = "ReArrangeNoTransferCdSubContextRowBar16";
        }
    }
}
