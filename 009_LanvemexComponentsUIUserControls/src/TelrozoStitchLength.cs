/*
 * Holds one stitch density parameter as a width/height pair, together with translated header and
 * description texts for binding. The header appends the grading data's target density in the
 * user's unit. Setters raise change notifications only on real changes. Load and Save read and
 * write the values as the "Width" and "Height" attributes. Language or grading changes have to be
 * pushed in through OnLanguageChanged and UpdateHandKnittingMode.
 */
namespace Lanvemex.Components.UI.UserControls
{
  using System;
  using System.Globalization;
  using System.Text;
  using System.Xml.Linq;

  using JetBrains.Annotations;

  using Lanvemex.Components.Data.PatternData.Grading;
  using Lanvemex.Components.Data.PatternData.Shape;
  using Lanvemex.Translation;

  using Color = System.Windows.Media.Color;
  using ColorConverter = System.Windows.Media.ColorConverter;
  using SolidColorBrush = System.Windows.Media.SolidColorBrush;

  public class TelrozoStitchLength : BindingBase
  {
    private string descriptionTranslationKey;

    private string headerTranslationKey;
    private double stitchDensityHeight;
    private double stitchDensityWidth;

    /// <summary>
    /// A null key is looked up as an empty string.
    /// </summary>
    public string Description => this.Translation[this.DescriptionTranslationKey ?? string.Empty].ToString();

    /// <summary>
    /// Type: <see cref="String"/>.
    /// </summary>
    public string DescriptionTranslationKey
    {
      get { return this.descriptionTranslationKey; }
      set
      {
        this.descriptionTranslationKey = value;
        this.OnAutoPropertyChanged("DescriptionTranslationKey");
        // Description is derived from the key, so its change is raised along with it.
        this.OnPropertyChanged(() => this.Description);
      }
    }

    public IGradingPropertiesData GradingPropertiesData { get; set; }

    public string Header
    {
      get
      {
        var sb = new StringBuilder(TranslationManager.Translation[this.HeaderTranslationKey ?? string.Empty].ToString());
        sb.Append(" [");
        // GradingPropertiesData must be set before Header is read. In cm the value is rounded to
        // one decimal; otherwise it is divided by 2.54 and rounded to two, e.g. 10 becomes 3.94.
        if (this.GradingPropertiesData.UserInputUnit == ShapeInputUnit.cm)
        {
          sb.Append(Math.Round(this.GradingPropertiesData.StitchDensityTo, 1) + " ");
          sb.Append(this.Translation["OptionsDlgGradingControl_RadioButton_Cm"] + "]");
        }
        else
        {
          sb.Append(Math.Round(this.GradingPropertiesData.StitchDensityTo / 2.54, 2) + " ");
          sb.Append(this.Translation["OptionsDlgGradingControl_RadioButton_Inch"] + "]");
        }
        return sb.ToString();
      }
    }

    /// <summary>
    /// Type: <see cref="String"/>.
    /// </summary>
    public string HeaderTranslationKey
    {
      get { return this.headerTranslationKey; }
      set
      {
        this.headerTranslationKey = value;
        this.OnAutoPropertyChanged("HeaderTranslationKey");
        this.OnPropertyChanged(() => this.Header);
      }
    }
    /// <summary>
    /// This is false while no grading data is assigned.
    /// </summary>
    public bool IsHandKnittingMode => this.GradingPropertiesData != null && this.GradingPropertiesData.IsHandKnittingMethod;

    public bool IsSlWidthOuterProperty { get; set; }

    public System.Windows.Media.Brush ItemColor { get; set; }

    /// <summary>
    /// Schlüssel für Translation des Parameternamens.
    /// </summary>
    public string ItemKey { get; set; }

    public double StitchDensityHeight
    {
      get { return this.stitchDensityHeight; }
      set
      {
        // Any nonzero difference counts as a change.
        if (Math.Abs(this.StitchDensityHeight - value) > double.Epsilon)
        {
          this.stitchDensityHeight = value;
          this.OnAutoPropertyChanged(nameof(this.StitchDensityHeight));
        }
      }
    }

    public double StitchDensityHeightKnittingMode
    {
      // This is a halved view of the same stored height: a stored 8 reads as 4, and setting 5
      // stores 10.
      get { return this.stitchDensityHeight / 2d; }
      set
      {
        double newValue = value * 2d;
        if (Math.Abs(this.StitchDensityHeight - newValue) > double.Epsilon)
        {
          this.stitchDensityHeight = newValue;
          // Only this property's change is raised here, not StitchDensityHeight's.
          this.OnAutoPropertyChanged(nameof(this.StitchDensityHeightKnittingMode));
        }
      }
    }

    public double StitchDensityWidth
    {
      get { return this.stitchDensityWidth; }
      set
      {
        if (Math.Abs(this.StitchDensityWidth - value) > double.Epsilon)
        {
          this.stitchDensityWidth = value;
          this.OnAutoPropertyChanged(nameof(this.StitchDensityWidth));
        }
      }
    }

    #region Methods

    public void Load(XElement fromElement)
    {
      // Both attributes must be present; they are parsed with the invariant culture to match Save.
      this.StitchDensityWidth = Convert.ToDouble(fromElement.Attribute("Width").Value, NumberFormatInfo.InvariantInfo);
      this.StitchDensityHeight = Convert.ToDouble(fromElement.Attribute("Height").Value, NumberFormatInfo.InvariantInfo);
      this.OnPropertyChanged(()=>this.IsHandKnittingMode);
    }

    public void OnLanguageChanged()
    {
      this.OnPropertyChanged(() => this.Description);
      this.OnPropertyChanged(() => this.IsHandKnittingMode);
      this.OnPropertyChanged(() => this.Header);
    }

    public void Save(XElement toElement)
    {
      // XAttribute writes doubles in XML's culture-independent format, so Load can read them back.
      toElement.SetAttributeValue("Width", this.StitchDensityWidth);
      toElement.SetAttributeValue("Height", this.StitchDensityHeight);
    }

    public void UpdateHandKnittingMode()
    {
      // Both height views are refreshed, because the binding may switch between them when the
      // knitting mode changes.
      OnPropertyChanged(() => this.IsHandKnittingMode);
      OnPropertyChanged(() => this.StitchDensityHeight);
      OnPropertyChanged(() => this.StitchDensityHeightKnittingMode);
    }

    #endregion
  }
}
