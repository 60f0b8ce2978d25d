namespace JetBrains.Annotations
{
  /// <summary>
  /// Kinds of implicit use of a symbol.
  /// </summary>
  [System.Flags]
  public enum ImplicitUseKindFlags
  {
    /// <summary>
    /// Default is Access | Assign | InstantiatedWithFixedConstructorSignature (1 + 2 + 4 = 7).
    /// </summary>
    Default = 7,
    Access = 1,
    Assign = 2,
    InstantiatedWithFixedConstructorSignature = 4,
    InstantiatedNoFixedConstructorSignature = 8
  }

  /// <summary>
  /// Targets of implicit use of a symbol.
  /// </summary>
  [System.Flags]
  public enum ImplicitUseTargetFlags
  {
    /// <summary>
    /// Default equals Itself, and WithMembers is Itself | Members (1 + 2 = 3).
    /// </summary>
    Default = 1,
    Itself = 1,
    Members = 2,
    WithMembers = 3
  }
}
