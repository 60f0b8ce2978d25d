/*
 * Value type that pairs a region's Guid with either a display colour or a header knitting element
 * code. Each constructor chains to this(), so the field it does not set keeps its default value.
 * All three properties stay writable afterwards. Because this is a struct, changing a copy through
 * a setter leaves the original unchanged.
 */
using System;
using System.Runtime.InteropServices;
using Lanvemex.Components.Data.PatternData.KnittingElement;
using Lanvemex.Components.Data.Vectors;

namespace Lanvemex.Components.Data.IO.KnittingElements
{
  public struct KnittingElementRegionInfo
  {
    private DataColor color;
    private System.Guid id;
    private KnittingElementCode headerKnittingElementCode;
    public KnittingElementRegionInfo(System.Guid id, DataColor color)
      : this()
    {
      Id = id;
      Color = color;
    }
    /// <summary>
    /// A region as the knitting element store records it: its knitting code and its id.
    /// </summary>
    public KnittingElementRegionInfo(KnittingElementCode headerKnittingElementCode, System.Guid id)
      : this()
    {
      HeaderKnittingElementCode = headerKnittingElementCode;
      Id = id;
    }
    public KnittingElementCode HeaderKnittingElementCode
    {
      get
      {
        return headerKnittingElementCode;
      }
      set
      {
        headerKnittingElementCode = value;
      }
    }
    public DataColor Color
    {
      get
      {
        return color;
      }
      set
      {
        color = value;
      }
    }
    public System.Guid Id
    {
      get
      {
        return id;
      }
      set
      {
        id = value;
      }
    }
  }
}
