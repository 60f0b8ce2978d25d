/*
 * Contracts for the color parameter table. The control exposes its view model, and each item of
 * that view model exposes a YcItem view model. Selection lives in the view model, and
 * SelectedItemChanged announces changes to it. Init hands in the data presenter together with the
 * configuration and machine data.
 */
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.ViewModelFactory;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows;
using Lanvemex.Components.Data.PatternData.Machine;
using Lanvemex.Components.Data.PatternData.Config;

namespace Lanvemex.Components.UI.Tables
{
    public interface IColorParameterItemViewModel : ITableDataBaseItemVM
    {
        IYcItemViewModel YcItem { get; }
    }

    [Guid("22F5FFFA-871D-4DB6-B4C1-953E194D829F")]
    public interface IColorParameterTableControl : ICleanup
    {
        IColorParameterViewModel ViewModel { get; }
    }

    public interface IColorParameterViewModel
    {
        IEnumerable<IColorParameterItemViewModel> SelectedItems { get; }

        event System.EventHandler SelectedItemChanged;

        IEnumerable<IColorParameterItemViewModel> ColorParameterItems { get; }
        /// <summary>
        /// There is no member to remove a single item, so replacing the selection takes
        /// ClearSelectedItems followed by AddSelectedItem for each new item.
        /// </summary>
        void AddSelectedItem(IColorParameterItemViewModel colorParameterItemViewModel);
        void ClearSelectedItems();

        void Init(ITableDataPresenter dataPresenter, IConfigurationData configuration, IMachineData machineData);
    }
}
