/*
 * Lists technical colors only. Main items become elements with both flags off, and sub-items are
 * attached to the element whose main item has the same MainIndex. Init has nothing to set up here.
 */
using System.Linq;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.UI.UserControls.ColorSelection
{
   public class TechnicalColorControlViewModel : ColorBaseViewModel<ColorElementItem>
   {
      protected override void Init()
      {
      }

      protected override void OnItemAdded(IColorItemViewModel newItem)
      {
         if (newItem.Key.GetTableColorType() == TableColorTypes.TechnicColor)
         {
            if (newItem.IsSubItem)
            {
               // A sub-item that arrives with no matching main element is dropped.
               var technicalColor = Items.FirstOrDefault(itm => itm.MainItem != null && itm.MainItem.MainIndex == newItem.MainIndex);

               technicalColor?.AddSubItem(newItem);
            }
            else
            {
               Items.Add(new ColorElementItem(newItem, false, false));
            }
         }
      }
   }
}
