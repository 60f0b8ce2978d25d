/*
 * Repository of symbol item view models; GetAutomaticSymbolItems returns a sequence of such items.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace Lanvemex.Components.ViewModelFactory
{
	public interface ISymbolViewModel : IStaticRepository<ISymbolItemViewModel>, INotifyPropertyChanged
	{
		IEnumerable<ISymbolItemViewModel> GetAutomaticSymbolItems();
	}
}
