namespace Lanvemex.Components.UI.Dialogs
{
  /// <summary> The action when new dimensioning is applied.</summary>
  public enum NewDimensioningAction
  {
    /// <summary> Use the existing dimensioning.</summary>
    UseExistingMeasurement,

    /// <summary> The user measured a measurement.</summary>
    NewMeasurement,

    /// <summary> The user entered a new formula.</summary>
    NewFormula
  }
}
