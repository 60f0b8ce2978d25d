/*
 * Adds collar values to the start control type, namely an overall collar width and a separate
 * collar stitch length. They are stored as the extra attributes "WidthCollar" and "HeightCollar"
 * on the element that the base class writes and reads.
 */
namespace Lanvemex.Components.UI.UserControls
{
  using System;
  using System.Xml.Linq;
  #region Using Directives

  using System.Globalization;
  using System.Windows;
  using Lanvemex.Translation;

  #endregion

  /// <summary>
  /// Control für die Anlage einer Gakia-Maus / Start (TELROZO)
  /// </summary>
  public class TelrozoControlTypeStartCollar : TelrozoControlTypeStartBase
  {
    private TelrozoStitchLength telrozoStitchLengthCollar;
    private double telrozoOverallStitchDensityWidth;

    public TelrozoControlTypeStartCollar()
    {
      // Reading TelrozoStitchLengthCollar here creates its instance, so the collar field is never
      // null after construction and the setter below can replace it.
      this.TelrozoStitchLength.IsSlWidthOuterProperty = true;
      this.TelrozoStitchLengthCollar.IsSlWidthOuterProperty = true;
    }

    public TelrozoStitchLength TelrozoStitchLengthCollar
    {
      get => this.telrozoStitchLengthCollar ?? (this.telrozoStitchLengthCollar = new TelrozoStitchLength());
      set
      {
        if (this.telrozoStitchLengthCollar == null) return;
        this.telrozoStitchLengthCollar = value;
        this.OnAutoPropertyChanged(nameof(this.TelrozoStitchLengthCollar));
      }
    }

    public double TelrozoOverallStitchDensityWidth
    {
      get => this.telrozoOverallStitchDensityWidth;
      set
      {
        this.telrozoOverallStitchDensityWidth = value;
        this.OnAutoPropertyChanged(nameof(this.TelrozoOverallStitchDensityWidth));
      }
    }

    public override void Save(XElement toElement)
    {
      // The control creates its own element and lets the base class fill it first. It then adds
      // the collar attributes and appends the result to the target.
      var xElement = this.GetXElement();

      base.Save(xElement);
      // The collar width is taken from TelrozoOverallStitchDensityWidth, not from the collar
      // stitch length's width.
      xElement.SetAttributeValue("WidthCollar", this.TelrozoOverallStitchDensityWidth);
      xElement.SetAttributeValue("HeightCollar", this.TelrozoStitchLengthCollar.StitchDensityHeight);
      toElement.Add(xElement);
    }

    public override void Load(XElement fromElement)
    {
      // Elements that belong to another control type are skipped entirely.
      if (!this.IsMyElement(fromElement)) return;
      base.Load(fromElement);
      if (fromElement.Attribute("WidthCollar") != null)
      {
        // The collar attributes are optional and are parsed with the invariant culture, so "12.5"
        // reads as 12.5 under any UI language.
        this.TelrozoOverallStitchDensityWidth = Convert.ToDouble(fromElement.Attribute("WidthCollar").Value, NumberFormatInfo.InvariantInfo);
      }
      if (fromElement.Attribute("HeightCollar") != null)
      {
        this.TelrozoStitchLengthCollar.StitchDensityHeight = Convert.ToDouble(fromElement.Attribute("HeightCollar").Value, NumberFormatInfo.InvariantInfo);
      }
    }
  }
}
