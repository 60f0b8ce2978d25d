/*
 * Contract for a symbol entry keyed by SymbolId, exposing a WPF Brush to draw it.
 */
using System.ComponentModel;
using System.Windows.Media;

namespace Lanvemex.Components.ViewModelFactory
{
    public interface ISymbolItemViewModel : IStaticRepositoryItem<Data.PatternData.State.SymbolId>, INotifyPropertyChanged
    {
        Brush SymbolBrush { get; }
    }
}
