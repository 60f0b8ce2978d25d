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
    /// Whether the meta data is copied when its owner is duplicated (a template's, setter 111).
    /// </summary>
    public bool IsDuplicatable { get; set; }

    /// <summary>
    /// Whether the next common edges are selected, and those edges (a template's, setter 22); each
    /// keeps what is set.
    /// </summary>
    public bool NextCommonEdge_IsSelected { get; set; }

    public System.Collections.Generic.IList<Key16> NextCommonEdges { get; set; }

    /// <summary>
    /// Whether the meta data holds custom changes, and its user types (a template's, setter 134);
    /// each keeps what is set.
    /// </summary>
    public bool AreCustomChangesFlag { get; set; }

    public System.Collections.Generic.IList<Key16> UserType { get; set; }

    /// <summary>
    /// Whether the meta data is read only (a template's, setter 91); keeps what is set.
    /// </summary>
    public bool ReadOnlyMetaData { get; set; }

    /// <summary>
    /// Whether the meta data may be changed (a template's, setter 56); keeps what is set.
    /// </summary>
    public bool CanModify { get; set; }

    /// <summary>
    /// Whether the meta data is shown (a template's, setter 137); keeps what is set.
    /// </summary>
    public bool IsVisible { get; set; }

    /// <summary>
    /// Whether the meta data belongs to a pattern piece (a template's, setter 51); keeps what is set.
    /// </summary>
    public bool IsPatternPiece { get; set; }

    /// <summary>
    /// Whether the significant size affects the grading (a template's, setter 112); keeps what is
    /// set.
    /// </summary>
    public bool SignificantSizeAffectsGrading { get; set; }

    /// <summary>
    /// Whether the meta data is enabled (a template's, setter 113); keeps what is set.
    /// </summary>
    public bool IsEnabled { get; set; }

    /// <summary>
    /// Whether the meta data is a development path (a template's, setter 3.1); keeps what is set.
    /// </summary>
    public bool IsDevelopmentPath { get; set; }

    /// <summary>
    /// A new meta data (a template's form, setter 113), enabled and holding the value where given.
    /// </summary>
    public static CustomMetaData CreateNew() => new CustomMetaData();

    public static CustomMetaData CreateNew(bool isEnabled, object value) => new CustomMetaData { IsEnabled = isEnabled, Value = value };

    /// <summary>
    /// Adds a text element to the value's list of texts (a template's, setter 111), making the list
    /// where the value holds none.
    /// </summary>
    public void AddElement(string element)
    {
      var elements = Value as System.Collections.Generic.List<string> ?? new System.Collections.Generic.List<string>();
      elements.Add(element);
      Value = elements;
    }

    /// <summary>
    /// Gets the value (a template's form, setter 111).
    /// </summary>
    public object GetValue() => Value;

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
