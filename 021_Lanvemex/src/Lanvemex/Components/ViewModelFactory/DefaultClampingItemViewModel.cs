/*
 * Holds a clamping choice for a repository list: a Clamp value, numeric bounds, a current number
 * and a decimal-place count, added to the display and indicator fields of its base. Every setter
 * here stores its input as given and raises no change notification.
 */
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.ViewModelFactory
{
    public class DefaultClampingItemViewModel : DefaultStaticRepositoryItemViewModel, IClampingItemViewModel
    {
        #region private fields

        private int									decimalPlaces;
        private double								maximum;
        private double								minimum;
        /// <summary>
        /// Nothing here keeps numericValue between minimum and maximum or rounds it to
        /// decimalPlaces. With every field at its default, both bounds and the value are 0.
        /// </summary>
        private double								numericValue;
        private Lanvemex.Components.Data.PatternData.Tables.Clamp	value;

        #endregion

        public int DecimalPlaces
        {
            get
            {
                return decimalPlaces;
            }
            set
            {
                decimalPlaces = value;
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
                maximum = value;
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
                minimum = value;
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
                numericValue = value;
            }
        }

        public Lanvemex.Components.Data.PatternData.Tables.Clamp Value
        {
            get
            {
                return value;
            }
            set
            {
                this.value = value;
            }
        }

		public void Cleanup()
		{
		}
    }
}
