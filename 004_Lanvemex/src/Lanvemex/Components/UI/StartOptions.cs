namespace Lanvemex.Components.UI
{
  /// <summary>
  /// Available options when starting Lanvemex.exe via command line.
  /// </summary>
  [System.Flags]
  public enum StartOptions
  {
    // Gibt Informationen über das UI
    /// <summary>
    /// NoSplash - No lanvemex splashscreen.
    /// </summary>
    nosp = 1 << 0,
    /// <summary>
    /// ForceInstall - Every registry entry will be updated first.
    /// </summary>
    forceinstall = 1 << 1,
    /// <summary>
    /// NewPattern - Starts a new pattern.
    /// </summary>
    newpattern = 1 << 2,
    /// <summary>
    /// NewKnittingElement - Starts new knitting element.
    /// </summary>
    newknittingelement = 1 << 3,
    /// <summary>
    /// NewDrawingElement - Starts new drawing element.
    /// </summary>
    newdrawingelement = 1 << 4,
    /// <summary>
    /// NewTechnicElement - Starts new technic element.
    /// </summary>
    newtechnicelement = 1 << 5,
    /// <summary>
    /// NewColorArrangement - Starts new color arrangement.
    /// </summary>
    newcolorarrangement = 1 << 6,
    /// <summary>
    /// NewKnittingArrangement - Starts new knitting arrangement.
    /// </summary>
    newknittingarrangement = 1 << 7,
    /// <summary>
    /// NewShape - Starts new shape element
    /// </summary>
    newshape = 1 << 8,
    /// <summary>
    /// SizesToPattern - Sizes to pattern.
    /// </summary>
    sizestopattern = 1 << 9,
    /// <summary>
    /// NewGradingShape - Starts new grading shape
    /// </summary>
    newgradingshape = 1 << 10,
    /// <summary>
    /// KnittingElement - Starts knitting element.
    /// </summary>
    knittingelement = 1 << 11,
    /// <summary>
    /// TimeTracking - Starts timetracking.
    /// </summary>
    timetracking = 1 << 12,
    /// <summary>
    /// Debug - Started from a debugger; the application doesn't count as starting.
    /// </summary>
    Debug = 1 << 13,
    /// <summary>
    /// Demo - Copies the deployment files into a new project folder and ends.
    /// </summary>
    Demo = 1 << 14,
    /// <summary>
    /// Help - Shows the application help.
    /// </summary>
    Help = 1 << 15,
    /// <summary>
    /// PatternGenerator - Starts the pattern generator.
    /// </summary>
    PatternGenerator = 1 << 16
  }
}
