namespace Lanvemex.Components.Data.PatternData.State
{
    using System.Linq;
    using System.Windows.Media;
    using Lanvemex.Components.ViewModelFactory;

    /// <summary>
    /// The image of a symbol, as the ribbon commands show it: the symbol's brush from the symbol
    /// list, drawn at the small icon size (16 x 16). Null for a symbol the list doesn't hold.
    /// </summary>
    public static class SymbolIdExtension
    {
        public static ImageSource GetImageSource(this SymbolId symbolId)
        {
            ISymbolItemViewModel item = ViewModel.Factory.GetSymbolViewModel().Items.FirstOrDefault(itm => itm.Value == symbolId);
            return item?.SymbolBrush.CreateBitmap(16, 16);
        }
    }
}
