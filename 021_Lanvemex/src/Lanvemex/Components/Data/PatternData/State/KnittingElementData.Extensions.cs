/*
 * Works out how wide a knitting element draws once margin columns are cut, where its hotspot sits,
 * and which tiles its rows form. A tile is the needle span between an REdge cell and the next
 * LEdge cell on a tile row. Its rows are gathered by walking up and down the REdge cell's column
 * with GetPreviousRow and GetNextRow. Each finished tile gets repeat-row and search-row segment
 * ranges, per-row range marks from GetHiddenRanges, and attribute values that HakeRangeMarkRanges
 * reads from its Hake rows. The static symbol predicates only test SymbolId membership.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Lanvemex.Components.Data.PatternData.KnittingElement;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Data.PatternData.State {
  public static class KnittingElementDataExtensions {
    private const SymbolId SkipColumnSymbol = SymbolId.SkipColumn;

    /// <summary>
    /// Forwards to the element overload through the host's KnittingElement.
    /// </summary>
    public static Dimension<int> GetDrawingSizeOfKnittingElement(this IKnittingElementHost knittingElementHost, out System.Tuple<int, int> hidingColumnsLeftAndRight) {
      return knittingElementHost.KnittingElement.GetDrawingSizeOfKnittingElement(out hidingColumnsLeftAndRight);
    }

    /// <summary>
    /// Starts from the full needle-by-row size and removes left and right margin columns. Each row
    /// gets a count of leading and trailing margin cells. The narrowest margin over all rows is
    /// cut, unless some repeat row marks extra columns; then the widest run of those marks is cut
    /// instead. The cut counts also come back through hidingColumnsLeftAndRight, left first.
    /// </summary>
    public static Dimension<int> GetDrawingSizeOfKnittingElement(this IRegionizedKnittingElementData ke, out System.Tuple<int, int> hidingColumnsLeftAndRight) {
      var size = new Dimension<int>(ke.StateData.NrOfNeedles, ke.StateData.NrOfRows);
      var rowList = ke.StateData.Rows.ToList();
      var length = new int[rowList.Count];
      var numArray = new int[rowList.Count];
      var num1 = 0;
      var num2 = 0;
      var leftMax = int.MaxValue;
      var rightMax = int.MaxValue;
      foreach (var row in rowList) {
        var index = rowList.IndexOf(row);
        var leftAltilateral = 0;
        var rightAltilateral = 0;
        var leftHiding = 0;
        var rightHiding = 0;
        var symbolId = row.GetOrDefault<INeedleDataSymbolId>(NeedleDataKind.SymbolId);
        var nadNeedleActionFront = row.GetOrDefault<INeedleDataNeedleActionFront>(NeedleDataKind.NeedleActionsFront);
        var nadNeedleActionRear = row.GetOrDefault<INeedleDataNeedleActionRear>(NeedleDataKind.NeedleActionsRear);
        // On repeat rows the left margin is the run of Empty, REdge and RExtra cells, and the
        // right margin is the run of Empty, LEdge and LExtra cells; RExtra and LExtra cells also
        // count as hiding. Example: cells Empty, RExtra, X, ..., LEdge, Empty give left 2 with
        // hiding 1, and right 2 with hiding 0.
        if (row.IsRepeatRow()) {
          for (var index1 = 0; index1 < ke.StateData.NrOfNeedles; ++index1) {
            if (symbolId.GetAt(index1) != SymbolId.Empty && symbolId.GetAt(index1) != SymbolId.REdge && symbolId.GetAt(index1) != SymbolId.RExtra)
              break;
            if (symbolId.GetAt(index1) == SymbolId.RExtra)
              ++leftHiding;
            ++leftAltilateral;
          }

          for (var index1 = ke.StateData.NrOfNeedles - 1; index1 >= 0; --index1) {
            if (symbolId.GetAt(index1) != SymbolId.Empty && symbolId.GetAt(index1) != SymbolId.LEdge && symbolId.GetAt(index1) != SymbolId.LExtra)
              break;
            if (symbolId.GetAt(index1) == SymbolId.LExtra)
              ++rightHiding;
            ++rightAltilateral;
          }
        } else {
          // On other rows a cell stays in the margin while either needle action is Undefined or
          // its symbol is Hake. The run stops at the first cell with both actions defined and a
          // non-Hake symbol. These rows never add hiding counts.
          for (var index1 = 0; index1 < ke.StateData.NrOfNeedles; ++index1) {
            if (nadNeedleActionFront.GetAt(index1) != NeedleActionId.Undefined && nadNeedleActionRear.GetAt(index1) != NeedleActionId.Undefined && symbolId.GetAt(index1) != SymbolId.Hake)
              break;
            ++leftAltilateral;
          }

          for (var index1 = ke.StateData.NrOfNeedles - 1; index1 >= 0; --index1) {
            if (nadNeedleActionFront.GetAt(index1) != NeedleActionId.Undefined && nadNeedleActionRear.GetAt(index1) != NeedleActionId.Undefined && symbolId.GetAt(index1) != SymbolId.Hake)
              break;
            ++rightAltilateral;
          }
        }

        length[index] = leftAltilateral;
        numArray[index] = rightAltilateral;
        // Min keeps only columns that are margin in every row, so a single row with a stitch at
        // needle 0 forces leftMax to 0.
        leftMax = System.Math.Min(leftMax, leftAltilateral);
        rightMax = System.Math.Min(rightMax, rightAltilateral);
        // Hiding counts take the maximum instead, so the widest RExtra or LExtra run over all
        // repeat rows wins.
        num1 = System.Math.Max(num1, leftHiding);
        num2 = System.Math.Max(num2, rightHiding);
      }

      // A non-zero hiding count replaces the shared margin for its side; a zero count leaves the
      // minimum. Example: 20 needles, leftMax 3, rightMax 2, num1 1 and num2 0 give cuts of 1 and
      // 2 and a width of 17.
      if (num1 > 0)
        leftMax = num1;
      if (num2 > 0)
        rightMax = num2;
      hidingColumnsLeftAndRight = new System.Tuple<int, int>(leftMax, rightMax);
      size.Width = size.Width - leftMax - rightMax;
      return size;
    }

    /// <summary>
    /// Counts the first row's Transparent cells and its defined front needle actions, each only if
    /// the row uses that data kind. It takes the larger count and subtracts the left cut from
    /// GetDrawingSizeOfKnittingElement. Example: 6 transparent cells, 4 front actions and a left
    /// cut of 2 give 4. First() needs at least one row.
    /// </summary>
    public static int GetHotspotOffsetX(this IRegionizedKnittingElementData ke) {
      int val1 = 0;
      if (ke != null && ke.StateData.Rows.First().UsedNeedleData.Contains(NeedleDataKind.Transparency))
        val1 = ke.StateData.Rows.First().GetOrDefault<INeedleDataTransparency>(NeedleDataKind.Transparency).Count(x => x == NeedleTransparency.Transparent);
      System.Tuple<int, int> leftAndRight;
      if (ke != null && ke.StateData.Rows.First().UsedNeedleData.Contains(NeedleDataKind.NeedleActionsFront)) {
        var needleAction = ke.StateData.Rows.First().GetOrDefault<INeedleDataNeedleAction>(NeedleDataKind.NeedleActionsFront);
        val1 = System.Math.Max(val1, needleAction.Count(x => x != NeedleActionId.Undefined));
      }
      var size = ke.GetDrawingSizeOfKnittingElement(out leftAndRight);
      val1 -= leftAndRight.Item1;
      return val1;
    }

    /// <summary>
    /// Gathers tiles like GetTilesOfKe, but every non-Empty cell below the REdge cell joins the
    /// tile and the first Empty cell ends it. Header rows are not told apart from body rows, and
    /// Hake, GapPattern and Skip cells do not end the tile.
    /// </summary>
    [System.Obsolete("Use new method 'GetTilesOfKe'")]
    public static IEnumerable<KeTile> GetTilesOfKeOld(this IRegionizedKnittingElementData ke, int fromRowIndex, int toRowIndex) {
      var tiles = (List<KeTile>)[];
      var num1 = 0;
      var flag1 = false;
      IRowData rowData1 = null;
      // Only tile rows inside the inclusive range fromRowIndex to toRowIndex can open tiles.
      var list = ke.StateData.Rows.ToList().FindAll(a => {
        if (a.IsTileRow() && a.RowIndex >= fromRowIndex)
          return a.RowIndex <= toRowIndex;
        return false;
      });
      // With no tile row in range, the result is one tile spanning every needle, with one
      // SkipColumn entry for each row in range.
      if (list.Count == 0) {
        var keTile2 = new KeTile {
          RowList = [],
          FromNeedle = 0,
          ToNeedle = ke.StateData.NrOfNeedles - 1
        };
        using (var e = ke.StateData.Rows.Where(x => x.RowIndex >= fromRowIndex && x.RowIndex <= toRowIndex).GetEnumerator()) {
          while (e.MoveNext()) {
            var current = e.Current;
            var rowData2 = new KeTile.RowData {
              RowIndex = current.RowIndex,
              SymbolId = SymbolId.SkipColumn
            };
            keTile2.RowList.Add(rowData2);
          }
        }
        tiles.Add(keTile2);
      }

      // num1 and flag1 live outside this loop, so an REdge left unmatched on one tile row can be
      // closed by an LEdge on a later tile row. A later REdge before the LEdge moves the start to
      // that later cell.
      foreach (var row in list) {
        var symbolId = row.GetOrDefault<INeedleDataSymbolId>(NeedleDataKind.SymbolId);
        for (var needle = 0; needle < ke.StateData.NrOfNeedles; ++needle) {
          if (symbolId.GetAt(needle) == SymbolId.REdge) {
            num1 = needle;
            flag1 = true;
          }

          // An LEdge after an REdge closes a tile whose needles lie strictly between the two
          // cells. Example: REdge at 4 and LEdge at 10 give needles 5 to 9.
          if (symbolId.GetAt(needle) == SymbolId.LEdge) {
            if (flag1) {
              var toNeedle = needle;
              flag1 = false;
              var keTile2 = new KeTile {
                RowList = [],
                FromNeedle = num1 + 1,
                ToNeedle = toNeedle - 1
              };
              IRowData rowData2 = row;
              // Walks upward along the REdge column while rows stay non-Empty there and at or
              // after fromRowIndex. It ends on the first row that fails, or on null past the top.
              while ((rowData2 = ke.StateData.GetPreviousRow(rowData2)) != null && rowData2.RowIndex >= fromRowIndex && rowData2.GetOrDefault<INeedleDataSymbolId>(NeedleDataKind.SymbolId).GetAt(num1) != SymbolId.Empty) {}
              // Walking past the first row lands on the element's first row. That row is added when its edge
              // cell is set, and the forward walk starts after it.
              if (rowData2 == null) {
                rowData2 = ke.StateData.GetRowByIndex(0);
                var numSymbolId1 = rowData2.GetOrDefault<INeedleDataSymbolId>(NeedleDataKind.SymbolId);
                if (numSymbolId1.GetAt(num1) != SymbolId.Empty) {
                  var rowData3 = new KeTile.RowData {
                    RowIndex = rowData2.RowIndex,
                    SymbolId = numSymbolId1.GetAt(num1)
                  };
                  keTile2.RowList.Add(rowData3);
                }
              }

              // Adds each following non-Empty cell in the REdge column together with its range
              // marks, and remembers the last search row seen. The first Empty cell finishes and
              // stores the tile.
              while ((rowData2 = ke.StateData.GetNextRow(rowData2)) != null && rowData2.RowIndex <= toRowIndex) {
                if (rowData2.IsSearchRow())
                  rowData1 = rowData2;
                var numSymbolId3 = rowData2.GetOrDefault<INeedleDataSymbolId>(NeedleDataKind.SymbolId);
                if (numSymbolId3.GetAt(num1) != SymbolId.Empty) {
                  var rowData3 = new KeTile.RowData {
                    RowIndex = rowData2.RowIndex,
                    SymbolId = numSymbolId3.GetAt(num1)
                  };
                  rowData3.RangeMarkRanges = GetHiddenRanges(rowData2, keTile2.FromNeedle, keTile2.ToNeedle);
                  keTile2.RowList.Add(rowData3);
                } else {
                  // The needle range is built from the REdge position and the count of cells
                  // through the LEdge. It is set before HakeRangeMarkRanges runs, because that
                  // method reads SearchRowRanges.
                  var needleRange = new Span<int>(num1, toNeedle - num1 + 1);
                  keTile2.RepeatRowRanges = row.GetRepeatRowSegmentRanges(needleRange).ToList();
                  if (rowData1 != null)
                    keTile2.SearchRowRanges = rowData1.GetSearchRowSegmentRanges(needleRange).ToList();
                  HakeRangeMarkRanges(ke, keTile2);
                  tiles.Add(keTile2);
                  break;
                }
              }

              // Running past the last row also finishes and stores the tile.
              if (rowData2 == null) {
                var needleRange = new Span<int>(num1, toNeedle - num1 + 1);
                keTile2.RepeatRowRanges = row.GetRepeatRowSegmentRanges(needleRange).ToList();
                if (rowData1 != null)
                  keTile2.SearchRowRanges = rowData1.GetSearchRowSegmentRanges(needleRange).ToList();
                HakeRangeMarkRanges(ke, keTile2);
                tiles.Add(keTile2);
              }
            }
          }
        }
      }

      return tiles;
    }

    /// <summary>
    /// Builds every tile over all rows and returns the first one whose needle span contains
    /// needleIndex and which lists rowIndex. It returns null when none does.
    /// </summary>
    public static KeTile GetTileOfKe(this IRegionizedKnittingElementData ke, int needleIndex, int rowIndex) => ke.GetTilesOfKe(0, ke.StateData.NrOfRows - 1).ToList().FirstOrDefault(a => a.FromNeedle <= needleIndex && a.ToNeedle >= needleIndex && a.RowList.Find(b => b.RowIndex == rowIndex) != null);

    /// <summary>
    /// Reads the column below each REdge cell in two phases. The header phase takes a run of REdge,
    /// RExtra or LExtra cells. The body phase takes rows up to a closing Hake, GapPattern or Skip
    /// cell, or up to an Empty cell.
    /// </summary>
    public static IEnumerable<KeTile> GetTilesOfKe(this IRegionizedKnittingElementData ke, int fromRowIndex, int toRowIndex) {
      var tiles = (List<KeTile>)[];
      var num1 = 0;
      var flag1 = false;
      // rowData1 is never reset between tiles, so a search row found for one tile stays in force
      // for later tiles that meet none.
      IRowData rowData1 = null;
      var list = ke.StateData.Rows.ToList().FindAll(a => {
        if (a.IsTileRow() && a.RowIndex >= fromRowIndex)
          return a.RowIndex <= toRowIndex;
        return false;
      });
      if (list.Count == 0) {
        var keTile2 = new KeTile {
          RowList = [],
          FromNeedle = 0,
          ToNeedle = ke.StateData.NrOfNeedles - 1
        };
        using (var e = ke.StateData.Rows.Where(x => x.RowIndex >= fromRowIndex && x.RowIndex <= toRowIndex).GetEnumerator()) {
          while (e.MoveNext()) {
            var current = e.Current;
            var rowData2 = new KeTile.RowData {
              RowIndex = current.RowIndex,
              SymbolId = SymbolId.SkipColumn
            };
            keTile2.RowList.Add(rowData2);
          }
        }
        tiles.Add(keTile2);
      }

      foreach (var row in list) {
        var symbolId = row.GetOrDefault<INeedleDataSymbolId>(NeedleDataKind.SymbolId);
        for (var needle = 0; needle < ke.StateData.NrOfNeedles; ++needle) {
          if (symbolId.GetAt(needle) == SymbolId.REdge) {
            num1 = needle;
            flag1 = true;
          }

          if (symbolId.GetAt(needle) == SymbolId.LEdge) {
            if (flag1) {
              var toNeedle = needle;
              flag1 = false;
              var keTile2 = new KeTile {
                RowList = [],
                FromNeedle = num1 + 1,
                ToNeedle = toNeedle - 1
              };
              IRowData rowData3 = row;
              // Stops on the first row above that lies before fromRowIndex or is Empty in the
              // REdge column. That row is not added, and the forward walks start after it.
              while ((rowData3 = ke.StateData.GetPreviousRow(rowData3)) != null) {
                if (rowData3.RowIndex < fromRowIndex || rowData3.GetOrDefault<INeedleDataSymbolId>(NeedleDataKind.SymbolId).GetAt(num1) == SymbolId.Empty)
                  break;
              }

              if (rowData3 == null) {
                rowData3 = ke.StateData.GetRowByIndex(0);
                var numSymbolId1 = rowData3.GetOrDefault<INeedleDataSymbolId>(NeedleDataKind.SymbolId);
                if (numSymbolId1.GetAt(num1) != SymbolId.Empty) {
                  var rowData4 = new KeTile.RowData {
                    RowIndex = rowData3.RowIndex,
                    SymbolId = numSymbolId1.GetAt(num1)
                  };
                  keTile2.RowList.Add(rowData4);
                }
              }

              // rowData7 tracks the last header row added, so the body walk resumes right after it
              // even when the header loop ended on a row it did not add.
              IRowData rowData5 = rowData3;
              IRowData rowData7 = rowData3;
              // Header phase: each row whose cell is REdge, RExtra or LExtra joins the tile with
              // its range marks. Search rows seen here set rowData1; the body phase does not
              // update it.
              while ((rowData5 = ke.StateData.GetNextRow(rowData5)) != null) {
                if (rowData5.RowIndex > toRowIndex)
                  break;
                if (rowData5.IsSearchRow())
                  rowData1 = rowData5;
                var numSymbolId2 = rowData5.GetOrDefault<INeedleDataSymbolId>(NeedleDataKind.SymbolId);
                if (numSymbolId2.GetAt(num1) != SymbolId.REdge && numSymbolId2.GetAt(num1) != SymbolId.RExtra && numSymbolId2.GetAt(num1) != SymbolId.LExtra)
                  break;
                var rowData8 = new KeTile.RowData {
                  RowIndex = rowData5.RowIndex,
                  SymbolId = numSymbolId2.GetAt(num1)
                };
                rowData8.RangeMarkRanges = GetHiddenRanges(rowData5, keTile2.FromNeedle, keTile2.ToNeedle);
                keTile2.RowList.Add(rowData8);
                rowData7 = rowData5;
              }

              rowData5 = rowData7;
              while ((rowData5 = ke.StateData.GetNextRow(rowData5)) != null) {
                if (rowData5.RowIndex > toRowIndex)
                  break;
                var symbolId1 = rowData5.GetOrDefault<INeedleDataSymbolId>(NeedleDataKind.SymbolId);
                // Closing symbols finish the tile at once; a closing Hake row is the tile's last
                // row, whose attributes HakeRangeMarkRanges reads.
                if (symbolId1.GetAt(num1) == SymbolId.Hake || symbolId1.GetAt(num1) == SymbolId.GapPattern || symbolId1.GetAt(num1) == SymbolId.Skip) {
                  if (symbolId1.GetAt(num1) == SymbolId.Hake)
                    keTile2.RowList.Add(new KeTile.RowData { RowIndex = rowData5.RowIndex, SymbolId = SymbolId.Hake, RangeMarkRanges = GetHiddenRanges(rowData5, keTile2.FromNeedle, keTile2.ToNeedle) });
                  var needleRange = new Span<int>(num1, toNeedle - num1 + 1);
                  keTile2.RepeatRowRanges = row.GetRepeatRowSegmentRanges(needleRange).ToList();
                  if (rowData1 != null)
                    keTile2.SearchRowRanges = rowData1.GetSearchRowSegmentRanges(needleRange).ToList();
                  HakeRangeMarkRanges(ke, keTile2);
                  tiles.Add(keTile2);
                  break;
                }

                // Body rows with any other non-Empty symbol join the tile; MarkPattern cells are
                // passed over without ending it.
                if (symbolId1.GetAt(num1) != SymbolId.Empty && symbolId1.GetAt(num1) != SymbolId.MarkPattern) {
                  var rowData9 = new KeTile.RowData {
                    RowIndex = rowData5.RowIndex,
                    SymbolId = symbolId1.GetAt(num1)
                  };
                  rowData9.RangeMarkRanges = GetHiddenRanges(rowData5, keTile2.FromNeedle, keTile2.ToNeedle);
                  keTile2.RowList.Add(rowData9);
                }
                // An Empty cell ends the body. Setting rowData5 to null sends the tile to the
                // store step below, as running off the last row does.
                if (symbolId1.GetAt(num1) == SymbolId.Empty) {
                  rowData5 = null;
                  break;
                }
              }

              // When the loop stops because a row passed toRowIndex, rowData5 stays non-null, so
              // that tile is not stored.
              if (rowData5 == null) {
                var needleRange = new Span<int>(num1, toNeedle - num1 + 1);
                keTile2.RepeatRowRanges = row.GetRepeatRowSegmentRanges(needleRange).ToList();
                if (rowData1 != null)
                  keTile2.SearchRowRanges = rowData1.GetSearchRowSegmentRanges(needleRange).ToList();
                HakeRangeMarkRanges(ke, keTile2);
                tiles.Add(keTile2);
              }
            }
          }
        }
      }

      return tiles;
    }

    /// <summary>
    /// Returns the rear racking of rowIndex minus that of rowIndex - 1. When the previous row has
    /// no such control data, it returns the row's own value. Example: current 3 and previous 1 give
    /// 2; row 0 gives its own value.
    /// </summary>
    public static sbyte GetRelativeRacking(this IKnittingElementData ke, int rowIndex) {
      var rowData1 = ke.StateData.Rows.FirstOrDefault(a => a.RowIndex == rowIndex);
      var rowData2 = ke.StateData.Rows.FirstOrDefault(a => a.RowIndex == rowIndex - 1);
      var controlData1 = (IControlDataRackingRearValue)rowData1?.GetOrDefault(ControlDataKind.RackingRearValue);
      var controlData2 = (IControlDataRackingRearValue)rowData2?.GetOrDefault(ControlDataKind.RackingRearValue);
      int current = controlData1.Value;
      int? num = controlData2 == null ? null : current - controlData2.Value;
      return (sbyte)(num ?? controlData1.Value);
    }

    /// <summary>
    /// Each of these predicates is true only for the SymbolId values it lists.
    /// </summary>
    public static bool IsRepeatColorEdgeSymbol(SymbolId symId)
    {
      return SymbolId.REdge == symId || SymbolId.LEdge == symId || SymbolId.Repeat == symId || SymbolId.Trim == symId;
    }

    public static bool IsNeedleAllocationSymbol(SymbolId symId)
    {
      return SymbolId.ExtendPaletteYarns == symId || SymbolId.ExchangeTwoPaletteYarns == symId || SymbolId.NewNeedleList == symId || SymbolId.NewNeedleListUntilEOF == symId || SymbolId.RForm == symId;
    }

    public static bool IsExecuteRowSymbol(SymbolId symId)
    {
      return SymbolId.Load == symId || SymbolId.ReplaceExecuteRef == symId || SymbolId.Store == symId;
    }

    public static bool IsExecuteRowInsertOrRowOverwriteRef(SymbolId symId)
    {
      return SymbolId.InsertPattern == symId || SymbolId.ExecuteRowOverwriteRef == symId;
    }

    public static bool IsExecuteRowOverwriteRef(SymbolId symId) => SymbolId.ExecuteRowOverwriteRef == symId;

    public static bool IsExecuteRowOverwrite(SymbolId symId) => SymbolId.ReplaceExecuteRef == symId;

    public static bool IsSearchRowNeedleAllocation(SymbolId symId) => SymbolId.SearchRowNeedleAllocation == symId;

    /// <summary>
    /// Fills tile.AttribValues by scanning the symbol cells of the tile's Hake rows. Each Hake row
    /// starts a fresh AttributeValues, so with several Hake rows only the last one's attributes
    /// remain. Callers set SearchRowRanges first, because the colour count reads it.
    /// </summary>
    private static void HakeRangeMarkRanges(IRegionizedKnittingElementData ke, KeTile tile) {
      var hakeRows = (List<IRowData>)[];
      for (var index = 0; index < tile.RowList.Count<KeTile.RowData>(); ++index) {
        if (tile.RowList.ElementAt(index).SymbolId == SymbolId.Hake)
          hakeRows.Add(ke.StateData.GetRowByIndex(tile.RowList.ElementAt(index).RowIndex));
      }

      // The first Hake row is kept apart and supplies the front colour indexes for the
      // FrontAndBack colour count, whichever Hake row is being read.
      var rowData = tile.RowList.FirstOrDefault(a => a.SymbolId == SymbolId.Hake);
      var pairedHakeRow = rowData != null ? ke.StateData.GetRowByIndex(rowData.RowIndex) : null;
      foreach (var row in hakeRows) {
        tile.AttribValues = new KeTile.AttributeValues();
        var nadSymbolId = row.GetOrDefault<INeedleDataSymbolId>(NeedleDataKind.SymbolId);
        var flag1 = false;
        var flag2 = false;
        // Finds the first REdge or LEdge inside the tile span and stops there. The switch below
        // then turns an REdge into InsertionBegin and an LEdge into InsertionEnd; with neither,
        // Side keeps its default.
        for (var needle = tile.FromNeedle; needle <= tile.ToNeedle; ++needle) {
          if (nadSymbolId.GetAt(needle) == SymbolId.REdge) {
            tile.AttribValues.Side = AttribSide.RightSide;
            flag1 = true;
            break;
          }

          if (nadSymbolId.GetAt(needle) == SymbolId.LEdge) {
            tile.AttribValues.Side = AttribSide.LeftSide;
            flag2 = true;
            break;
          }
        }
        switch (flag1 & flag2) {
          case true:
            tile.AttribValues.Side = AttribSide.StartupBegin;
            break;
          case false when flag1:
            tile.AttribValues.Side = AttribSide.InsertionBegin;
            break;
          default:
            if (flag2)
              tile.AttribValues.Side = AttribSide.InsertionEnd;
            break;
        }

        // Every Plus adds FF and every RForm adds RF in needle order, so repeated symbols give
        // repeated entries.
        tile.AttribValues.Directions = [];
        for (var index = tile.FromNeedle; index <= tile.ToNeedle; ++index) {
          if (nadSymbolId.GetAt(index) == SymbolId.Plus)
            tile.AttribValues.Directions.Add(IControlDataEnums.CarriageDirection.FF);
          if (nadSymbolId.GetAt(index) == SymbolId.RForm)
            tile.AttribValues.Directions.Add(IControlDataEnums.CarriageDirection.RF);
        }
        // GaugeIdList stays null until a gauge symbol appears, and each GaugeSet cell appends its
        // number. Example: GaugeSet03 then GaugeSet07 give [3, 7].
        for (var needle = tile.FromNeedle; needle <= tile.ToNeedle; ++needle) {
          var val = GetGaugeId(nadSymbolId.GetAt(needle));
          if (val > 0) {
            if (tile.AttribValues.GaugeIdList == null)
              tile.AttribValues.GaugeIdList = [];
            tile.AttribValues.GaugeIdList.Add(val);
          }
        }
        // The first insertion point in the span sets the layer and later ones are ignored. The
        // Group, ProcessingOrder, PictureSide and RepetitionWidth scans below follow the same
        // first-match rule.
        for (var needle = tile.FromNeedle; needle <= tile.ToNeedle; ++needle) {
          if (nadSymbolId.GetAt(needle) == SymbolId.FrontInsertionPoint) {
            tile.AttribValues.KwLayer = IControlDataEnums.KwLayer.Front;
            break;
          }
          if (nadSymbolId.GetAt(needle) == SymbolId.RearInsertionPoint) {
            tile.AttribValues.KwLayer = IControlDataEnums.KwLayer.Rear;
            break;
          }
        }
        for (var needle = tile.FromNeedle; needle <= tile.ToNeedle; ++needle) {
          if (nadSymbolId.GetAt(needle) == SymbolId.ExchangeTwoPaletteYarns) {
            tile.AttribValues.Group = AttribGroup.Use;
            break;
          }
          if (nadSymbolId.GetAt(needle) == SymbolId.NewNeedleList) {
            tile.AttribValues.Group = AttribGroup.Reserv;
            break;
          }
        }
        // ProcessingOrder defaults to 1 and becomes the first ProcessingOrder symbol's offset from
        // ProcessingOrder00, so ProcessingOrder00 itself gives 0.
        tile.AttribValues.ProcessingOrder = 1;
        for (var needle = tile.FromNeedle; needle <= tile.ToNeedle; ++needle) {
          if (nadSymbolId.GetAt(needle) is >= SymbolId.ProcessingOrder00 and <= SymbolId.ProcessingOrder15) {
            tile.AttribValues.ProcessingOrder = nadSymbolId.GetAt(needle) - SymbolId.ProcessingOrder00;
            break;
          }
        }
        for (var needle = tile.FromNeedle; needle <= tile.ToNeedle; ++needle) {
          if (nadSymbolId.GetAt(needle) == SymbolId.LeftJumpHook) {
            tile.AttribValues.PictureSide = JacquardPictureSide.Front;
            break;
          }
          if (nadSymbolId.GetAt(needle) == SymbolId.RightJumpHook) {
            tile.AttribValues.PictureSide = JacquardPictureSide.Back;
            break;
          }
          if (nadSymbolId.GetAt(needle) == SymbolId.LeftRightJumpHook) {
            tile.AttribValues.PictureSide = JacquardPictureSide.FrontAndBack;
            break;
          }
        }
        // ColorCount stays 1 unless the element tiles in Row1Row2RowBased mode and the tile has
        // search ranges.
        tile.AttribValues.ColorCount = 1;
        if (ke.DldTilingMode == DldTilingMode.Row1Row2RowBased && tile.SearchRowRanges != null) {
          var pictureSide = tile.AttribValues.PictureSide;
          // FrontAndBack counts the distinct front colour indexes of the first Hake row across the
          // tile span; otherwise the search ranges supply the count.
          if (pictureSide == JacquardPictureSide.FrontAndBack && pairedHakeRow != null) {
            var hashSet = (HashSet<Key16>)[];
            var nadColorIndexFront = pairedHakeRow.GetOrDefault<INeedleDataColorIndexFront>(NeedleDataKind.ColorIndexesFront);
            for (var needle = tile.FromNeedle; needle <= tile.ToNeedle; ++needle) {
              var flag3 = hashSet.Add(nadColorIndexFront.GetAt(needle));
            }
            tile.AttribValues.ColorCount = hashSet.Count;
          } else
            tile.AttribValues.ColorCount = tile.SearchRowRanges.GetDldTileColorCount();
        }
        // These three scans run from FromNeedle to the end of the row, not to ToNeedle. Each
        // counter starts at 1, so the first ExchangeTwoPaletteYarns or ExtendPaletteYarns cell
        // lifts it to 2 and stops the scan before that cell is checked further.
        var nadNeedleAlluc = nadSymbolId.Length;
        var num1 = 1;
        for (var needle = tile.FromNeedle; needle < nadNeedleAlluc; ++needle) {
          if (SymbolId.ExchangeTwoPaletteYarns == nadSymbolId.GetAt(needle) || SymbolId.ExtendPaletteYarns == nadSymbolId.GetAt(needle))
            ++num1;
          if (1 < num1)
            break;
          // Comparison flags combine with OR, and a null Comparison takes the flag alone. Example:
          // CompareList then CompareNot give List | NotOneColor.
          if (SymbolId.CompareList == nadSymbolId.GetAt(needle))
            tile.AttribValues.Comparison = tile.AttribValues.Comparison is not CompareAttribut ? CompareAttribut.List : tile.AttribValues.Comparison.Value | CompareAttribut.List;
          if (SymbolId.Compare == nadSymbolId.GetAt(needle))
            tile.AttribValues.Comparison = tile.AttribValues.Comparison is not CompareAttribut ? CompareAttribut.SingleColor : tile.AttribValues.Comparison.Value | CompareAttribut.SingleColor;
          if (SymbolId.CompareNot == nadSymbolId.GetAt(needle))
            tile.AttribValues.Comparison = tile.AttribValues.Comparison is not CompareAttribut ? CompareAttribut.NotOneColor : tile.AttribValues.Comparison.Value | CompareAttribut.NotOneColor;
        }
        var num2 = 1;
        for (var needle = tile.FromNeedle; needle < nadNeedleAlluc; ++needle) {
          if (SymbolId.ExchangeTwoPaletteYarns == nadSymbolId.GetAt(needle) || SymbolId.ExtendPaletteYarns == nadSymbolId.GetAt(needle))
            ++num2;
          if (1 < num2)
            break;
          // CompareAttributValue is the first CompareEqual symbol's offset from CompareEqual0, so
          // CompareEqual0 gives 0.
          if (SymbolId.CompareEqual0 <= nadSymbolId.GetAt(needle) && nadSymbolId.GetAt(needle) <= SymbolId.CompareEqual15) {
            tile.AttribValues.CompareAttributValue = nadSymbolId.GetAt(needle) - SymbolId.CompareEqual0;
            break;
          }
        }
        var num3 = 1;
        for (var needle = tile.FromNeedle; needle < nadNeedleAlluc; ++needle) {
          if (SymbolId.ExchangeTwoPaletteYarns == nadSymbolId.GetAt(needle) || SymbolId.ExtendPaletteYarns == nadSymbolId.GetAt(needle))
            ++num3;
          if (1 < num3)
            break;
          // The first LeftActive or RightActive cell before the palette limit picks the side.
          if (nadSymbolId.GetAt(needle) == SymbolId.LeftActive) {
            tile.AttribValues.FrontsPictureSide = PictureSide.FrontSide;
            break;
          }
          if (nadSymbolId.GetAt(needle) == SymbolId.RightActive) {
            tile.AttribValues.FrontsPictureSide = PictureSide.BackSide;
            break;
          }
        }
        // Any Repeat cell in the span marks the tile as an extra row.
        for (var needle = tile.FromNeedle; needle <= tile.ToNeedle; ++needle) {
          if (nadSymbolId.GetAt(needle) == SymbolId.Repeat) {
            tile.AttribValues.IsExtraRow = true;
            break;
          }
        }
        for (var needle = tile.FromNeedle; needle <= tile.ToNeedle; ++needle) {
          // RepetitionWidth is the offset from _IRepetitionWidth1, so _IRepetitionWidth1 itself
          // gives 0.
          if (nadSymbolId.GetAt(needle) is >= SymbolId._IRepetitionWidth1 and <= SymbolId._IRepetitionWidth15) {
            tile.AttribValues.RepetitionWidth = nadSymbolId.GetAt(needle) - SymbolId._IRepetitionWidth1;
            break;
          }
        }
      }
    }

    /// <summary>
    /// Splits the row's range marks from fromNeedle through toNeedle into runs of equal non-Empty
    /// marks. Attribute, tile and search rows give null, and so does a span with no non-Empty mark.
    /// Example: marks Empty, Empty, A, A, B, Empty over needles 0 to 5 give items 2-3 A and 4-4 B.
    /// </summary>
    private static List<KeTile.NeedleRangeMarkItem> GetHiddenRanges(IRowData row, int fromNeedle, int toNeedle) {
      if (row.IsAttributeRow() || row.IsTileRow() || row.IsSearchRow())
        return null;
      var flag1 = false;
      var flag2 = false;
      var num = fromNeedle;
      var rangeMark1 = row.GetOrDefault<INeedleDataRangeMarks>(NeedleDataKind.NeedleRangeMarks);
      var needleItemList = (List<KeTile.NeedleRangeMarkItem>)[];
      // flag2 means a run is open. A non-Empty first cell opens a run at fromNeedle; an Empty
      // first cell leaves rangeMark2 Empty, so later Empty cells are skipped as equal.
      var rangeMark2 = rangeMark1.GetAt(fromNeedle);
      if (rangeMark2 != NeedleRangeMark.Empty) {
        flag2 = true;
        num = fromNeedle;
        rangeMark2 = rangeMark1.GetAt(fromNeedle);
      }
      for (var index = fromNeedle; index <= toNeedle; ++index) {
        if (rangeMark1.GetAt(index) == rangeMark2)
          continue;
        // A change while no run is open can only be to a non-Empty mark, and it opens a run here.
        if (!flag2)
        {
          flag2 = true;
          num = index;
          rangeMark2 = rangeMark1.GetAt(index);
        }
        else
        {
          // A change inside a run closes that run at index - 1. A non-Empty new mark opens the
          // next run at index at once; an Empty one closes without opening.
          var needleRangeMarkItem = new KeTile.NeedleRangeMarkItem {
            FromNeedle = num,
            ToNeedle = index - 1,
            RangeMark = rangeMark2
          };
          if (rangeMark2 != NeedleRangeMark.Empty)
            needleItemList.Add(needleRangeMarkItem);
          if (rangeMark1.GetAt(index) != rangeMark2 && rangeMark1.GetAt(index) != NeedleRangeMark.Empty)
          {
            rangeMark2 = rangeMark1.GetAt(index);
            num = index;
          }
          else
          {
            flag2 = false;
            rangeMark2 = NeedleRangeMark.Empty;
          }
          flag1 = true;
        }
      }
      // A run still open at the end closes at toNeedle.
      if (flag2) {
        var needleRangeMarkItem = new KeTile.NeedleRangeMarkItem {
          FromNeedle = num,
          ToNeedle = toNeedle,
          RangeMark = rangeMark2
        };
        if (rangeMark2 != NeedleRangeMark.Empty)
          needleItemList.Add(needleRangeMarkItem);
        flag1 = true;
      }
      // flag1 records that at least one item was made; when none was, null is returned rather than
      // an empty list.
      return flag1 ? needleItemList : null;
    }

    /// <summary>
    /// Maps GaugeSet01 to GaugeSet34 onto 1 to 34. Any other symbol gives 0, which
    /// HakeRangeMarkRanges treats as no gauge.
    /// </summary>
    private static int GetGaugeId(SymbolId symId)
    {
      switch (symId) {
        case SymbolId.GaugeSet01:
          return 1;
        case SymbolId.GaugeSet02:
          return 2;
        case SymbolId.GaugeSet03:
          return 3;
        case SymbolId.GaugeSet04:
          return 4;
        case SymbolId.GaugeSet05:
          return 5;
        case SymbolId.GaugeSet06:
          return 6;
        case SymbolId.GaugeSet07:
          return 7;
        case SymbolId.GaugeSet08:
          return 8;
        case SymbolId.GaugeSet09:
          return 9;
        case SymbolId.GaugeSet10:
          return 10;
        case SymbolId.GaugeSet11:
          return 11;
        case SymbolId.GaugeSet12:
          return 12;
        case SymbolId.GaugeSet13:
          return 13;
        case SymbolId.GaugeSet14:
          return 14;
        case SymbolId.GaugeSet15:
          return 15;
        case SymbolId.GaugeSet16:
          return 16;
        case SymbolId.GaugeSet17:
          return 17;
        case SymbolId.GaugeSet18:
          return 18;
        case SymbolId.GaugeSet19:
          return 19;
        case SymbolId.GaugeSet20:
          return 20;
        case SymbolId.GaugeSet21:
          return 21;
        case SymbolId.GaugeSet22:
          return 22;
        case SymbolId.GaugeSet23:
          return 23;
        case SymbolId.GaugeSet24:
          return 24;
        case SymbolId.GaugeSet25:
          return 25;
        case SymbolId.GaugeSet26:
          return 26;
        case SymbolId.GaugeSet27:
          return 27;
        case SymbolId.GaugeSet28:
          return 28;
        case SymbolId.GaugeSet29:
          return 29;
        case SymbolId.GaugeSet30:
          return 30;
        case SymbolId.GaugeSet31:
          return 31;
        case SymbolId.GaugeSet32:
          return 32;
        case SymbolId.GaugeSet33:
          return 33;
        case SymbolId.GaugeSet34:
          return 34;
        default:
          return 0;
      }
    }
  }
}
