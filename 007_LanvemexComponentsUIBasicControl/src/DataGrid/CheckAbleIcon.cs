/*
 * Draws a 16-pixel check box icon whose image depends on the mouse-over, checked and selected
 * state. The state events and changes to IconResource all lead to UpdateIcon. UpdateIcon stores
 * IconResource plus a state suffix in Icon. Because Icon affects rendering, OnRender then runs
 * again. OnRender centres the icon and paints the brush that GetIcon finds by name in a cache
 * shared by every instance.
 */
namespace Lanvemex.Components.UI.BasicControls.Controls.DataGrid
{
  using System;
  using System.Collections.Generic;
  using System.Windows;
  using System.Windows.Media;

  internal class CheckAbleIcon : IconCheckBox
  {   
    public static readonly DependencyProperty IconProperty = DependencyProperty.Register(
      "Icon",
      typeof(string),
      typeof(CheckAbleIcon),
      new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.AffectsRender));

    public static readonly DependencyProperty IconResourceProperty = DependencyProperty.Register(
      "IconResource",
      typeof(string),
      typeof(CheckAbleIcon),
      new FrameworkPropertyMetadata("DataGridCheckBox16", OnIconDependencyChanged));

    private const string DefaultIconResource = "DataGridCheckBox16";

    private const int IconSize = 16;

    private static readonly double[] GuidelineSetX =  {  0,  0, 16, 16 };

    private static readonly double[] GuidelineSetY =  {  0,  0, 16, 16 };

    #region Construction

    /// <summary>
    /// Initializes a new instance of the <see cref="CheckAbleIcon"/> class.
    /// </summary>
    [System.Runtime.TargetedPatchingOptOut("Performance critical to inline this type of method across NGen image boundaries")]
    public CheckAbleIcon()
    {
      // Each of these five events goes through the static UpdateIcon, which recomputes the icon
      // name from the current state.
      WeakEventManager<UIElement, EventArgs>.AddHandler(this, "MouseEnter", UpdateIcon);
      WeakEventManager<UIElement, EventArgs>.AddHandler(this, "MouseLeave", UpdateIcon);
      WeakEventManager<CheckAbleIcon, EventArgs>.AddHandler(this, "Checked", UpdateIcon);
      WeakEventManager<CheckAbleIcon, EventArgs>.AddHandler(this, "Unchecked", UpdateIcon);
      WeakEventManager<CheckAbleIcon, EventArgs>.AddHandler(this, "Selected", UpdateIcon);
      
      // Sets the first name before any render. With the default IconResource and no mouse, checked
      // or selected state, this gives DataGridCheckBox16_Unchecked.
      UpdateIcon();
    }
    #endregion

    #region Properties

    /// <summary>
    /// Gets or sets Icon.
    /// </summary>
    public string Icon
    {
      get { return (string)GetValue(IconProperty); }
      set { SetValue(IconProperty, value); }
    }

    /// <summary>
    /// Gets or sets IconResource.
    /// </summary>
    public string IconResource
    {
      get { return (string)GetValue(IconResourceProperty); }
      set { SetValue(IconResourceProperty, value); }
    }
    #endregion

    /// <summary>
    /// The on render state.
    /// </summary>
    /// <param name="drawingContext">
    /// The drawing context.
    /// </param>
    protected override void OnRender(DrawingContext drawingContext)
    {
      drawingContext.PushGuidelineSet(new GuidelineSet(GuidelineSetX, GuidelineSetY));

      // Centres the icon. An ActualWidth of 21 gives x = 2.5, which rounds to even as 2 when
      // layout rounding is on.
      var x = (this.ActualWidth - IconSize) / 2;
      var y = (this.ActualHeight - IconSize) / 2;
      if (this.UseLayoutRounding)
      {
        x = Math.Round(x, MidpointRounding.ToEven);
        y = Math.Round(y, MidpointRounding.ToEven);
      }

      var iconRectangle = new Rect(new Point(x, y), new Size(IconSize, IconSize));

      // Fills the whole element with near-transparent black (alpha 1) so hit testing covers the
      // area around the icon too.
      drawingContext.DrawRectangle(new SolidColorBrush(Color.FromArgb(1, 0, 0, 0)), null, new Rect(new Size(this.ActualWidth, this.ActualHeight)));
      drawingContext.DrawRectangle(this.GetIcon(), null, iconRectangle);
      // Pops the guideline set pushed at the start, so the two calls must stay paired.
      drawingContext.Pop();
    }

    private Brush GetIcon()
    {
      // The lock guards the static cache. Each icon name is loaded once and then reused by all
      // instances.
      lock (ShowedBrushes)
      {
        if (ShowedBrushes.ContainsKey(this.Icon))
        {
          return ShowedBrushes[this.Icon];
        }

        ShowedBrushes.Add(this.Icon, Lanvemex.ImageLibrary.LoadVectorGraphic(this.Icon, false));

        return ShowedBrushes[this.Icon];
      }
    }

    private static readonly Dictionary<string, Brush> ShowedBrushes = new Dictionary<string, Brush>();

    private static void OnIconDependencyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
      (d as CheckAbleIcon)?.UpdateIcon();
    }

    private static void UpdateIcon(object sender, EventArgs e)
    {
      (sender as CheckAbleIcon)?.UpdateIcon();
    }

    private void UpdateIcon()
    {
      // Later checks override earlier ones, so the fullest mouse-over match wins. With the mouse
      // over and checked but not selected, the result is _CheckedMouseOver. With selected but
      // neither checked nor hovered, it stays _Unchecked.
      var suffix = this.IsChecked ? "_Checked" : "_Unchecked";
      if (this.IsSelected && this.IsChecked)
      {
        suffix = "_CheckedSelected";
      }

      if (this.IsMouseOver)
      {
        suffix = "_MouseOver";
      }

      if (this.IsMouseOver && this.IsSelected)
      {
        suffix = "_MouseOverSelected";
      }

      if (this.IsMouseOver && this.IsChecked)
      {
        suffix = "_CheckedMouseOver";
      }

      if (this.IsMouseOver && this.IsSelected && this.IsChecked)
      {
        suffix = "_MouseOverSelectedChecked";
      }

      // A null or empty IconResource leaves Icon as it was.
      if (!string.IsNullOrEmpty(this.IconResource))
      {
        this.Icon = this.IconResource + suffix;
      }
    }
  }
}
