using System.Windows;

namespace Lanvemex.Components.UI.Helpers
{
    public class PopupConfigPartNumberControl : PopupConfigPartBase
    {
        #region fields

        private int value;
        private int minimum;
        /// <summary>
        /// The parameterless constructor gives a range of 0 to 10.
        /// </summary>
        private int maximum = 10;

        #endregion fields

        /// <summary>
        /// Initializes a new instance of the <see cref="PopupConfigPartNumberControl"/> class.
        /// </summary>
        public PopupConfigPartNumberControl()
        {
            this.Visibility = Visibility.Visible;
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="PopupConfigPartNumberControl"/> class.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="minimum">The minimum.</param>
        /// <param name="maximum">The maximum.</param>
        public PopupConfigPartNumberControl(int value, int minimum, int maximum) : this()
        {
            // This value is overwritten by the maximum argument below.
            this.maximum = 1000;
            // The value is not clamped to the minimum and maximum, and the minimum is not checked
            // against the maximum.
            this.value = value;
            this.minimum = minimum;
            this.maximum = maximum;
        }

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        /// <value>
        /// The value.
        /// </value>
        public int Value
        {
            get { return this.value; }
            set
            {
                // Equal values raise no notice, so a binding is never refreshed for the same
                // number.
                if (value != this.value)
                {
                    this.value = value;
                    this.OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets the minimum.
        /// </summary>
        /// <value>
        /// The minimum.
        /// </value>
        public int Minimum
        {
            get { return this.minimum; }
            set
            {
                if (value != this.minimum)
                {
                    this.minimum = value;
                    this.OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets the maximum.
        /// </summary>
        /// <value>
        /// The maximum.
        /// </value>
        public int Maximum
        {
            get { return this.maximum; }
            set
            {
                if (value != this.maximum)
                {
                    this.maximum = value;
                    this.OnPropertyChanged();
                }
            }
        }
    }
}
