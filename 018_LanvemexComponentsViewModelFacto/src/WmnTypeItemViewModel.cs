using System;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// Represents the wmn type item view model.
    /// </summary>
    /// <seealso cref="StaticRepositoryItem{WMNType?}" />
    /// <seealso cref="IWmnTypeItemViewModel" />
    public class WmnTypeItemViewModel : StaticRepositoryItem<WMNType?>, IWmnTypeItemViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="WmnTypeItemViewModel"/> class.
        /// </summary>
        /// <param name="wmnType">Type of the WMN.</param>
        public WmnTypeItemViewModel(WMNType? wmnType)
        {
            // The value is nullable; it is set before both text methods read it.
            this.Value = wmnType;
            this.SetDisplayName();
            this.SetIndicator();
        }

        /// <summary>
        /// Sets the display name.
        /// </summary>
        protected sealed override void SetDisplayName()
        {
            // Only A and B set a text; null or any other value leaves DisplayText untouched.
            switch (Value)
            {
                case WMNType.A:
                    {
                        // The shown text is the enum member's name itself, not a translation, so
                        // renaming the member changes the label.
                        this.DisplayText = Value.ToString();
                        break;
                    }
                case WMNType.B:
                    {
                        this.DisplayText = Value.ToString();
                        break;
                    }
            }
        }

        /// <summary>
        /// Sets the indicator.
        /// </summary>
        protected sealed override void SetIndicator()
        {
            // The indicator shows the same member name as the display text.
            switch (Value)
            {
                case WMNType.A:
                    {
                        this.IndicatorText = Value.ToString();
                        break;
                    }
                case WMNType.B:
                    {
                        this.IndicatorText = Value.ToString();
                        break;
                    }
            }
        }
    }
}
