/*
 * Extension and helper methods for row control data, needle data and pattern masks held as arrays
 * of BitArray rows indexed first by row and then by needle. Control data objects are created
 * through the dependency injection factory and compared either by reference or by their values.
 * The mask helpers scan rows top to bottom: the bounds checks clamp or test indices, the neighbour
 * test looks at the four adjacent cells, and the knitting cleanup repeatedly calls the neighbour
 * test until no marked cell touches a knitted one. No state is shared between calls: the mapping
 * property builds a new dictionary each time and the array helpers work only on the arrays they
 * are given.
 */
#region

using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Infrastructure;
using DependencyInjectionFactory = Lanvemex.DependencyInjectionFactory;

#endregion

namespace Vision
{
  internal static class Extensions
  {
    #region Fields

    /// <summary>
    /// Maps needle data kinds to the drawing attribute kinds of the same name, with seven entries.
    /// Each read builds a new dictionary, so a caller may add or remove entries without affecting
    /// other callers, at the cost of an allocation per access.
    /// </summary>
    internal static Dictionary<NeedleDataKind, DrawingAttributeKind> NEEDLEATTRIBUTEMAPPING
    {
      get
      {
        var mapping = new Dictionary<NeedleDataKind, DrawingAttributeKind>();
        mapping.Add(NeedleDataKind.BACKGROUNDPATTERN, DrawingAttributeKind.BACKGROUNDPATTERN);
        mapping.Add(NeedleDataKind.DRAWINGSTRUCKPATTERN, DrawingAttributeKind.DRAWINGSTRUCKPATTERN);
        mapping.Add(NeedleDataKind.DRAWINGLIFTINGPATTERN, DrawingAttributeKind.DRAWINGLIFTINGPATTERN);
        mapping.Add(NeedleDataKind.PLACINGPATTERN, DrawingAttributeKind.PLACINGPATTERN);
        mapping.Add(NeedleDataKind.INCREASEDECREASEPATTERN, DrawingAttributeKind.INCREASEDECREASEPATTERN);
        mapping.Add(NeedleDataKind.EMPTY1, DrawingAttributeKind.EMPTY1);
        mapping.Add(NeedleDataKind.EMPTY2, DrawingAttributeKind.EMPTY2);

        return mapping;
      }
    }

    #endregion

    // ######################################################################

    #region Methods

    /// <summary>
    /// Compares the given control data based by performing a reference check or a deep control data comparison.
    /// </summary>
    /// <param name="firstControlData">The first control data.</param>
    /// <param name="secondControlData">The second control data.</param>
    /// <param name="onlyReferenceCheck">if set to <c>true</c> only a reference check is performed, otherwise a deep control data comparison is done.</param>
    /// <returns>
    ///   <c>true</c> of the given control data are equal and <c>false</c> if not.
    /// </returns>
    internal static bool HasEqualControlData(this IControlDataBase firstControlData, IControlDataBase secondControlData, bool onlyReferenceCheck)
    {
      // In reference mode a null on either side counts as unequal, so two nulls give false here,
      // unlike the value mode below.
      if (onlyReferenceCheck)
      {
        if (firstControlData == null ||
            secondControlData == null)
        {
          return false;
        }

        return firstControlData == secondControlData;
      }

      // In value mode two nulls count as equal, while a null first value with a non-null second
      // gives false.
      if (firstControlData == null)
      {
        return secondControlData == null;
      }

      // Content items are compared with the content comparison, called on the second value with
      // the first cast to its content interface. All other kinds use the general control data
      // value comparison.
      if (firstControlData.IsContentCdi())
      {
        return secondControlData.HasTheSameContentValues(firstControlData as IControlDataContent);
      }

      return firstControlData.HasTheSameControlDataValues(secondControlData);
    }

