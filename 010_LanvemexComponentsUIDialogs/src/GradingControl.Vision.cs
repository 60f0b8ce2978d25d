using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Media.Imaging;
using System.Xml;

using JetBrains.Annotations;

using Lanvemex.Components.Data.PatternData.Grading;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI.UserControls;
using Lanvemex.Components.ViewModelFactory;
using Lanvemex.Translation;

namespace Lanvemex.Components.UI.Dialogs
{
  /// <summary>
  ///   View-Model for GradingControl.
  /// </summary>
  [HelpTopic(HelpTopicId.OptionsDlgGrading)]
  public class GradingControlViewModel : ViewModelBase
  {
    #region Private Fields

    private IGradingPropertiesDataViewModel gradingPropertiesDataViewModel;

    private LanguageItemViewModel selectedLanguage;

    private IShapeGradingDefaultsController shapeGradingDefaultsController;

    private bool useLocalHelpSystem;

    #endregion Private Fields

    #region Constructors

    /// <summary>
    ///   Initializes a new instance of the <see cref="GradingControlViewModel" /> class.
    /// </summary>
    /// <param name="viewmodel">The view model.</param>
    public GradingControlViewModel([NotNull] IGradingPropertiesDataViewModel viewmodel)
    {
      // The language list is built only at run time, so in the designer ItemsLanguage stays null
      // and Languages would throw.
      if (!IsDesignMode)
      {
        GenerateLanguageList();
      }

      // Assigning through the property subscribes to ItemChanged and raises the derived properties
      // through Update.
      GradingPropertiesDataViewModel = viewmodel;
      OpenPrintCustomerLayoutDialog = new ActionRibbonCommand(
        OpenPrintCustomerLayoutDialogExecute);
    }

    #endregion Constructors

    #region Public Properties

    /// <summary>
    ///   Gets or sets the domain view model.
    /// </summary>
    /// <value>
    ///   The domain view model.
    /// </value>
    [NotNull]
    public IGradingPropertiesDataViewModel GradingPropertiesDataViewModel
    {
      get => gradingPropertiesDataViewModel;

      set
      {
        if (ReferenceEquals(gradingPropertiesDataViewModel, value))
        {
          return;
        }

        gradingPropertiesDataViewModel = value;
        // Only the newest instance is subscribed here; Cleanup unsubscribes only the current one,
        // so an instance replaced earlier stays subscribed.
        gradingPropertiesDataViewModel.ItemChanged +=
          OnGradingPropertiesDataViewModelChanged;

        Update();

        OnAutoPropertyChanged();
      }
    }

    /// <summary>
    ///   Gets or sets the current language.
    /// </summary>
    /// <value>
    ///   The current language.
    /// </value>
    public string CurrentLanguage
    {
      // This throws while no language is selected, for example when no language.xml matched the
      // registry language.
      get => SelectedLanguage.LanguageCode;
      set
      {
        try
        {
          // FirstOrDefault yields null for an unknown code, which clears the selection.
          SelectedLanguage =
            ItemsLanguage.FirstOrDefault(item => item.LanguageCode == value);
        }
        catch
        {
          SelectedLanguage = null;
        }
      }
    }

    /// <summary>
    ///   Gets or sets the decimal places for deviation.
    /// </summary>
    /// <value>
    ///   The decimal places for deviation.
    /// </value>
    public int DecimalPlacesDeviation
    {
      get
      {
        switch (GradingPropertiesDataViewModel.DeviationMeasuringUnitMonitoring)
        {
          case DeviationMeasuringUnitMonitoring.Stitches:
            return 0;

          case DeviationMeasuringUnitMonitoring.Linear:
            // Millimetre deviation is shown with 1 decimal in cm mode and with 2 in inch mode,
            // matching StepSizeDeviation.
            return !IsInputInCm ? 2 : 1;
          default:
            return 0;
        }
      }
    }

    /// <summary>
    ///   Gets or sets the decimal places for input unit.
    /// </summary>
    /// <value>
    ///   The decimal places for input unit.
    /// </value>
    public int DecimalPlacesInputUnit => !IsInputInCm ? 2 : 1;

