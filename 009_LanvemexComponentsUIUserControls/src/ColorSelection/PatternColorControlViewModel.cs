/*
 * Groups the yarn, magazine and technical color view models under one parent and holds one
 * visibility flag for each, all starting as true. The constructor builds the children and Cleanup
 * tears them down together, so the parent owns their lifetime.
 */
using Lanvemex.Components.UI.UserControls.ColorSelection;

namespace Lanvemex.Components.UI.UserControls.ColorSelection
{
   public class PatternColorControlViewModel : ViewModelBase
   {
      #region Fields

      private bool showMagazineColor = true;
      private bool showTechnicalColor = true;
      private bool showYarnColor = true;

      #endregion

      #region Constructor

      public PatternColorControlViewModel()
      {
         YarnColorControlViewModel = new YarnColorControlViewModel();
         MagazineColorControlViewModel = new MagazineColorControlViewModel();
         TechnicalColorControlViewModel = new TechnicalColorControlViewModel();
      }

      #endregion

      #region Properties

      public MagazineColorControlViewModel MagazineColorControlViewModel { get; set; }

      public bool ShowMagazineColor
      {
         get { return showMagazineColor; }
         set
         {
            // Notifies only when the value actually changes; setting the current value again
            // raises no event.
            if (ShowMagazineColor != value)
            {
               showMagazineColor = value;
               OnAutoPropertyChanged();
            }
         }
      }

      public bool ShowTechnicalColor
      {
         get { return showTechnicalColor; }
         set
         {
            if (ShowTechnicalColor != value)
            {
               showTechnicalColor = value;
               OnAutoPropertyChanged();
            }
         }
      }

      public bool ShowYarnColor
      {
         get { return showYarnColor; }
         set
         {
            if (ShowYarnColor != value)
            {
               showYarnColor = value;
               OnAutoPropertyChanged();
            }
         }
      }

      public TechnicalColorControlViewModel TechnicalColorControlViewModel { get; set; }

      public YarnColorControlViewModel YarnColorControlViewModel { get; set; }

      #endregion

      #region Methods

      /// <summary>
      /// Cleans each child before clearing its reference; after this the child properties are null,
      /// and anything reading them gets null.
      /// </summary>
      public override void Cleanup()
      {
         YarnColorControlViewModel.Cleanup();
         MagazineColorControlViewModel.Cleanup();
         TechnicalColorControlViewModel.Cleanup();

         YarnColorControlViewModel = null;
         MagazineColorControlViewModel = null;
         TechnicalColorControlViewModel = null;

         base.Cleanup();
      }
      #endregion
   }

}