    /// <summary>
    /// Determines whether the row has chosen blocked control data.
    /// </summary>
    /// <param name="rowState">State of the row.</param>
    /// <param name="controlDataKind">Kind of the control data.</param>
    /// <returns>
    /// <c>true</c> if chosen control data kind is blocked; otherwise <c>false</c>.
    /// </returns>
    internal static bool HasBlockedControlData(this IRowData rowState, ControlDataKind controlDataKind)
    {
      // A kind is blocked when the row does not allow content selection and the kind is one of the
      // row's changeable content kinds. It is also blocked when the row's lifting pattern needle
      // selection disallows control rows for content, whatever the kind.
      if (!rowState.IsAllowedForSelectionKind(SelectionKind.Content))
      {
        if (rowState.ChangeableControlDataKinds[SelectionKind.Content].ToList().Find(kind => kind == controlDataKind) == controlDataKind)
        {
          return true;
        }
      }
      if (rowState.GetOrDefault<INeedleDataSelection>(NeedleDataKind.LIFTINGPATTERN).IsNotAllowedForControlRows(SelectionKind.Content))
      {
        return true;
      }

      return false;
    }

    /// <summary>
    /// Builds a needle data entry of the given kind and range start. A to of -1 is the sentinel for
    /// "no end given", so To keeps the value NeedleData starts with.
    /// </summary>
    internal static NeedleData AsNeedleData(this NeedleDataKind needleDataKind, bool active, int from, int to = -1)
    {
      var needleData = new NeedleData();
      needleData.DataKind = needleDataKind;
      needleData.Active = active;
      needleData.From = from;

      if (to != -1)
      {
        needleData.To = to;
      }

      return needleData;
    }

