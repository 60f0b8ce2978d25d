namespace Lanvemex.Components.Data.PatternData
{
  /// <summary>
  /// Holds one custom metadata value with a flag for whether it is serialized.
  /// </summary>
  public class CustomMetaData : ILanvemexCloneable<CustomMetaData>
  {
    public CustomMetaData() { }

    public object Value { get; set; }

    public bool IsSerializeable { get; set; }

    /// <summary>Where the metadata comes from, as a context's meta information names it.</summary>
    public string Source { get; set; }

    /// <summary>
    /// Whether the keys the meta data holds are the only ones it stands for (a template's own list).
    /// </summary>
    public bool IsExclusive { get; set; }

    /// <summary>
    /// Shallow copy: Value is a shared reference, so a mutable object inside it is common to the
    /// original and the clone.
    /// </summary>
    public CustomMetaData LanvemexClone()
    {
      return new CustomMetaData
      {
        Value = Value,
        IsSerializeable = IsSerializeable,
      };
    }
  }
}
