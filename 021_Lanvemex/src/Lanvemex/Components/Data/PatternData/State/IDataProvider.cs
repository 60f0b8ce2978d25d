using System;
using System.Collections.Generic;
using System.Linq;

namespace Lanvemex.Components.Data.PatternData.State
{
  /// <summary>
  /// Base for all NeedleData
  /// </summary>
  public interface INeedleDataBase<T> : IEnumerable<T>, ILanvemexCloneable<INeedleDataBase<T>>, INeedleDataBase, IDangerousTryGetInternalNeedleDataBuffer<T> where T : struct
  {
    /// <summary>
    /// Distinct values present in the row, as opposed to enumerating every needle.
    /// </summary>
    IEnumerable<T> Occurrences { get; }
    /// <summary>
    /// get value at needlStateData
    /// </summary>
    /// <param name="pos"></param>
    /// <param name="isRacking"></param>
    /// <returns></returns>
    T GetAt ( int pos, bool isRacking = false );
    /// <summary>
    /// Reads length consecutive values starting at pos, with the same racking option as the single
    /// read.
    /// </summary>
    T[] GetAt ( int pos, int length, bool isRacking = false );
    /// <summary>
    /// Reads by raw array index, where GetAt reads by needle position and may apply racking.
    /// </summary>
    T GetAtIndex ( int index );
    bool Contains ( T value );
    int IndexOf ( T value );
    int IndexOf ( Func<T, bool> predicate );
    int IndexOf ( IEnumerable<T> value );
    T[] CopyToArray ();
    int LastIndexOf ( T value );
    int LastIndexOf ( Func<T, bool> predicate );
    int LastIndexOf ( IEnumerable<T> value );
    T Max ();
    T Min ();
    /// <summary>
    /// Returns the next run of positions holding the value, searching from startPos.
    /// </summary>
    Span<int> GetNextRange ( T value, int startPos = 0 );
    Span<int> GetNextRange ( IEnumerable<T> value, int startPos = 0 );
    /// <summary>
    /// Splits the row into runs of equal values.
    /// </summary>
    IEnumerable<RowRange<T>> GetRanges ();
  }

  /// <summary>
  /// Base for all NeedleData
  /// </summary>
  public interface INeedleDataBaseRw<T> : IEnumerable<T>, ILanvemexCloneable<INeedleDataBaseRw<T>>, INeedleDataBaseRw where T : struct
  {
    /// <summary>
    /// The writable view repeats the read queries so callers need no second read-only handle.
    /// </summary>
    IEnumerable<T> Occurrences { get; }
    bool Contains ( T value );
    int IndexOf ( T value );
    int IndexOf ( Func<T, bool> predicate );
    int IndexOf ( IEnumerable<T> value );
    int LastIndexOf ( T value );
    int LastIndexOf ( Func<T, bool> predicate );
    int LastIndexOf ( IEnumerable<T> value );
    T Max ();
    T Min ();
    T[] CopyToArray ();
    Span<int> GetNextRange ( T value, int startPos = 0 );
    Span<int> GetNextRange ( IEnumerable<T> value, int startPos = 0 );
    IEnumerable<RowRange<T>> GetRanges ();
    /// <summary>
    /// replaces all of a specific value
    /// </summary>
    /// <param name="value"></param>
    /// <param name="changeValue"></param>
    void Replace ( T value, T changeValue );
    T GetAt ( int pos, bool isRacking = false );
    /// <summary>
    /// set a value at specific position
    /// </summary>
    /// <param name="pos"></param>
    /// <param name="value"></param>
    /// <param name="isRacking"></param>
    void SetAt ( int pos, T value, bool isRacking = false );
    /// <summary>
    /// Reads and writes by raw array index, as the needle data's own indexer does.
    /// </summary>
    T this[int index] { get; set; }
    /// <summary>
    /// Copy lock the stored data independently from compression, so that the data can be accessed in raw form. This can only be called once at a time.
    /// Must not be called if a <see cref="DirectData"/> is open.
    /// </summary>
    /// <returns>Array the size of <see cref="DataArrayLength"/>.</returns>
    T[] OpenDirectData ();

    /// <summary>
    /// Unlock the locked data access, updating it and sending appropriate notifications if required.
    /// </summary>
    void CloseDirectData ( bool wasModified );

    /// <summary>
    /// Fills the basic needle data with a specific value
    /// </summary>
    /// <param name="pos">position</param>
    /// <param name="count">count</param>
    /// <param name="value">value</param>
    void Fill ( int pos, int count, T value );
  }
}
