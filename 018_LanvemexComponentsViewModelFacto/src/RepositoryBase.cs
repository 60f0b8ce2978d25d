/*
 * Gives repository view models a display name, icon resource and background colour, each set by
 * derived classes through a protected setter that notifies on change. The derived
 * SetBaseInformation fills them, once from the constructor and again on every language change
 * after the Translation notification.
 */
namespace Lanvemex.Components.ViewModelFactory
{
   using System.Windows.Media;

   public abstract class RepositoryBase : RepositoryBindingBase, IRepositoryBase
   {
      private string displayName;
      private string iconResource;
      private Color backgroundColor = Colors.Transparent;

      protected RepositoryBase()
      {
         // This runs before any derived constructor body, so SetBaseInformation overrides must not
         // rely on fields those bodies assign.
         SetBaseInformation();
      }

      public Color BackgroundColor
      {
         get { return backgroundColor; }
         protected set
         {
            if (BackgroundColor != value)
            {
               backgroundColor = value;
               OnAutoPropertyChanged();
            }
         }
      }

      public string DisplayName
      {
         get { return displayName; }
         protected set
         {
            if (DisplayName != value)
            {
               displayName = value;
               OnAutoPropertyChanged();
            }
         }
      }

      public string IconResource
      {
         get { return iconResource; }
         protected set
         {
            if (IconResource != value)
            {
               iconResource = value;
               OnAutoPropertyChanged();
            }
         }
      }

      public override void OnLanguageChanged()
      {
         OnPropertyChanged(() => Translation);
         SetBaseInformation();
      }

      protected abstract void SetBaseInformation();
   }
}
