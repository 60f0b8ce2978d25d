/*
 * Declares the bindable view of the selected machine. It exposes settable MachineData and
 * SetupType, read-only machine capabilities such as comb, sinker and carrier types, needle-bed
 * count, gauge text and supported yarn-carrier types. Two test methods classify the machine type.
 * MachineChanged carries a MachineChangedMessage, and Cleanup is an explicit teardown call.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Machine;

namespace Lanvemex.Components.ViewModelFactory
{
    public interface IMachineViewModel : IRepositoryItem, IRepositoryBindingBase, INotifyPropertyChanged
    {
        CombType CombTypeId { get; }
        IntarsiaYarnCarrierDriveType IntarsiaYarnCarrierDriveType { get; }
        bool IsAdditionalNeedleBedsDevided { get; }
        bool IsHoldingDownSinkerToControl { get; }
        bool IsReclaiming { get; }
        bool IsSecondStitchLength { get; }
        bool IsYcTypeAutarc { get; }
        /// <summary>
        /// Settable, so the machine data object can be replaced on a live view model.
        /// </summary>
        IMachineData MachineData { get; set; }
        int NBCount { get; }
        /// <summary>
        /// Supported yarn-carrier types, read-only.
        /// </summary>
        ReadOnlyCollection<IMcAttribSupportedYcItem> PossibleYcTypes { get; }
        SetupType SetupType { get; set; }

        SinkerType SinkerType { get; }
        string GaugeString { get; }

        event EventHandler<EventArgs<MachineChangedMessage>> MachineChanged;

        bool IsMachineSType();
        bool IsOkcOrEkcMachine();
         void Cleanup();
     }
}
