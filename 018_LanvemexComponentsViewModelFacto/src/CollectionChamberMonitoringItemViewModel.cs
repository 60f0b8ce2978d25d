/*
 * Shows one collection chamber monitoring control data object as a repository item: a translated
 * label, a short code in ShortVersion, and an indicator text and color, each chosen by whether
 * monitoring is Off or On. The constructor computes these from the wrapped control data, and the
 * instruction property reads and writes that control data directly.
 */
namespace Lanvemex.Components.ViewModelFactory
{
    using Lanvemex.Components.Data.PatternData.State;
    using Lanvemex.Components.Infrastructure;
    using System.Windows.Media;

    /// <summary>
    /// Contains the CollectionChamberMonitoringItemViewModel class
    /// </summary>
    public class CollectionChamberMonitoringItemViewModel : ControlDataRepositoryItem<IControlDataCollectionChamberMonitoringRw>, ICollectionChamberMonitoringItemViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CollectionChamberMonitoringItemViewModel" /> class
        /// </summary>
        /// <param name="controlData">Settable collection chamber monitoring control data</param>
        public CollectionChamberMonitoringItemViewModel(IControlDataCollectionChamberMonitoringRw controlData)
            : base(controlData)
        {
            this.SetDisplayName();
            this.SetIndicator();
        }

        /// <summary>
        /// Gets the short version of the display name (for visual symbols).
        /// </summary>
        public string ShortVersion { get; private set; }

        /// <summary>
        /// Sets the display name.
        /// </summary>
        protected sealed override void SetDisplayName()
        {
            var displayText = string.Empty;
            // ShortVersion is set in the same case that picks the translation key and matches the
            // indicator text for Off and On; any other value leaves ShortVersion as it was.
            switch (this.ControlData.CollectionChamberMonitoringInstruction)
            {
                case IControlDataEnums.CollectionChamberMonitoring.Off:
                    this.ShortVersion = "LK0";
                    displayText = "SymbolView_MenuItem_CdCollectionChamberMonitoringOff";
                    break;
                case IControlDataEnums.CollectionChamberMonitoring.On:
                    this.ShortVersion = "LK1";
                    displayText = "SymbolView_MenuItem_CdCollectionChamberMonitoringOn";
                    break;
            }

            this.DisplayText = this.Translation[displayText].ToString();
        }

        /// <summary>
        /// Sets the indicator.
        /// </summary>
        protected sealed override void SetIndicator()
        {
            // Off is shown in a light red and On in a light green, both fully opaque with alpha
            // 255; any other value falls back to "-" on white.
            switch (this.ControlData.CollectionChamberMonitoringInstruction)
            {
                case IControlDataEnums.CollectionChamberMonitoring.Off:
                    this.IndicatorText = "LK0";
                    this.IndicatorColor = Color.FromArgb(255, 244, 152, 152);
                    break;
                case IControlDataEnums.CollectionChamberMonitoring.On:
                    this.IndicatorText = "LK1";
                    this.IndicatorColor = Color.FromArgb(255, 152, 244, 152);
                    break;
                default:
                    this.IndicatorText = "-";
                    this.IndicatorColor = Colors.White;
                    break;
            }
        }

        /// <summary>
        /// Gets or sets the collection chamber monitoring instruction.
        /// </summary>
        public IControlDataEnums.CollectionChamberMonitoring CollectionChamberMonitoringInstruction
        {
            get
            {
                return this.ControlData.CollectionChamberMonitoringInstruction;
            }
            set
            {
                if (this.ControlData.CollectionChamberMonitoringInstruction != value)
                {
                    // Only the instruction property is announced here; this setter does not
                    // recompute DisplayText, ShortVersion or the indicator. An unchanged value
                    // skips both the write and the notification.
                    this.ControlData.CollectionChamberMonitoringInstruction = value;
                    this.OnAutoPropertyChanged();
                }
            }
        }
    }
}
