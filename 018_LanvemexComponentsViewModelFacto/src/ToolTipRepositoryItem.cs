/*
 * A static repository item with a short display text that anyone may set, and that notifies only
 * when the new text differs from the current one.
 */
namespace Lanvemex.Components.ViewModelFactory
{
   using Lanvemex.Components.Data.PatternData;

   public abstract class ToolTipRepositoryItem<TValue> : StaticRepositoryItem<TValue>, IToolTipRepositoryItem
   {
      private string shortDisplayText;

      public string ShortDisplayText
      {
         get { return shortDisplayText; }
         set
         {
            if (ShortDisplayText != value)
            {
               shortDisplayText = value;
               OnAutoPropertyChanged();
            }
         }
      }

   }
}