    /// <summary>
    ///   Gets or sets a value indicating whether is input in cm.
    /// </summary>
    /// <value>
    ///   <c>true</c> if is input in cm; otherwise, <c>false</c>.
    /// </value>
    public bool IsInputInCm
    {
      get => GradingPropertiesDataViewModel.IsInputInCm;

      set
      {
        if (IsInputInCm == value)
        {
          return;
        }

        // True selects ShapeInputUnit.cm and false selects Inch. The data view model
        // raises UserInputUnit, and that refreshes every unit-dependent property.
        GradingPropertiesDataViewModel.UserInputUnit = value
                                                         ? ShapeInputUnit.cm
                                                         : ShapeInputUnit.inch;

        // Stitch deviations do not depend on length units, so only linear deviations are
        // converted.
        if (GradingPropertiesDataViewModel.DeviationMeasuringUnitMonitoring
            != DeviationMeasuringUnitMonitoring.Linear)
        {
          return;
        }

        double length;
        double width;

        // At this point the unit has already switched, so Min/MaxValueDeviation already return the
        // limits of the new unit.
        if (value)
        {
          // Going from inches to cm multiplies by 2.54 and caps the result at 10, so 3.94 becomes
          // 10.01, which is capped to 10.
          length = Math.Round(GradingPropertiesDataViewModel.MaximumDeviationLength * 2.54, 2);
          length = Math.Max(MinimumValueDeviation, Math.Min(MaximumValueDeviation, length));
          GradingPropertiesDataViewModel.MaximumDeviationLength = length;

          width = Math.Round(GradingPropertiesDataViewModel.MaximumDeviationWidth * 2.54, 2);
          width = Math.Max(MinimumValueDeviation, Math.Min(MaximumValueDeviation, width));
          GradingPropertiesDataViewModel.MaximumDeviationWidth = width;
        }
        else
        {
          // Going from cm to inches divides by 2.54 and raises the result to at least 0.12, so 0.5
          // becomes 0.2 and 0.1 becomes 0.04, which is raised to 0.12.
          length = Math.Round(GradingPropertiesDataViewModel.MaximumDeviationLength / 2.54, 2);
          length = Math.Max(MinimumValueDeviation, length);
          GradingPropertiesDataViewModel.MaximumDeviationLength = length;

          width = Math.Round(GradingPropertiesDataViewModel.MaximumDeviationWidth / 2.54, 2);
          width = Math.Max(MinimumValueDeviation, width);
          GradingPropertiesDataViewModel.MaximumDeviationWidth = width;
        }
      }
    }

    /// <summary>
    ///   Gets a value indicating whether is local help system installed.
    /// </summary>
    /// <value>
    ///   <c>true</c> if is local help system installed; otherwise, <c>false</c>.
    /// </value>
    public bool IsLocalHelpSystemInstalled =>
      DependencyInjectionFactory.GetInstance<IHelpSystem>().IsLocalHelpInstalled;

    /// <summary>
    ///   Gets the items language.
    /// </summary>
    /// <value>
    ///   The items language.
    /// </value>
    public ObservableCollection<LanguageItemViewModel> ItemsLanguage { get; private set; }

    /// <summary>
    ///   Gets the languages.
    /// </summary>
    /// <value>
    ///   The languages.
    /// </value>
    public LanguageItemViewModel[] Languages =>
      ItemsLanguage.ToArray();

    /// <summary>
    ///   Gets the maximum value deviation.
    /// </summary>
    /// <value>
    ///   The maximum value deviation.
    /// </value>
    public double MaximumValueDeviation
    {
      get
      {
        switch (GradingPropertiesDataViewModel.DeviationMeasuringUnitMonitoring)
        {
          case DeviationMeasuringUnitMonitoring.Stitches:

            // Stitch deviation is limited to 1..50 in steps of 1, whatever the input unit.
            return 50.0;

          case DeviationMeasuringUnitMonitoring.Linear:

            // 3.94 is about 10 / 2.54, so the same limit applies in both units.
            return !IsInputInCm ? 3.94 : 10.0;
          default:

            return 0.0;
        }
      }
    }

