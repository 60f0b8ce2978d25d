/*
 * Adds bindable numeric settings (decimal places, minimum, maximum and a value) to a static
 * repository item. Each setter calls OnAutoPropertyChanged only on change, and nothing here keeps
 * the value between the minimum and maximum.
 */
namespace Lanvemex.Components.ViewModelFactory
{
   public abstract class NumericStaticRepositoryItem<TValue> : StaticRepositoryItem<TValue>, INumericStaticRepositoryItem<TValue>
   {
      private int decimalPlaces;
      private double maximum;
      private double minimum;
      private double numericValue;

      public int DecimalPlaces
      {
         get
         {
            return decimalPlaces;
         }
         set
         {
            if (DecimalPlaces != value)
            {
               decimalPlaces = value;
               OnAutoPropertyChanged();
            }
         }
      }

      public double Maximum
      {
         get
         {
            return maximum;
         }
         set
         {
            // double.Equals treats NaN as equal to NaN, so assigning NaN when Maximum is already
            // NaN notifies nothing, whereas != would notify every time; Minimum and NumericValue
            // use the same check.
            if (!Maximum.Equals(value))
            {
               maximum = value;
               OnAutoPropertyChanged();
            }
         }
      }

      public double Minimum
      {
         get
         {
            return minimum;
         }
         set
         {
            if (!Minimum.Equals(value))
            {
               minimum = value;
               OnAutoPropertyChanged();
            }
         }
      }

      public double NumericValue
      {
         get
         {
            return numericValue;
         }
         set
         {
            if (!NumericValue.Equals(value))
            {
               numericValue = value;
               OnAutoPropertyChanged();
            }
         }
      }


      protected NumericStaticRepositoryItem()
      {
      }
   }
}
