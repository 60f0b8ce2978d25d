namespace Lanvemex.Components.UI.ComponentControls
{
  using System.Windows.Media;

  using Lanvemex.Components.Infrastructure;
  using static Lanvemex.Components.Infrastructure.ApplicationSettings;

  /// <summary>Credit view model</summary>
  public class CreditViewModel : ViewModelBase, IEventAggregatorConsumer<CoinChangedMessage>
  {
    #region Constructors and Destructors

    /// <summary>Initialises a new instance of the <see cref="CreditViewModel" /> class.</summary>
    public CreditViewModel()
    {
      // From here on, every CoinChangedMessage reaches this instance through Handle.
      EventAggregator.Subscribe(this);
    }

    #endregion

    #region Public Properties

    /// <summary>Gets or sets current credit coins</summary>
    public int CurrentCreditCoins
    {
      get
      {
        return ApplicationConfiguration.CurrentCoins;
      }

      set
      {
        // Stored in the application configuration, so every reader of CurrentCoins sees the new
        // value; the colour, hours and maximum properties are re-raised because they read that
        // setting.
        ApplicationConfiguration.CurrentCoins = value;
        this.OnAutoPropertyChanged("CurrentCreditCoins");

        // Update credit color
        this.OnPropertyChanged(() => this.CurrentCreditDarkColor);
        this.OnPropertyChanged(() => this.CurrentCreditLightColor);
        this.OnPropertyChanged(() => this.CurrentCreditInHours);
        this.OnPropertyChanged(() => this.MaxCreditCoinsLoaded);

      }
    }

    /// <summary>Gets current credit color</summary>
    public Brush CurrentCreditDarkColor
    {
      get
      {
        if (this.IsCoinsLowerWarning)
        {
          // red color
          return (Brush)new BrushConverter().ConvertFrom("#FFB61519");
        }

        if (this.IsCoinsMidRangeWarning)
        {
          // orange color
          return (Brush)new BrushConverter().ConvertFrom("#FFA06907");
        }

        // blue color
        return (Brush)new BrushConverter().ConvertFrom("#FF0D8CB4");
      }
    }

    public string CurrentCreditInHours
    {
      // Each coin counts as five minutes, and integer division drops the rest: 288 coins give 1440
      // / 60 = 24 h, while 11 coins give 55 / 60 = 0 h.
      get { return (ApplicationConfiguration.CurrentCoins * 5 / 60) + " h"; }
    }

    /// <summary>Gets current credit color</summary>
    public Brush CurrentCreditLightColor
    {
      get
      {
        if (this.IsCoinsLowerWarning)
        {
          // red color
          return (Brush)new BrushConverter().ConvertFrom("#FFD2151A");
        }

        if (this.IsCoinsMidRangeWarning)
        {
          // orange color
          return (Brush)new BrushConverter().ConvertFrom("#FFD1890B");
        }

        // blue color
        return (Brush)new BrushConverter().ConvertFrom("#FF01A3D6");
      }
    }

    public string CurrentCreditTooltip
    {
      get { return CurrentCreditInHours + " " + Lanvemex.Translation.TranslationManager.Translation["Credit_Tooltip_Remaining"]; }
    }

    /// <summary>Gets a value indicating whether current coins are in lower range (include mid range)</summary>
    public bool IsCoinsAnyWarning
    {
      get
      {
        var ret = this.IsCoinsLowerWarning || this.IsCoinsMidRangeWarning;
        return ret;
      }
    }

    /// <summary>Gets a value indicating whether current coins are in lower range</summary>
    public bool IsCoinsLowerWarning
    {
      get
      {
        // Up to 50 coins is the red range, which the hours display shows as 4 h (250 / 60).
        return ApplicationConfiguration.CurrentCoins <= 50;
      }
    }

    /// <summary>Gets a value indicating whether current coins are in mid range</summary>
    public bool IsCoinsMidRangeWarning
    {
      get
      {
        // 51 to 288 coins is the orange range, up to 24 h; anything above 288 stays blue.
        return ApplicationConfiguration.CurrentCoins <= 288 && !IsCoinsLowerWarning;
      }
    }

    /// <summary>Gets max credit coins loaded</summary>
    public int MaxCreditCoinsLoaded
    {
      get { return ApplicationConfiguration.BigLoadCoins; }
    }

    #endregion

    #region Public Methods and Operators

    public void Handle(CoinChangedMessage message)
    {
      this.CurrentCreditCoins = message.Value;
    }

    public override void OnLanguageChanged()
    {
      base.OnLanguageChanged();
      // The tooltip carries a translated suffix, so it must be re-raised when the language
      // changes.
      this.OnPropertyChanged(() => this.CurrentCreditTooltip);
    }

    #endregion
  }
}