    /// <summary>
    ///   Gets the minimum value deviation.
    /// </summary>
    /// <value>
    ///   The minimum value deviation.
    /// </value>
    public double MinimumValueDeviation
    {
      get
      {
        switch (GradingPropertiesDataViewModel.DeviationMeasuringUnitMonitoring)
        {
          case DeviationMeasuringUnitMonitoring.Stitches:
            return 1.0;

          case DeviationMeasuringUnitMonitoring.Linear:

            // 0.12 is about 0.3 / 2.54; it is not 0.5 / 2.54.
            return !IsInputInCm ? 0.12 : 0.5;

          default:

            return 0.0;
        }
      }
    }

    /// <summary>
    ///   Gets or sets the open print customer layout dialog command.
    /// </summary>
    /// <value>
    ///   The open print customer layout dialog command.
    /// </value>
    public ActionRibbonCommand OpenPrintCustomerLayoutDialog { get; set; }

    /// <summary>
    ///   Gets or sets the selected language.
    /// </summary>
    /// <value>
    ///   The selected language.
    /// </value>
    public LanguageItemViewModel SelectedLanguage
    {
      get => selectedLanguage;

      set
      {
        // Reassigning the same item does not raise a notification and does not apply the language
        // again.
        if (ReferenceEquals(SelectedLanguage, value))
        {
          return;
        }

        selectedLanguage = value;
        OnAutoPropertyChanged();
        // Changing the selection switches the UI language immediately and saves it to the
        // registry, before OK is pressed.
        ApplyLanguage();
      }
    }

    /// <summary>
    ///   Gets the shape grading defaults controller.
    /// </summary>
    /// <value>
    ///   The shape grading defaults controller.
    /// </value>
    public IShapeGradingDefaultsController ShapeGradingDefaultsController
    {
      get
      {
        if (shapeGradingDefaultsController == null)
        {
          // The controller is created lazily on first read and is then initialized with the
          // current default shape line values.
          shapeGradingDefaultsController =
            DependencyInjectionFactory.GetInstance<IShapeGradingDefaultsController>();

          shapeGradingDefaultsController.Init(
            GradingPropertiesDataViewModel.DefaultShapeLineValuesViewModel);
        }

        return shapeGradingDefaultsController;
      }
    }

    /// <summary>
    ///   Gets or sets the size of the maximum distance spinner step.
    /// </summary>
    /// <value>
    ///   The size of the maximum distance spinner step.
    /// </value>
    public decimal StepSizeDeviation
    {
      get
      {
        switch (GradingPropertiesDataViewModel.DeviationMeasuringUnitMonitoring)
        {
          case DeviationMeasuringUnitMonitoring.Stitches:
            return 1m;
          case DeviationMeasuringUnitMonitoring.Linear:
            return IsInputInCm ? 0.1m : 0.01m;
          default:
            return 0m;
        }
      }
    }

    /// <summary>
    ///   Gets the size of the step.
    /// </summary>
    /// <value>
    ///   The size of the step.
    /// </value>
    public decimal StepSizeInputUnit => (decimal)(IsInputInCm ? 0.1 : 0.01);

    /// <summary>
    ///   Gets or sets the stitch density.
    /// </summary>
    /// <value>
    ///   The stitch density.
    /// </value>
    public double StitchDensity
    {
      get
      {
        if (IsInputInCm)
        {
          var value = GradingPropertiesDataViewModel.StitchDensityTo;

          // In cm mode a stored 0 is shown as 10. Inch mode shows a rounded value instead, so 0
          // is treated as 10 and shown as 3.94.
          return value.Equals(0.0) ? 10.0 : value;
        }

        // Stitch density is stored per cm; per-inch display divides by 2.54, so 10 becomes 3.94.
        var stored = GradingPropertiesDataViewModel.StitchDensityTo;
        return Math.Round((stored.Equals(0.0) ? 10.0 : stored) / 2.54, 2);
      }

      set
      {
        // This compares against the converted, rounded display value, so re-entering what is
        // already shown writes nothing.
        if (StitchDensity.Equals(value))
        {
          return;
        }

        if (IsInputInCm)
        {
          GradingPropertiesDataViewModel.StitchDensityTo = value;
        }
        else
        {
          // 3.94 per inch is stored as 10.0076, so storage is not rounded even though the display
          // is.
          GradingPropertiesDataViewModel.StitchDensityTo = value * 2.54;
        }
      }
    }

