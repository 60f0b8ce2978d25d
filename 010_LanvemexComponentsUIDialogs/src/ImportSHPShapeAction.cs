namespace Lanvemex.Components.UI.Dialogs
{
  /// <summary> The action to do what the imported shape size is.</summary>
  public enum ImportSHPShapeAction
  {
    /// <summary> Use the existing stitch density a shape has in a PTN file.</summary>
    UseExistingStitchDensity,

    /// <summary> Use new stitch density (from selected DensityValues).</summary>
    NewStitchDensity
  }
}
