/*
 * Holds a fixed table of gauges, each with a byte id, a display name and a needles-per-inch value,
 * built once by the static constructor. Lookups return the first entry that matches an id or a
 * name. Sort orders ids by where they first appear in the table. Several names share one id, so a
 * lookup by name can reach an entry that a lookup by id does not.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Lanvemex.Components.Data.PatternData
{
  public static class GaugeDefinition
  {
    private static readonly List<GaugeElement> GaugeElementSource;

    static GaugeDefinition()
    {
      GaugeElementSource = new List<GaugeElement>
      {
        new GaugeElement(26, "26ga", 264.5),
        new GaugeElement(25, "25ga (antique)", 260.0),
        new GaugeElement(24, "24ga", 230.0),
        new GaugeElement(22, "22ga (antique)", 219.0),
        new GaugeElement(22, "22ga", 200.0),
        new GaugeElement(21, "21ga (antique)", 190.0),
        new GaugeElement(20, "20ga (antique)", 180.0),
        new GaugeElement(20, "20ga (antique, lace)", 180.0),
        new GaugeElement(19, "19ga (antique)", 175.0),
        new GaugeElement(18, "18ga", 160.0),
        new GaugeElement(18, "18ga (antique)", 160.0),
        new GaugeElement(16, "16ga", 133.0),
        new GaugeElement(16, "16ga (antique)", 133.0),
        new GaugeElement(15, "15ga (antique)", 128.0),
        new GaugeElement(14, "14ga", 115.0),
        new GaugeElement(14, "14ga (antique)", 115.0),
        new GaugeElement(13, "13ga (antique)", 110.0),
        new GaugeElement(12, "12ga (antique)", 105.0),
        new GaugeElement(11, "11ga (antique)", 100.0),
        new GaugeElement(10, "10ga (antique)", 95.0),
        new GaugeElement(9, "9ga (antique)", 93.0),
        new GaugeElement(8, "8ga", 80.0),
        new GaugeElement(7, "7ga (antique)", 77.0),
        new GaugeElement(6, "6ga", 70.0),
        new GaugeElement(4, "4ga (antique)", 62.0),
        new GaugeElement(3, "3ga (antique)", 60.0),
        new GaugeElement(2, "2ga (antique)", 57.0),
        new GaugeElement(1, "1ga (antique)", 53.0),
        new GaugeElement(0, "0ga (antique)", 51.0),
        new GaugeElement(01, "00ga (antique)", 48.0)
      };
    }

    #region Find

    /// <summary>
    /// Returns the first entry with this id, or null when none has it; for id 22 that is "22ga
    /// (antique)", since it comes before "22ga".
    /// </summary>
    public static GaugeElement Find(byte gaugeId)
    {
      return GaugeElementSource.FirstOrDefault(x => x.Id == gaugeId);
    }

    #endregion

    #region Find

    /// <summary>
    /// Matches the name exactly, with case counted; an unknown name gives null.
    /// </summary>
    public static GaugeElement Find(string gaugeTxt)
    {
      return GaugeElementSource.FirstOrDefault(x => x.Gauge == gaugeTxt);
    }

    #endregion

    public static ReadOnlyCollection<GaugeElement> GaugeElements => GaugeElementSource.AsReadOnly();

    /// <summary>
    /// Returns a new sorted list and leaves the input as it was; for {8, 26, 99} the result is {99,
    /// 26, 8}, since 99 is not in the table (position -1), 26 is at position 0 and 8 at position
    /// 21.
    /// </summary>
    public static IList<byte> Sort(IEnumerable<byte> items)
    {
      var list = items.ToList();

      list.Sort(new GaugeIdComparer());

      return list;
    }

    /// <summary>
    /// Gives the position of the first entry with this id, or -1 when there is none, so unknown ids
    /// sort before every known one.
    /// </summary>
    private static int IndexOf(byte gaugeId)
    {
      for (var i = 0; i < GaugeElementSource.Count; i++)
      {
        if (GaugeElementSource[i].Id == gaugeId)
        {
          return i;
        }
      }

      return -1;
    }

    private sealed class GaugeIdComparer : IComparer<byte>
    {
      #region Compare

      /// <summary>
      /// Compares by table position, not by value, so the order follows the table from 26 down to
      /// 0.
      /// </summary>
      public int Compare(byte gaugeId1, byte gaugeId2)
      {
        return IndexOf(gaugeId1).CompareTo(IndexOf(gaugeId2));
      }

      #endregion
    }
  }

  public sealed class GaugeElement
  {
    private readonly byte _id;
    private readonly string _text;
    private readonly double _npi;

    internal GaugeElement(byte id, string text, double npi)
    {
      _id = id;
      _text = text;
      _npi = npi;
    }

    public override string ToString()
    {
      return $"Id:{_id}, Gauge:{_text}, NPI={_npi}";
    }

    public byte Id => _id;

    public string Gauge => _text;

    public double NeedlesPerInch => _npi;
  }
}
