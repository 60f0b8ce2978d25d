/*
 * Adds abstract cleanup and language-change hooks to the shared binding base.
 */
namespace Lanvemex.Components.ViewModelFactory
{
   using Lanvemex.Components.UI;

   public abstract class RepositoryBindingBase : BindingBase, IRepositoryBindingBase
   {
      public abstract void Cleanup();
      public abstract void OnLanguageChanged();
   }
}
