using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Media;

using Lanvemex.Components.Data.PatternData.State;
using static Lanvemex.Components.Infrastructure.ApplicationSettings;

namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// <ir>Wird zur Anzeige des ControlDataMachineStop benötigt.</ir>
    /// </summary>
    public class MachineStopItemViewModel : ControlDataRepositoryItem<IControlDataMachineStopRw>, IMachineStopItemViewModel
    {
        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="controlData">ControlData, das von diesem Item verwendet werden soll.</param>
        public MachineStopItemViewModel(IControlDataMachineStopRw controlData)
            : base(controlData)
        {
            // The value text must be built after construction as well as in the setter, or a new
            // item would show no value until first edited.
            SetDisplayName();
            SetIndicator();
            SetDisplayTextWithValue();
        }

        /// <see cref="ControlDataMachineStop.McStopDeziSec"/>
        [Obsolete("Don't use it.")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        byte IControlDataMachineStopRw.McStopDeziSec { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }

        /// <see cref="ControlDataMachineStop.McStopDeziSec"/>
        public double McStopDeziSec
        {
            // Es kommen Dezisekunden rein
            get { return Math.Round(ControlData.McStopDeziSec / 10d, 1); }
            // The pattern stores tenths of a second in a byte; this property exposes seconds.
            // Example: a stored 25 reads as 2.5, and setting 1.27 stores 13.
            set
            {
                // Wert wird mit vorhandenen abgeglichen, sonst Property 2mal triggern ("grau" oft kein Wechsel)
                if (!McStopDeziSec.Equals(value))
                {
                    // The caller is expected to stay within PossibleValues; the byte cast does not
                    // range-check.
                    ControlData.McStopDeziSec = (byte)Math.Round(value * 10);
                    // The value text depends on the stored value, so it is refreshed before change
                    // listeners are told.
                    SetDisplayTextWithValue();
                    OnAutoPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Wird zum Übergeben der möglichen Werte verwendet.
        /// </summary>
        public IEnumerable<double> PossibleValues { get { return Enumerable.Range(0, 40).Select(d => Math.Round(d / 10d, 1)); } }

        /// <summary>
        /// Baut den Anzeigenamen zusammen.
        /// </summary>
        protected sealed override void SetDisplayName()
        {
            // The display name carries no value; the value is appended in SetDisplayTextWithValue.
            DisplayText = Translation["SymbolView_MenuItem_CdMachineStopInSec"].ToString();
        }

        /// <summary>
        /// Baut den Indicator zusammen, der als Abbild des im Pattern hinterlegten Wertes erscheint.
        /// </summary>
        protected sealed override void SetIndicator()
        {
            // Fixed indicator independent of the stop time.
            IndicatorText = "MS";
            IndicatorColor = Color.FromRgb(255, 255, 150);
        }

        /// <summary>
        /// Konstruiert den anzuzeigenden String mit dem Wert in Sekunden.
        /// </summary>
        private void SetDisplayTextWithValue()
        {
            // Example: a stored 15 gives the translated label followed by "1.5", formatted with
            // the current culture.
            DisplayTextWithValue = string.Format("{0} {1}", Translation["SymbolView_MenuItem_CdMachineStopInSec"], McStopDeziSec);
        }
    }

    /// <summary>
    /// <ir>Wird zur Anzeige des ControlDataMachineStop benötigt.</ir>
    /// </summary>
    public class MachineStopViewModel : ControlDataRepository<IMachineStopItemViewModel, IControlDataMachineStopRw>, IMachineStopViewModel
    {
        /// <summary>
        /// Erstellt ein neues MachineStopItemViewModel.
        /// </summary>
        /// <param name="cdItem">Zu verwendendes IControlDataMachineStop.</param>
        /// <returns>Eine Instanz von MachineStopItemViewModel.</returns>
        public override IMachineStopItemViewModel CreateNewItem(IControlDataMachineStopRw cdItem)
        {
            return new MachineStopItemViewModel(cdItem);
        }

        /// <summary>
        /// Liefert eine Auflistung aller bearbeitbaren IRepositoryItems.
        /// </summary>
        /// <returns>Auflistung IEnumerable{IMachineStopItemViewModel} aller editierbaren Items.</returns>
        public override IEnumerable<IMachineStopItemViewModel> GetEditAbleItems()
        {
            // A single template item at zero; the actual time is chosen through PossibleValues
            // afterwards.
            var instance = Lanvemex.DependencyInjectionFactory.GetInstance<IControlDataMachineStopRw>();
            instance.McStopDeziSec = 0;

            return new List<IMachineStopItemViewModel> { CreateNewItem(instance) };
        }

        /// <see cref="RepositoryBase{T, TU}.SetBaseInformation"/>
        protected override void SetBaseInformation()
        {
            DisplayName = Translation["MachineStop_ControlDataFindReplaceDialog"].ToString();
            BackgroundColor = DefaultColors.ColorGroupCarriageSpeed;
            IconResource = "MachineStopCdSubContextRowBar16";
        }
    }
}
