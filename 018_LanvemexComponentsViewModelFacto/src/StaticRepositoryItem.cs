/*
 * Bindable base for items in a static repository: subclasses set the display text, the indicator
 * data and an extra-value flag. A language change recomputes the name and the indicator before the
 * base Translation notification.
 */
namespace Lanvemex.Components.ViewModelFactory
{
   using System.Windows.Media;

   public abstract class StaticRepositoryItem<TValue> : RepositoryItem, IStaticRepositoryItem<TValue>
   {
      private string displayText;
      private bool hasAdditionalValue;
      private string indicatorText;

      public string DisplayText
      {
         get { return displayText; }
         protected set
         {
            if (DisplayText != value)
            {
               displayText = value;
               OnAutoPropertyChanged();
            }
         }
      }

      public bool HasAdditionalValue
      {
         get { return hasAdditionalValue; }
         protected set
         {
            if (HasAdditionalValue != value)
            {
               hasAdditionalValue = value;
               OnAutoPropertyChanged();
            }
         }
      }

      /// <summary>
      /// These are auto-properties, so setting IndicatorColor or IndicatorIconResource raises no
      /// change notification, unlike the text properties.
      /// </summary>
      public Color IndicatorColor { get; protected set; }
      public string IndicatorIconResource { get; protected set; }

      public string IndicatorText
      {
         get { return indicatorText; }
         protected set
         {
            if (IndicatorText != value)
            {
               indicatorText = value;
               OnAutoPropertyChanged();
            }
         }
      }

      /// <summary>
      /// Only code in the same assembly can assign Value, and assigning it recomputes nothing.
      /// </summary>
      public TValue Value { get; internal set; }


      public override void OnLanguageChanged()
      {
         SetDisplayName();
         SetIndicator();
         base.OnLanguageChanged();
      }

      public override void Cleanup()
      {
      }

      public override string ToString()
      {
         // Returns null until DisplayText has been set.
         return DisplayText;
      }

      protected abstract void SetDisplayName();
      protected abstract void SetIndicator();
   }
}
