/*
 * Holds the state of one search-and-replace session over a SearchAndReplace context: the lists of
 * control and needle data, the search and replace pattern elements, selection details, a row
 * window and a result cache. Most members are plain stored values. The replace flags and range
 * values come from the first ACV in SEN.WH(this) whose DFN.J key equals a given constant, with a
 * constant fallback when none matches. HasAnySearchHit and GetStartRowIndex read live state
 * through the context passed to the constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data;
namespace A
{
  internal sealed class PPV
  {
    public PPV(SearchAndReplace context)
    {
      searchContext = context;
    }

    /// <summary>
    /// These collection fields are readonly and their getters hand out the same instances, so
    /// callers edit the contents in place but cannot replace the lists.
    /// </summary>
    private readonly List<PCV> replaceListControlData = new List<PCV>();
    private readonly List<ACV> replaceListNeedleData = new List<ACV>();
    private readonly List<VCV> searchConstraintsControlData = new List<VCV>();
    private readonly YCV searchPatternElement = new YCV();
    private readonly ACV replacePatternElement = new ACV();
    private readonly List<DCV> searchConstraintsNeedleData = new List<DCV>();
    private bool searchInSelection;
    private Int32 searchRowIndexFrom;
    private Int32 searchRowIndexTo;
    private Size selectionSize;
    private SelectionType selectionType;
    private IRegionDataBase workingRegion;
    private Position<Int32> selectionPosition = new Position<Int32>(CUJ.J(52260), CUJ.J(52264));
    private bool isPatternElementMode;
    public Boolean HasAnySearchHit
    {
      // The result is true as soon as one row of the context's selection matrix contains the
      // Boolean made from the constant. Any and Contains stop at the first match, and an empty
      // matrix yields false.
      get { return searchContext.GetSelectionMatrix().Any(a => a.Cast<Boolean>().Contains(CUJ.J(440680) != 0)); }
    }

    internal Boolean IsReplaceElementEnabled
    {
      get
      {
        // Only the first element with the matching key counts; any later element with the same key
        // is ignored.
        ACV element = SEN.WH(this).FirstOrDefault(a => (long)DFN.J(a) == CUJ.J(440684));
        return element != null ? FKN.J(element) : CUJ.J(52220) != 0;
      }
    }
    internal List<PCV> ReplaceListControlData
    {
      get { return replaceListControlData; }
    }
    internal List<ACV> ReplaceListNeedleData
    {
      get { return replaceListNeedleData; }
    }
    internal List<VCV> SearchConstraintsControlData
    {
      get { return searchConstraintsControlData; }
    }
    internal YCV SearchPatternElement
    {
      get { return searchPatternElement; }
    }
    internal ACV ReplacePatternElement
    {
      get { return replacePatternElement; }
    }
    internal List<DCV> SearchConstraintsNeedleData
    {
      get { return searchConstraintsNeedleData; }
    }
    internal Boolean SearchInSelection
    {
      get { return searchInSelection; }
      set { searchInSelection = value; }
    }
    internal Int32 SearchRowIndexFrom
    {
      get { return searchRowIndexFrom; }
      set { searchRowIndexFrom = value; }
    }
    internal Int32 SearchRowIndexTo
    {
      get { return searchRowIndexTo; }
      set { searchRowIndexTo = value; }
    }
    internal Position<Int32> SelectionPosition
    {
      get { return selectionPosition; }
      set { selectionPosition = value; }
    }
    internal Size SelectionSize
    {
      get { return selectionSize; }
      set { selectionSize = value; }
    }
    internal SelectionType SelectionType
    {
      get { return selectionType; }
      set { selectionType = value; }
    }
    internal IRegionDataBase WorkingRegion
    {
      get { return workingRegion; }
      set { workingRegion = value; }
    }

    public bool HasReplaceRange
    {
      get
      {
        ACV element = SEN.WH(this).FirstOrDefault(a => (long)DFN.J(a) == CUJ.J(440688));
        if (element == null)
        {
          return CUJ.J(52232) != 0;
        }
        if (FEN.J(element) == 0)
        {
          // The unsigned casts make a negative ZEN.J value compare as a very large number (for
          // example, -1 becomes 4294967295), so a negative length passes this test.
          return (uint)ZEN.J(element) > (uint)CUJ.J(52224);
        }
        return CUJ.J(52228) != 0;
      }
    }

    public Int32 ReplaceRangeStart
    {
      get
      {
        ACV element = SEN.WH(this).FirstOrDefault(a => (long)DFN.J(a) == CUJ.J(440692));
        return element != null
          ? FEN.J(element)
          : CUJ.J(52236);
      }
    }

    public Int32 ReplaceRangeLength
    {
      get
      {
        ACV element = SEN.WH(this).FirstOrDefault(a => (long)DFN.J(a) == CUJ.J(440696));
        return element != null
          ? ZEN.J(element)
          : CUJ.J(52240);
      }
    }

    internal Boolean IsPatternElementMode
    {
      get { return isPatternElementMode; }
      set { isPatternElementMode = value; }
    }

    /// <summary>
    /// Each PPV starts with its own new APV, and the setter lets callers put another instance in
    /// its place.
    /// </summary>
    public APV Cache { get; set; } = new APV();

    internal Int32 GetStartRowIndex()
    {
      // The direction is read from the context on every call, so the result follows changes made
      // after construction. The Down case subtracts a constant from QZT.J of the context's JEN.J
      // value.
      switch (NSN.WH(searchContext))
      {
        case SearchDirection.Up:
          {
            return CUJ.J(52248);
          }
        case SearchDirection.Down:
          {
            return QZT.J(JEN.J(searchContext)) - CUJ.J(52252);
          }
        default:
          return CUJ.J(52256);
      }
    }
    /// <summary>
    /// This field is assigned only in the constructor. HasAnySearchHit dereferences it directly, so
    /// a null context fails there.
    /// </summary>
    private readonly SearchAndReplace searchContext;
  }
}
