/*
 * Comb item view model over comb control data that lists the signed byte values the comb may take.
 */
namespace Lanvemex.Components.ViewModelFactory
{
    using Lanvemex.Components.Data.PatternData.State;
    using Lanvemex.Components.UI;
    using System.Collections.Generic;
    using System.ComponentModel;

	public interface ICombItemViewModel : IControlDataRepositoryItem<IControlDataCombRw>,
		IRepositoryItem,
		IRepositoryBindingBase,
		INotifyPropertyChanged
	{
        IEnumerable<sbyte> PossibleValues { get; }
    }
}