    /// <summary>
    /// Works in place on both arrays, which must have matching shapes. Each pass clears one marked
    /// cell that has a set neighbour in the knitted array, from both arrays, so the knitted area
    /// shrinks and new cells can lose their neighbours. The while condition repeats the full search
    /// until no marked cell touches a knitted one.
    /// </summary>
    internal static void MarkAllBlockedPatternsDuringKnittingAsUnchanged(BitArray[] twodimArrayPatternDataDuringKnitting, BitArray[] twoDimArrayPatternDataKnitted)
    {
      while (AssertIfPatternDataDuringKnittingIsEmptyAfterProcessIndependent(twodimArrayPatternDataDuringKnitting, twoDimArrayPatternDataKnitted))
      {
        for (int patternDataKnittingRowCounter = 0; patternDataKnittingRowCounter < twodimArrayPatternDataDuringKnitting.Length; patternDataKnittingRowCounter++)
        {
          // Rows without any set bit are skipped before the per-needle scan.
          bool? containsAny = twodimArrayPatternDataDuringKnitting[patternDataKnittingRowCounter].Cast<bool>().Contains(true);

          if (containsAny.HasValue && containsAny.Value)
          {
            for (int patternDataKnittingCounter = 0; patternDataKnittingCounter < twodimArrayPatternDataDuringKnitting[patternDataKnittingRowCounter].Count; patternDataKnittingCounter++)
            {
              if (twodimArrayPatternDataDuringKnitting[patternDataKnittingRowCounter].Get(patternDataKnittingCounter))
              {
                // Only the first marked needle in a row that touches a knitted cell is handled per
                // pass.
                if (AssertIfHasNeighbours(twoDimArrayPatternDataKnitted, patternDataKnittingRowCounter, patternDataKnittingCounter))
                {
                  twodimArrayPatternDataDuringKnitting[patternDataKnittingRowCounter].Set(patternDataKnittingCounter, false);
                  twoDimArrayPatternDataKnitted[patternDataKnittingRowCounter].Set(patternDataKnittingCounter, false);

                  // Resetting the row counter and leaving the needle loop sends the scan back up
                  // the array, because clearing a cell can change which other cells still have
                  // knitted neighbours.
                  patternDataKnittingRowCounter = 0;
                  break;
                }
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Creates a read-write control data object of the requested kind from the dependency injection
    /// factory and stores the given value in it. Kinds not listed here give null, so callers must
    /// handle a null result.
    /// </summary>
    internal static IControlDataBase GetControlDataFor(ControlDataKind controlDataKind, int value)
    {
      if (controlDataKind == ControlDataKind.StitchLengthFront)
      {
        var slf = DependencyInjectionFactory.GetInstance<IControlDataStitchLengthFrontRw>();
        // Byte-sized kinds go through ToByte and word-sized ones through ToUShort, so the range
        // handling of out-of-range values is that of those conversions.
        slf.SetValueAsByte(value.ToByte());
        return slf;
      }
      if (controlDataKind == ControlDataKind.StitchLengthRear)
      {
        var sld = DependencyInjectionFactory.GetInstance<IControlDataStitchLengthRearRw>();
        sld.SetValueAsByte(value.ToByte());
        return sld;
      }
      if (controlDataKind == ControlDataKind.StitchLengthSecondFront)
      {
        var sdd = DependencyInjectionFactory.GetInstance<IControlDataStitchLengthSecondFrontRw>();
        sdd.SetValueAsByte(value.ToByte());
        return sdd;
      }
      if (controlDataKind == ControlDataKind.StitchLengthSecondRear)
      {
        var sldsd = DependencyInjectionFactory.GetInstance<IControlDataStitchLengthSecondRearRw>();
        sldsd.SetValueAsByte(value.ToByte());
        return sldsd;
      }
      if (controlDataKind == ControlDataKind.CarriageSpeed)
      {
        var cgs = DependencyInjectionFactory.GetInstance<IControlDataCarriageSpeedRw>();
        cgs.SetValue(value.ToUShort());
        return cgs;
      }
      if (controlDataKind == ControlDataKind.TakeDownMain)
      {
        var tdm = DependencyInjectionFactory.GetInstance<IControlDataTakeDownMainRw>();
        // TakeDownMain uses a plain cast rather than ToUShort. Without checked arithmetic enabled
        // in the build, a cast keeps only the low 16 bits, so 70000 is stored as 4464.
        tdm.SetValue((ushort)value);
        return tdm;
      }
      if (controlDataKind == ControlDataKind.TakeDownAuxiliary)
      {
        var tda = DependencyInjectionFactory.GetInstance<IControlDataTakeDownAuxiliaryRw>();
        tda.SetValueAsByte(value.ToByte());
        return tda;
      }
      if (controlDataKind == ControlDataKind.Yci)
      {
        var ycsd = DependencyInjectionFactory.GetInstance<IControlDataYciRw>();
        ycsd.SetValue(value.ToUShort());
        return ycsd;
      }
      if (controlDataKind == ControlDataKind.Ydi)
      {
        var ydi = DependencyInjectionFactory.GetInstance<IControlDataYdiRw>();
        ydi.SetValue(value.ToUShort());
        return ydi;
      }
      if (controlDataKind == ControlDataKind.Ypi)
      {
        var ypi = DependencyInjectionFactory.GetInstance<IControlDataYpiRw>();
        ypi.SetValue(value.ToUShort());
        return ypi;
      }
      if (controlDataKind == ControlDataKind.ReclaimingFront)
      {
        var ra = DependencyInjectionFactory.GetInstance<IControlDataReclaimingFrontRw>();
        ra.SetValueAsByte(value.ToByte());
        return ra;
      }
      if (controlDataKind == ControlDataKind.ReclaimingRear)
      {
        var rbh = DependencyInjectionFactory.GetInstance<IControlDataReclaimingRearRw>();
        rbh.SetValueAsByte(value.ToByte());
        return rbh;
      }
      if (controlDataKind == ControlDataKind.SintralFunction)
      {
        var sf = DependencyInjectionFactory.GetInstance<IControlDataSintralFunctionRw>();
        sf.SetValueAsByte(value.ToByte());
        return sf;
      }
      if (controlDataKind == ControlDataKind.RackingRearValue)
      {
        var rackingRearValue = DependencyInjectionFactory.GetInstance<IControlDataRackingRearValueRw>();
        // The racking values are signed bytes set by a plain cast. Without checked arithmetic
        // enabled in the build, 200 is stored as -56 and -1 stays -1.
        rackingRearValue.SetValue((sbyte)value);
        return rackingRearValue;
      }
      if (controlDataKind == ControlDataKind.RackingRearType)
      {
        var rt = DependencyInjectionFactory.GetInstance<IControlDataRackingRearTypeRw>();
        // The integer is cast straight to the racking type enum, so a number with no named member
        // is stored as is.
        rt.SetValue((Lanvemex.Components.Data.PatternData.State.IControlDataEnums.RackingType)value);
        return rt;
      }
      if (controlDataKind == ControlDataKind.RackingAdditionalFrontValue)
      {
        var sdb = DependencyInjectionFactory.GetInstance<IControlDataRackingAdditionalFrontValueRw>();
        sdb.SetValue((sbyte)value);
        return sdb;
      }
      if (controlDataKind == ControlDataKind.RackingAdditionalRearValue)
      {
        var rackingAdditionalFrontMoveRight = DependencyInjectionFactory.GetInstance<IControlDataRackingAdditionalRearValueRw>();
        rackingAdditionalFrontMoveRight.SetValue((sbyte)value);
        return rackingAdditionalFrontMoveRight;
      }
      if (controlDataKind == ControlDataKind.RackingAdditionalLeftValue)
      {
        var rotrc = DependencyInjectionFactory.GetInstance<IControlDataRackingAdditionalLeftValueRw>();
        rotrc.SetValue((sbyte)value);
        return rotrc;
      }
      if (controlDataKind == ControlDataKind.RackingAdditionalRightValue)
      {
        var mfrd = DependencyInjectionFactory.GetInstance<IControlDataRackingAdditionalRightValueRw>();
        mfrd.SetValue((sbyte)value);
        return mfrd;
      }
      if (controlDataKind == ControlDataKind.Cycles)
      {
        var sic = DependencyInjectionFactory.GetInstance<IControlDataCyclesRw>();
        sic.SetValue(value.ToUShort());
        return sic;
      }
      if (controlDataKind == ControlDataKind.RowRangeMarks)
      {
        var irrm = DependencyInjectionFactory.GetInstance<IControlDataRowRangeMarksRw>();
        irrm.SetValue(value.ToUShort());
        return irrm;
      }
      if (controlDataKind == ControlDataKind.SintralPrint)
      {
        var sp = DependencyInjectionFactory.GetInstance<IControlDataSintralPrintRw>();
        sp.SetValueAsByte(value.ToByte());
        return sp;
      }
      return null;
    }

    /// <summary>
    /// Gets the height and width from the given two dimensional boolean array.
    /// </summary>
    /// <param name="twoDArray">The two dimensional BitArray.</param>
    /// <param name="height">The height.</param>
    /// <param name="width">The width.</param>
    /// <param name="counter">The counter.</param>
    internal static void GetHeightAndWidthTwodim(BitArray[] twoDArray, out int height, out int width, out int counter)
    {
      // Starts the minima at int.MaxValue, so an array with no set bit returns int.MaxValue for
      // height and width and 0 for counter.
      height = int.MaxValue;
      counter = 0;
      width = int.MaxValue;

      for (int rowState = 0; rowState < twoDArray.Length; rowState++)
      {
        // The row index is clamped to the array bounds before it is used.
        bool? outer = AssertIfCounterIsGreaterThanMultiDimOrLessZero(twoDArray, ref rowState);

        bool? containsAny = twoDArray[rowState].Cast<bool>().Contains(true);

        if (containsAny.HasValue && containsAny.Value)
        {
          // Only the first set needle of each row is considered, hence the break. Example: rows
          // 000, 010, 001 give height 1 (first marked row), counter 2 (last marked row) and width
          // 1 (the smaller of the first-set needles 1 and 2).
          for (int needleInfo = 0; needleInfo < twoDArray[rowState].Count; needleInfo++)
          {
            // Clamps the needle index into the row's bounds before the bit is read.
            bool? outer1 = AssertIfGreatorOrLessThanRowDifferentMarker(twoDArray, rowState, ref needleInfo);
            if (twoDArray[rowState].Get(needleInfo))
            {
              height = Math.Min(rowState, height);
              counter = Math.Max(rowState, counter);
              width = Math.Min(needleInfo, width);
              break;
            }
          }
        }
      }
    }

    /// <summary>
    /// Gives the same results as GetHeightAndWidthTwodim, except that an array with no set bit
    /// returns 0 for height, width and counter instead of int.MaxValue.
    /// </summary>
    internal static void GetHeightAndWidthTwodimWithOverload(BitArray[] twoDArray, out int height, out int width, out int counter)
    {
      height = 0;
      counter = 0;
      width = 0;
      bool anyFound = false;

      for (int rowState = 0; rowState < twoDArray.Length; rowState++)
      {
        bool? outer = AssertIfCounterIsGreaterThanMultiDimOrLessZero(twoDArray, ref rowState);

        bool? containsAny = twoDArray[rowState].Cast<bool>().Contains(true);

        if (containsAny.HasValue && containsAny.Value)
        {
          for (int needleInfo = 0; needleInfo < twoDArray[rowState].Count; needleInfo++)
          {
            bool? outer1 = AssertIfGreatorOrLessThanRowDifferentMarker(twoDArray, rowState, ref needleInfo);
            if (twoDArray[rowState].Get(needleInfo))
            {
              // The first set bit found seeds the minima, since starting them at 0 would keep them
              // at 0 for good.
              if (!anyFound)
              {
                height = rowState;
                width = needleInfo;
                anyFound = true;
              }
              height = Math.Min(rowState, height);
              width = Math.Min(needleInfo, width);

              // Counter tracks the last row holding a set bit. For rows 000, 100, 010 the result
              // is height 1, width 0 and counter 2.
              counter = Math.Max(rowState, counter);
              break;
            }
          }
        }
      }
    }

    /// <summary>
    /// Gets the drawing attribute backed by the given needledata.
    /// </summary>
    /// <param name="drawingAttributeKind">Drawing attribute.</param>
    /// <returns>The corresponding needledata kind</returns>
    internal static NeedleDataKind? GetNeedleDataKind(this DrawingAttributeKind drawingAttributeKind)
    {
      // Maps ten drawing attribute kinds to the needle data kinds of the same name, which is a
      // wider set than NEEDLEATTRIBUTEMAPPING covers, for example KNITAREA and WISHBONE. Any other
      // attribute gives null.
      if (drawingAttributeKind == DrawingAttributeKind.KNITAREA)
      {
        return NeedleDataKind.KNITAREA;
      }
      if (drawingAttributeKind == DrawingAttributeKind.BACKGROUNDPATTERN)
      {
        return NeedleDataKind.BACKGROUNDPATTERN;
      }
      if (drawingAttributeKind == DrawingAttributeKind.DRAWINGSTRUCKPATTERN)
      {
        return NeedleDataKind.DRAWINGSTRUCKPATTERN;
      }
      if (drawingAttributeKind == DrawingAttributeKind.DRAWINGLIFTINGPATTERN)
      {
        return NeedleDataKind.DRAWINGLIFTINGPATTERN;
      }
      if (drawingAttributeKind == DrawingAttributeKind.PLACINGPATTERN)
      {
        return NeedleDataKind.PLACINGPATTERN;
      }
      if (drawingAttributeKind == DrawingAttributeKind.INCREASEDECREASEPATTERN)
      {
        return NeedleDataKind.INCREASEDECREASEPATTERN;
      }
      if (drawingAttributeKind == DrawingAttributeKind.LIFTINGPATTERN)
      {
        return NeedleDataKind.LIFTINGPATTERN;
      }
      if (drawingAttributeKind == DrawingAttributeKind.WISHBONE)
      {
        return NeedleDataKind.WISHBONE;
      }
      if (drawingAttributeKind == DrawingAttributeKind.RESCUE)
      {
        return NeedleDataKind.RESCUE;
      }
      if (drawingAttributeKind == DrawingAttributeKind.AUXILIARYP1)
      {
        return NeedleDataKind.AUXILIARYP1;
      }
      // no specific needledata definition found
      return null;
    }

    /// <summary>
    /// Marks lifting pattern of a two dimensional BitArray as not enabled.
    /// </summary>
    /// <param name="matrixToBeAdjusted">The matrix to be adjusted.</param>
    /// <param name="controlRowStart">The control row start.</param>
    /// <param name="controlRowEnd">The control row end.</param>
    internal static void SetLiftingPatternToDisabled(ref BitArray[] matrixToBeAdjusted, int controlRowStart, int controlRowEnd)
    {
      // The range is inclusive of controlRowEnd, and both bounds must lie within the array or the
      // indexer throws. Not flips every bit of the row in place and returns the same BitArray, so
      // set bits become cleared and cleared bits become set. Running this twice over the same
      // range restores the original rows.
      for (int rout = controlRowStart; rout < controlRowEnd + 1; rout++)
      {
        matrixToBeAdjusted[rout] = matrixToBeAdjusted[rout].Not();
      }
    }

    /// <summary>
    /// Loop condition for MarkAllBlockedPatternsDuringKnittingAsUnchanged. Returns true as soon as
    /// one set bit in the during-knitting array has a set neighbour in the knitted array, and false
    /// when none does, including for an empty array.
    /// </summary>
    internal static bool AssertIfPatternDataDuringKnittingIsEmptyAfterProcessIndependent(BitArray[] patternDataDuringKnitting, BitArray[] patternDataDuringKnittingKnitted)
    {
      bool returnValue = false;

      // The verbatim @ prefix has no effect here because the name is not a keyword.
      for (int i = 0; i < @patternDataDuringKnitting.Length; i++)
      {
        bool? containsAny = patternDataDuringKnitting[i].Cast<bool>().Contains(true);

        if (!containsAny.HasValue || !containsAny.Value)
        {
          continue;
        }
        for (int j = 0; j < patternDataDuringKnitting[i].Count; j++)
        {
          if (!patternDataDuringKnitting[i].Get(j))
          {
            continue;
          }
          // The two breaks stop the search at the first match, since only a yes or no answer is
          // needed.
          if (AssertIfHasNeighbours(patternDataDuringKnittingKnitted, i, j))
          {
            returnValue = true;
            break;
          }
        }
        if (returnValue)
        {
          break;
        }
      }

      return returnValue;
    }

    /// <summary>
    /// Checks the right, left, lower (next row) and upper (previous row) neighbours in that order
    /// and stops at the first set one. Indices are clamped at the edges, so at an edge the cell
    /// itself is checked in place of the missing neighbour. Example: in a row of 5 needles, needle
    /// 4 checks needle 4 again as its right neighbour. The row index must be valid, and the
    /// adjacent rows must be at least as long as the needle index, or Get throws.
    /// </summary>
    internal static bool AssertIfHasNeighbours(IReadOnlyList<BitArray> patternDataKnitted, int patternDataKnittingRowCounter, int patternDataKnittingCounter)
    {
      var searchedPos = new Position<int>(Math.Min(patternDataKnitted[patternDataKnittingRowCounter].Count - 1, patternDataKnittingCounter + 1), patternDataKnittingRowCounter);
      var kk = patternDataKnitted[searchedPos.Y].Get(searchedPos.X);

      if (!kk)
      {
        searchedPos = new Position<int>(Math.Max(0, patternDataKnittingCounter - 1), patternDataKnittingRowCounter);
        kk = patternDataKnitted[searchedPos.Y].Get(searchedPos.X);
      }

      if (!kk)
      {
        searchedPos = new Position<int>(patternDataKnittingCounter, Math.Min(patternDataKnitted.Count - 1, patternDataKnittingRowCounter + 1));
        kk = patternDataKnitted[searchedPos.Y].Get(searchedPos.X);
      }

      if (!kk)
      {
        searchedPos = new Position<int>(patternDataKnittingCounter, Math.Max(0, patternDataKnittingRowCounter - 1));
        kk = patternDataKnitted[searchedPos.Y].Get(searchedPos.X);
      }

      return kk;
    }

    /// <summary>
    /// Resets every control data kind that the row lists as changeable for content selection back
    /// through the row itself.
    /// </summary>
    internal static void ResetLiftingPattern(IRowData rowState)
    {
      foreach (ControlDataKind kind in rowState.ChangeableControlDataKinds[SelectionKind.Content])
      {
        rowState.ResetControlData(kind, SelectionKind.Content);
      }
    }

    /// <summary>
    /// Asserts if selected row is greater or less than the given different markers in twodimensional boolean array.
    /// </summary>
    /// <param name="twoDimensionalBitArray">A two dimensional boolean array.</param>
    /// <param name="controlRowCounter">The control row counter.</param>
    /// <param name="indexCounter">The control row index counter</param>
    /// <returns>
    /// A boolean value.
    /// </returns>
    internal static bool AssertIfGreatorOrLessThanRowDifferentMarker(BitArray[] twoDimensionalBitArray, int controlRowCounter, ref int indexCounter)
    {
      // Clamps a needle index into the range 0 to Count - 1 of the given row and returns true when
      // it had to change it. For an empty row an index of 0 becomes -1, so the clamped value is
      // not always a valid index.
      if (twoDimensionalBitArray[controlRowCounter].Count <= indexCounter)
      {
        indexCounter = twoDimensionalBitArray[controlRowCounter].Count - 1;
        return true;
      }
      if (indexCounter < 0)
      {
        indexCounter = 0;
        return true;
      }

      return false;
    }

    /// <summary>
    /// Asserts if selected row is greater or less than the given different markers in twodimensional boolean array.
    /// </summary>
    /// <param name="twoDimensionalBitArray">A two dimensional boolean array.</param>
    /// <param name="controlRowCounter">The control row counter.</param>
    /// <param name="indexCounter">The control row index counter</param>
    /// <returns>
    /// A boolean value.
    /// </returns>
    internal static bool AssertIfGreatorOrLessThanRowDifferentMarker(bool[][] twoDimensionalBitArray, int controlRowCounter, ref int indexCounter)
    {
      // Same clamp as the BitArray overload, applied to a row of a jagged bool array and using its
      // Length.
      if (twoDimensionalBitArray[controlRowCounter].Length <= indexCounter)
      {
        indexCounter = twoDimensionalBitArray[controlRowCounter].Length - 1;
        return true;
      }
      if (indexCounter < 0)
      {
        indexCounter = 0;
        return true;
      }

      return false;
    }

    /// <summary>
    /// Asserts if value is grater than count of the array, assigns count -1 or 0.
    /// </summary>
    /// <param name="twoDimensionalBitArray">A two dimensional boolean array.</param>
    /// <param name="controlRowCounter">The control row counter.</param>
    /// <returns>A boolean value</returns>
    internal static bool AssertIfCounterIsGreaterThanMultiDimOrLessZero(BitArray[] twoDimensionalBitArray, ref int controlRowCounter)
    {
      // Clamps a row index into the range 0 to Length - 1 and returns true when it changed it. For
      // an empty array an index of 0 becomes -1.
      if (twoDimensionalBitArray.Length <= controlRowCounter)
      {
        controlRowCounter = twoDimensionalBitArray.Length - 1;
        return true;
      }
      if (controlRowCounter < 0)
      {
        controlRowCounter = 0;
        return true;
      }

      return false;
    }

    /// <summary>
    /// Asserts if value is grater than count of the array, assigns count -1 or 0.
    /// </summary>
    /// <param name="twoDimensionalBitArray">A two dimensional boolean array.</param>
    /// <param name="controlRowCounter">The control row counter.</param>
    /// <returns>A boolean value</returns>
    internal static bool AssertIfCounterIsGreaterThanMultiDimOrLessZero(bool[][] twoDimensionalBitArray, ref int controlRowCounter)
    {
      // Same row clamp as the BitArray overload, for a jagged bool array.
      if (twoDimensionalBitArray.Length <= controlRowCounter)
      {
        controlRowCounter = twoDimensionalBitArray.Length - 1;
        return true;
      }
      if (controlRowCounter < 0)
      {
        controlRowCounter = 0;
        return true;
      }

      return false;
    }

    #endregion

    /// <summary>
    /// Counts active needles in a bit array
    /// </summary>
    /// <param name="bitArray">A bit array</param>
    /// <returns>Count of active needles in a bit array</returns>
    internal static int CountMarkers(BitArray bitArray)
    {
      // Counts the set bits one by one, giving 0 for an empty array or one with no set bit.
      int count = 0;

      for (int needleCounter = 0; needleCounter < bitArray.Count; needleCounter++)
      {
        if (bitArray.Get(needleCounter))
        {
          count = count + 1;
        }
      }

      return count;
    }

    /// <summary>
    /// Tests, without clamping, whether a needle index lies in the range 0 to Count - 1 of the
    /// given row. The row index itself must be valid, or the array indexer throws.
    /// </summary>
    internal static bool AssertIfContainsAtIndex(this BitArray[] bitArrays, int indexPosRowOfNeedles, int indexOfNeedle)
    {
      if (bitArrays[indexPosRowOfNeedles].Count <= indexOfNeedle)
      {
        return false;
      }
      if (indexOfNeedle < 0)
      {
        return false;
      }

      return true;
    }

    /// <summary>
    /// Asserts if bit array contains the given index.
    /// </summary>
    /// <param name="bitArrays">A bit array.</param>
    /// <param name="indexToBeChecked">Index of the index to be checked.</param>
    /// <returns>A boolean based on assertion.</returns>
    internal static bool AssertIfContains(this BitArray[] bitArrays, int indexToBeChecked)
    {
      // Tests, without clamping, whether a row index lies in the range 0 to Length - 1 of the
      // array.
      if (bitArrays.Length <= indexToBeChecked)
      {
        return false;
      }
      if (indexToBeChecked < 0)
      {
        return false;
      }

      return true;
    }

    /// <summary>
    /// Returns the very array it is given, not a copy, so changes through the result also change
    /// the input.
    /// </summary>
    public static BitArray[] GetTwoDimensionalArray(BitArray[] twoDimensionalArray, int rowCount, int columnCount)
    {
      return twoDimensionalArray;
    }

    /// <summary>
    /// Returns the same jagged array it is given, not a copy.
    /// </summary>
    public static bool[][] GetTwoDimensionalArray(bool[][] twoDimensionalArray, int rowCount, int columnCount)
    {
      return twoDimensionalArray;
    }

    /// <summary>
    /// Runs both actions one after the other on the calling thread and times each with the same
    /// stopwatch. Whatever the second action does in the background after it returns is not
    /// included in its time.
    /// </summary>
    public static void TimeAndComparePerf(Action sync, Action async)
    {
      var stopWatch = Stopwatch.StartNew();

      // StartNew already started the stopwatch, so this Start has no further effect.
      stopWatch.Start();
      sync();
      stopWatch.Stop();
      var syncTime = stopWatch.Elapsed;

      // Reset stops the stopwatch and sets the elapsed time to zero, so the second measurement
      // does not include the first.
      stopWatch.Reset();

      stopWatch.Start();
      async();
      stopWatch.Stop();
      var asyncTime = stopWatch.Elapsed;

      // The comparison only chooses which of the two trace messages is written. Both messages
      // print the first action's time first and the second action's time second.
      if (syncTime < asyncTime)
      {
        Trace.TraceInformation(string.Format("a.async{0} vs. async:{1}", syncTime, asyncTime));
      }
      else
      {
        Trace.TraceInformation(string.Format("a async:{0} vs. a.async{1}", syncTime, asyncTime));
      }
    }
  }
}
