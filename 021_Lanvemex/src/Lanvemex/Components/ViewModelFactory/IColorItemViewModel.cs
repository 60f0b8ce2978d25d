/*
 * Color item view model that is itself a writable color table item and also exposes the underlying
 * item, its color type, a settable color and a brush. It may link to multi-system, plating and
 * yarn carrier item view models, each of which can be null.
 */
namespace Lanvemex.Components.ViewModelFactory
{
    using Lanvemex.Components.Data.PatternData.Tables;
    using System.ComponentModel;
    using System.Windows.Media;
    using Lanvemex.Components.UI;
    using Lanvemex.Components.Data.PatternData.State;
    using Lanvemex.Components.Data.PatternData;
    using JetBrains.Annotations;
    using Lanvemex.Components.Data;

    public interface IColorItemViewModel : ITableRepositoryItem,
        IRepositoryItem,
        IRepositoryBindingBase,
        INotifyPropertyChanged,
        ITableItemColorRw
    {
        TableColorTypes ColorType { get; }
        Color Color { get; set; }
        ITableItemColor Item { get; }

        /// <summary>
        /// Each of these three may be null, so callers must check before use.
        /// </summary>
        [CanBeNull] IMultiSystemColorItemViewModel MultiSystemColorItemViewModel { get; }
        [CanBeNull] IPlatingColorItemViewModel PlatingColorItemViewModel { get; }
        [CanBeNull] IYarnCarrierItemViewModel YarnCarrierItemViewModel { get; }

        Brush Brush { get; }
    }
}
