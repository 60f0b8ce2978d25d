/*
 * Declares a bindable machine-stop control item whose stop time is a settable double, named in
 * deciseconds, chosen from a read-only set of possible values.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Lanvemex.Components.Data.PatternData.State;

namespace Lanvemex.Components.ViewModelFactory
{
    public interface IMachineStopItemViewModel : IControlDataRepositoryItem<IControlDataMachineStopRw>, IControlDataMachineStopRw, INotifyPropertyChanged
    {
        double McStopDeziSec { get; set; }
        IEnumerable<double> PossibleValues { get; }
    }
}