    /// <summary>
    ///   Gets the stitch density minimum.
    /// </summary>
    /// <value>
    ///   The stitch density minimum.
    /// </value>
    public double StitchDensityMinimum => !IsInputInCm ? 0.39 : 1.0;

    /// <summary>
    ///   Gets the unit text.
    /// </summary>
    /// <value>
    ///   The unit text.
    /// </value>
    public string UnitText =>
      !IsInputInCm
      ? Translation["OptionsDlgGradingControl_RadioButton_Inch"].ToString()
      : Translation["OptionsDlgGradingControl_RadioButton_Cm"].ToString();

    /// <summary>
    ///   Gets or sets a value indicating whether to use local help system.
    /// </summary>
    /// <value>
    ///   <c> true </c> if [use local help system]; otherwise, <c> false </c>.
    /// </value>
    public bool UseLocalHelpSystem
    {
      get => useLocalHelpSystem;
      set
      {
        // The flag can be true only while local help is installed; any other request stores false.
        if (value && IsLocalHelpSystemInstalled)
        {
          useLocalHelpSystem = true;
        }
        else
        {
          useLocalHelpSystem = false;
        }

        OnAutoPropertyChanged();
      }
    }

    #endregion Public Properties

    #region Public Methods

    /// <summary>
    ///   Perform cleanup actions.
    /// </summary>
    public override void Cleanup()
    {
      if (shapeGradingDefaultsController != null)
      {
        shapeGradingDefaultsController.Cleanup();
        shapeGradingDefaultsController = null;
      }

      // The handler has to be removed, otherwise the data view model keeps this instance alive and
      // keeps notifying it.
      GradingPropertiesDataViewModel.ItemChanged -=
        OnGradingPropertiesDataViewModelChanged;

      base.Cleanup();
    }

    /// <summary>
    ///   Called when language changed.
    /// </summary>
    public override void OnLanguageChanged()
    {
      // UnitText is built from translated resources, so it has to be raised again after the
      // language changes.
      OnPropertyChanged(() => UnitText);

      base.OnLanguageChanged();
    }

    /// <summary>
    ///   Updates this instance.
    /// </summary>
    public void Update()
    {
      // The controller is re-initialized only if it already exists; otherwise it is initialized
      // when ShapeGradingDefaultsController is first read.
      shapeGradingDefaultsController?.Init(
        GradingPropertiesDataViewModel.DefaultShapeLineValuesViewModel);

      OnPropertyChanged(() => ShapeGradingDefaultsController);
      OnPropertyChanged(() => StitchDensity);
      OnPropertyChanged(() => UnitText);
      OnPropertyChanged(() => DecimalPlacesInputUnit);
      OnPropertyChanged(() => StepSizeInputUnit);

      OnPropertyChanged(() => IsInputInCm);
      OnPropertyChanged(() => MinimumValueDeviation);
      OnPropertyChanged(() => MaximumValueDeviation);
      OnPropertyChanged(() => DecimalPlacesDeviation);
      OnPropertyChanged(() => StepSizeDeviation);
    }

    #endregion Public Methods

    #region Private Methods

    /// <summary>
    ///   Applies the language.
    /// </summary>
    private void ApplyLanguage()
    {
      if (TranslationManager.CurrentLanguage != CurrentLanguage)
      {
        // The language is changed and saved only when it actually differs, which avoids a needless
        // reload of translations.
        TranslationManager.CurrentLanguage = CurrentLanguage;
        ApplicationSettings.Registry.CurrentLanguage = CurrentLanguage;
      }
    }

