/*
 * Base for repository items: Cleanup is left to subclasses, and a language change raises a change
 * notification for Translation.
 */
namespace Lanvemex.Components.ViewModelFactory
{
   using Lanvemex.Components.UI;
   using Lanvemex.Components.Infrastructure;

   public abstract class RepositoryItem : BindingBase, IRepositoryItem, ICleanup
   {
      public abstract void Cleanup();
      public virtual void OnLanguageChanged()
      {
         OnPropertyChanged(() => Translation);
      }
   }
}
