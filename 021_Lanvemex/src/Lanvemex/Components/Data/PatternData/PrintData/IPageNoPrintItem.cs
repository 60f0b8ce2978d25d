namespace Lanvemex.Components.Data.PatternData.PrintData;

/// <summary>
/// A page number print item: a shape size's layout (A's PrintItemsPresenter.Update) leaves such items
/// as they are where the default layout no longer holds them. No print item implements it.
/// </summary>
public interface IPageNoPrintItem : IPrintItemBase
{
}
