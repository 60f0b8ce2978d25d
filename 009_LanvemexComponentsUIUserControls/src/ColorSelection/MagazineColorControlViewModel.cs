/*
 * Keeps only magazine-colour items as they are added: each top-level one becomes a new
 * ColorElementItem entry, and each sub-item is nested under an existing entry.
 */
using System.Linq;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.UI.UserControls.ColorSelection
{
    public class MagazineColorControlViewModel : ColorBaseViewModel<ColorElementItem>
    {
        protected override void Init()
        {
        }

        protected override void OnItemAdded(IColorItemViewModel newItem)
        {
            if (newItem.Key.GetTableColorType() == TableColorTypes.MagazinColor)
            {
                if (newItem.IsSubItem)
                {
                    // A sub-item is dropped when no entry with a main item of the same MainIndex
                    // exists yet, so main items must be added before their sub-items.
                    var mainitem = Items.FirstOrDefault(itm => itm.MainItem != null && itm.MainItem.MainIndex == newItem.MainIndex);
                    mainitem?.AddSubItem(newItem);
                }
                else
                {
                    Items.Add(new ColorElementItem(newItem, false, false));
                }
            }
        }
    }
}
