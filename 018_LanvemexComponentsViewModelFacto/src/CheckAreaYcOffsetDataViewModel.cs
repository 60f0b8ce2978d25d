namespace Lanvemex.Components.ViewModelFactory
{
    using Lanvemex;
    using Lanvemex.Components.Data;
    using Lanvemex.Components.Data.PatternData.State;
    using Lanvemex.Components.Infrastructure;
    using System.Windows.Media;

    /// <summary>
    /// Contains the CheckAreaYcOffsetDataViewModel class
    /// </summary>
    public class CheckAreaYcOffsetDataViewModel : RepositoryItem, ICheckAreaYcOffsetDataViewModel
    {
        private string displayText;

        private Color indicatorColor;

        private string indicatorIconResource;

        /// <summary>
        /// Holds a single offset entry; all kind and needle reads and writes go to this object.
        /// </summary>
        private CheckAreaYcOffsetData checkAreaYcOffsetData;

        /// <summary>
        /// An additional property which contains the checkAreaYcOffset value as string, e.g. "AYCOOKS 2"
        /// (regarding class <see cref="CheckAreaYcOffsetItemViewModel"/> to fill the combobox)
        /// </summary>
        public string DisplayTextWithValue { get; } = string.Empty;

        /// <summary>
        /// Initializes a new instance of the <see cref="CheckAreaYcOffsetDataViewModel" /> class
        /// </summary>
        /// <param name="checkAreaYcOffsetData">Settable checkAreaYcOffset control data</param>
        public CheckAreaYcOffsetDataViewModel(CheckAreaYcOffsetData checkAreaYcOffsetData)
        {
            // The data must be set before the name and indicator, because both read the kind
            // through Data.
            this.checkAreaYcOffsetData = checkAreaYcOffsetData;
            this.SetDisplayName();
            this.SetIndicator();
        }

        /// <summary>
        /// Gets or sets the checkAreaYcOffset kind
        /// </summary>
        public IControlDataEnums.CheckAreaYcOffsetKind CheckAreaYcOffsetKind
        {
            get
            {
                return this.checkAreaYcOffsetData.CheckAreaYcOffsetKind;
            }
            set
            {
                // Equal values are skipped to avoid redundant notifications.
                if (this.checkAreaYcOffsetData.CheckAreaYcOffsetKind != value)
                {
                    this.checkAreaYcOffsetData.CheckAreaYcOffsetKind = value;
                    // Name and indicator are rebuilt before notifying, so bound views read the new
                    // values.
                    this.SetDisplayName();
                    this.SetIndicator();
                    // IndicatorColor and IndicatorIconResource are get-only over fields, so their
                    // change must be raised by hand.
                    this.OnPropertyChanged(() => this.IndicatorColor);
                    this.OnPropertyChanged(() => this.IndicatorIconResource);
                    this.OnAutoPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets the offset needles
        /// </summary>
        public byte OffsetNeedles
        {
            get
            {
                return this.checkAreaYcOffsetData.OffsetNeedles;
            }
            set
            {
                // The needle offset is stored as given; the shown setter does not check it against
                // MinOffsetNeedles or MaxOffsetNeedles.
                if (this.checkAreaYcOffsetData.OffsetNeedles != value)
                {
                    this.checkAreaYcOffsetData.OffsetNeedles = value;
                    this.OnAutoPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Gets the minimum possible offset needle value
        /// </summary>
        public byte MinOffsetNeedles
        {
            get
            {
                // Read from the value-range provider on every access, so a changed range is picked
                // up without rebuilding this object.
                return DependencyInjectionFactory.GetInstance<IValueRangesDistributor>().Cd_CheckAreaYcOffset_MinValue;
            }
        }

        /// <summary>
        /// Gets the maximum possible offset needle value
        /// </summary>
        public byte MaxOffsetNeedles
        {
            get
            {
                return DependencyInjectionFactory.GetInstance<IValueRangesDistributor>().Cd_CheckAreaYcOffset_MaxValue;
            }
        }

        /// <summary>
        /// Does the final cleanup regarding the disconnect of dependency properties
        /// </summary>
        public override void Cleanup()
        {
        }

        /// <summary>
        /// This event handler gets executed when the language event has been fired is supposed to set the new language variables
        /// </summary>
        public override void OnLanguageChanged()
        {
            // The translated text is rebuilt before the base handler runs, so the base class sees
            // the new language.
            this.SetDisplayName();
            base.OnLanguageChanged();
        }

        /// <summary>
        /// Gets or sets the display text for UI in listboxes etc. (e.g. in FindReplaceDialog).
        /// </summary>
        public string DisplayText
        {
            get
            {
                return this.displayText;
            }

            set
            {
                if (this.DisplayText != value)
                {
                    this.displayText = value;
                    this.OnAutoPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Gets the color of the indicator for the control data
        /// </summary>
        public Color IndicatorColor
        {
            get
            {
                return this.indicatorColor;
            }
        }

        /// <summary>
        /// Gets the resource to the icon of the indicator for the control data
        /// </summary>
        public string IndicatorIconResource
        {
            get
            {
                return this.indicatorIconResource;
            }
        }

        /// <summary>
        /// Gets the settable checkAreaYcOffset control data.
        /// </summary>
        internal CheckAreaYcOffsetData Data
        {
            get
            {
                return this.checkAreaYcOffsetData;
            }
        }

        /// <summary>
        /// Sets the display name.
        /// </summary>
        protected void SetDisplayName()
        {
            // If the kind matches no case, the key stays empty and the translation is looked up
            // with an empty key.
            string prefix = string.Empty;
            switch (this.Data.CheckAreaYcOffsetKind)
            {
                case IControlDataEnums.CheckAreaYcOffsetKind.NoMoveYc:
                    prefix = "SymbolView_MenuItem_CdCheckAreaYcOffsetNoMoveYc";
                    break;
                case IControlDataEnums.CheckAreaYcOffsetKind.KnitOverFloatYcOffset:
                    prefix = "SymbolView_MenuItem_CdCheckAreaYcOffsetKnitOverFloatYcOffset";
                    break;
                case IControlDataEnums.CheckAreaYcOffsetKind.KnitOverYcBack:
                    // These keys must stay in step with the translation resources.
                    prefix = "SymbolView_MenuItem_CdCheckAreaYcOffsetKnitOverYcBack";
                    break;
                case IControlDataEnums.CheckAreaYcOffsetKind.TransferFloatingYcOffset:
                    prefix = "SymbolView_MenuItem_CdCheckAreaYcOffsetTransferFloatingYcOffset";
                    break;
                case IControlDataEnums.CheckAreaYcOffsetKind.TransferFloatingYcBack:
                    prefix = "SymbolView_MenuItem_CdCheckAreaYcOffsetTransferFloatingYcBack";
                    break;
            }

            this.DisplayText = this.Translation[prefix].ToString();
        }

        /// <summary>
        /// Sets the indicator (<see cref="CheckAreaYcOffsetDataViewModel.IndicatorColor" /> and
        /// <see cref="CheckAreaYcOffsetDataViewModel.IndicatorIconResource" />)
        /// </summary>
        protected void SetIndicator()
        {
            // The colour table must contain every offset kind, or the lookup throws.
            var checkAreaYcOffsetKindColor = ApplicationSettings.DefaultColors.CheckAreaYcOffsetKind;
            this.indicatorColor = checkAreaYcOffsetKindColor[this.Data.CheckAreaYcOffsetKind];

            var checkAreaYcOffsetKind = this.Data.CheckAreaYcOffsetKind;
            // At present every kind maps to the same icon resource.
            switch (checkAreaYcOffsetKind)
            {
                case IControlDataEnums.CheckAreaYcOffsetKind.NoMoveYc:
                    this.indicatorIconResource = "Dummy16";
                    break;
                case IControlDataEnums.CheckAreaYcOffsetKind.KnitOverFloatYcOffset:
                    this.indicatorIconResource = "Dummy16";
                    break;
                case IControlDataEnums.CheckAreaYcOffsetKind.KnitOverYcBack:
                    this.indicatorIconResource = "Dummy16";
                    break;
                case IControlDataEnums.CheckAreaYcOffsetKind.TransferFloatingYcOffset:
                    this.indicatorIconResource = "Dummy16";
                    break;
                case IControlDataEnums.CheckAreaYcOffsetKind.TransferFloatingYcBack:
                    this.indicatorIconResource = "Dummy16";
                    break;
            }
        }
    }
}
