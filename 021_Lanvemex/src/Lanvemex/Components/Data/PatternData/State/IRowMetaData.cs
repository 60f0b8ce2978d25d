/*
 * Declares cloneable row meta data that holds knit-in and knit-out info arrays and custom meta
 * data stored, read and removed under either string or enum keys.
 */
using System.ComponentModel;

namespace Lanvemex.Components.Data.PatternData.State
{
  public interface IRowMetaData : IMetaData, ILanvemexCloneable<IRowMetaData>
  {
    KnitInAndOutInfo[] KnitOutInfos { get; set; }
    KnitInAndOutInfo[] KnitInInfos { get; set; }

    /// <summary>
    /// The string-keyed overloads are hidden from editor completion lists by
    /// EditorBrowsableState.Never, while the enum-keyed ones stay visible.
    /// </summary>
    [ EditorBrowsable ( EditorBrowsableState.Never ) ]
    void SetCustomMetaData ( string key, CustomMetaData value );
    void SetCustomMetaData ( System.Enum key, CustomMetaData value );
    [ EditorBrowsable ( EditorBrowsableState.Never ) ]
    CustomMetaData GetCustomMetaData ( string key );
    CustomMetaData GetCustomMetaData ( System.Enum key );
    [ EditorBrowsable ( EditorBrowsableState.Never ) ]
    bool RemoveCustomMetaData ( string key );
    bool RemoveCustomMetaData ( System.Enum key );
  }
}