    /// <summary>
    ///   Generates the language list.
    /// </summary>
    private void GenerateLanguageList()
    {
      ItemsLanguage = new ObservableCollection<LanguageItemViewModel>();

      var directories = Directory.GetFiles(
        ApplicationSettings.Directories.ApplicationDirectory,
        "language.xml",
        SearchOption.AllDirectories);

      foreach (var dir in directories)
      {
        var dirPath = Path.GetDirectoryName(dir);

        if (dirPath != null)
        {
          // The language code is the name of the folder that holds language.xml, the part after
          // the last backslash.
          var country_code = dirPath.Substring(dirPath.LastIndexOf('\\') + 1);

          var doc = new XmlDocument();

          try
          {
            doc.Load(dir);

            // The Image element holds a Base64 PNG whose first frame becomes the flag icon.
            var decoder = new PngBitmapDecoder(
              new MemoryStream(Convert.FromBase64String(doc.GetElementsByTagName("Image")[0].InnerText)),
              BitmapCreateOptions.PreservePixelFormat, BitmapCacheOption.Default);
            var languageItemViewModel = new LanguageItemViewModel(
              doc.GetElementsByTagName("Name")[0].InnerText,
              country_code,
              decoder.Frames[0]);

            ItemsLanguage.Add(languageItemViewModel);

            if (languageItemViewModel.LanguageCode
                == ApplicationSettings.Registry.CurrentLanguage)
            {
              // The field is set directly so that loading the list does not call ApplyLanguage.
              selectedLanguage = languageItemViewModel;
            }
          }
          catch (Exception)
          {
          }
        }
      }
    }

    private void OpenPrintCustomerLayoutDialogExecute()
    {
      var customerDialog = DependencyInjectionFactory.GetInstance<IPrintCustomerLayoutDialog>();

      var parent = Application.Current.MainWindow as ActiproSoftware.Windows.Controls.Ribbon.RibbonWindow;

      if (parent == null)
      {
        // Without a ribbon main window the dialog has no owner, so it is shown in the taskbar to
        // stay reachable.
        customerDialog.ShowInTaskbar = true;
      }

      customerDialog.DoModal(parent);
      // The dialog is cleaned up after the modal call returns, that is, once it has been closed.
      customerDialog.Cleanup();
    }

    /// <summary>
    /// Called when [grading properties data view model changed].
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="System.EventArgs{GradingPropertiesDataProperties}"/> instance containing the event data.</param>
    private void OnGradingPropertiesDataViewModelChanged(
      object sender,
      System.EventArgs<GradingPropertiesDataProperties> e)
    {
      switch (e.Argument)
      {
        case GradingPropertiesDataProperties.UserInputUnit:

          OnPropertyChanged(() => IsInputInCm);
          OnPropertyChanged(() => DecimalPlacesInputUnit);
          OnPropertyChanged(() => MinimumValueDeviation);
          OnPropertyChanged(() => MaximumValueDeviation);
          OnPropertyChanged(() => StepSizeInputUnit);
          OnPropertyChanged(() => DecimalPlacesDeviation);
          OnPropertyChanged(() => StepSizeDeviation);
          OnPropertyChanged(() => StitchDensity);
          OnPropertyChanged(() => StitchDensityMinimum);
          OnPropertyChanged(() => UnitText);

          break;

        case GradingPropertiesDataProperties.StitchDensityTo:

          OnPropertyChanged(() => StitchDensity);

          break;

        case GradingPropertiesDataProperties.DeviationMeasuringUnitMonitoring:
          OnPropertyChanged(() => MinimumValueDeviation);
          OnPropertyChanged(() => MaximumValueDeviation);
          OnPropertyChanged(() => DecimalPlacesDeviation);
          OnPropertyChanged(() => StepSizeDeviation);

          break;
      }
    }

    #endregion Private Methods
  }
}
