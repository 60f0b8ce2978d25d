namespace Lanvemex.Components.UI
{
  /// <summary>
  /// Available options when starting Lanvemex.exe via command line.
  /// </summary>
  public enum StartOptions
  {
    // Gibt Informationen über das UI
    /// <summary>
    /// NoSplash - No lanvemex splashscreen.
    /// </summary>
    nosp,
    /// <summary>
    /// ForceInstall - Every registry entry will be updated first.
    /// </summary>
    forceinstall,
    /// <summary>
    /// NewPattern - Starts a new pattern.
    /// </summary>
    newpattern,
    /// <summary>
    /// NewKnittingElement - Starts new knitting element.
    /// </summary>
    newknittingelement,
    /// <summary>
    /// NewDrawingElement - Starts new drawing element.
    /// </summary>
    newdrawingelement,
    /// <summary>
    /// NewTechnicElement - Starts new technic element.
    /// </summary>
    newtechnicelement,
    /// <summary>
    /// NewColorArrangement - Starts new color arrangement.
    /// </summary>
    newcolorarrangement,
    /// <summary>
    /// NewKnittingArrangement - Starts new knitting arrangement.
    /// </summary>
    newknittingarrangement,
    /// <summary>
    /// NewShape - Starts new shape element
    /// </summary>
    newshape,
    /// <summary>
    /// SizesToPattern - Sizes to pattern.
    /// </summary>
    sizestopattern,
    /// <summary>
    /// NewGradingShape - Starts new grading shape
    /// </summary>
    newgradingshape,
    /// <summary>
    /// KnittingElement - Starts knitting element.
    /// </summary>
    knittingelement,
    /// <summary>
    /// TimeTracking - Starts timetracking.
    /// </summary>
    timetracking
  }
}
