/*
 * Handles the shape lines of shape elements. Each element holds an ordered list of line keys, and
 * the shape line table maps each key to a row that carries its location, its sub-item flag, its
 * mirrored partner key and its curve and notch settings. The public methods copy curve settings
 * out of a row, convert a line function into main-line and sub-type values and back, and find the
 * first, last, next or previous line on one side of an element. CalculateCurve builds the line's
 * parts and then either writes coordinates directly or adds sub-lines. It does this for the main
 * line first and then for its mirrored partner, and finishes with the associated curves.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

using CoordinateType = Lanvemex.Components.Business.CoordinateType;
namespace Lanvemex.Vision.Business
{
  internal sealed partial class ShapeLines : ShapeLineBase, IShapeLines
  {
    public static System.Diagnostics.TraceSwitch TraceSwitch { get => amg; }

    private bool IsCalculateCoordinatesRecursively { get => amh; set => amh = value; }

    #region Public methods

    /// <summary>
    /// Builds a new parameter object by copying every point-form, curve-form and notch value from
    /// the table row one to one. A null row throws NullReferenceException on the first property
    /// read.
    /// </summary>
    public LineObjectCurveParameter GetShapeLineCurveParameter(ITableItemRefShapeLine shapeLine)
    {
      LineObjectCurveParameter lineCurveParameter = new LineObjectCurveParameter();

      lineCurveParameter.PointFormKeyIn = shapeLine.PointFormKeyIn;
      lineCurveParameter.PointFormRadiusIn = shapeLine.PointFormRadiusIn;
      lineCurveParameter.PointFormRatioIn = shapeLine.PointFormRatioIn;
      lineCurveParameter.PointFromRatioOut = shapeLine.PointFromRatioOut;
      lineCurveParameter.PointFormKeyOut = shapeLine.PointFormKeyOut;
      lineCurveParameter.PointFormRadiusOut = shapeLine.PointFormRadiusOut;
      lineCurveParameter.PointFormAngleOut = shapeLine.PointFormAngleOut;
      lineCurveParameter.CurveFormKeyIn = shapeLine.CurveFormKeyIn;
      lineCurveParameter.CurveFormRadiusIn = shapeLine.CurveFormRadiusIn;
      lineCurveParameter.CurveFormRatioRadiusST1 = shapeLine.CurveFormRatioRadiusST1;
      lineCurveParameter.CurveFormRatioRadiusST2 = shapeLine.CurveFormRatioRadiusST2;
      lineCurveParameter.CurveFormKeyOut = shapeLine.CurveFormKeyOut;
      lineCurveParameter.CurveFormRadiusOut = shapeLine.CurveFormRadiusOut;
      lineCurveParameter.CurveFormAngleOut = shapeLine.CurveFormAngleOut;
      lineCurveParameter.NotchInFromRatio = shapeLine.NotchInFromRatio;
      lineCurveParameter.NotchInFromOffsetX = shapeLine.NotchInFromOffsetX;
      lineCurveParameter.NotchInFromKey = shapeLine.NotchInFromKey;
      lineCurveParameter.NotchInFromRatioLine = shapeLine.NotchInFromRatioLine;
      lineCurveParameter.NotchInChoiceLine = shapeLine.NotchInChoiceLine;
      lineCurveParameter.NotchInKey = shapeLine.NotchInKey;
      lineCurveParameter.NotchInFlagPrintHorz = shapeLine.NotchInFlagPrintHorz;
      lineCurveParameter.NotchInFlagPrintVert = shapeLine.NotchInFlagPrintVert;
      // The target names differ from the source names here: the plus/minus offset goes into
      // NotchInPlus, and offsets X and Y go into NotchInPointIDX and NotchInPointIDY. The
      // notch-out block below uses the same pairing.
      lineCurveParameter.NotchInPlus = shapeLine.NotchInOffsetPlusMinus;
      lineCurveParameter.NotchInPointIDX = shapeLine.NotchInOffsetX;
      lineCurveParameter.NotchInPointIDY = shapeLine.NotchInOffsetY;
      lineCurveParameter.NotchOutFromRatio = shapeLine.NotchOutFromRatio;
      lineCurveParameter.NotchOutFromOffsetX = shapeLine.NotchOutFromOffsetX;
      lineCurveParameter.NotchOutFromKey = shapeLine.NotchOutFromKey;
      lineCurveParameter.NotchOutFromRatioLine = shapeLine.NotchOutFromRatioLine;
      lineCurveParameter.NotchOutChoiceLine = shapeLine.NotchOutChoiceLine;
      lineCurveParameter.NotchOutKey = shapeLine.NotchOutKey;
      lineCurveParameter.NotchOutFlagPrintHorz = shapeLine.NotchOutFlagPrintHorz;
      lineCurveParameter.NotchOutFlagPrintVert = shapeLine.NotchOutFlagPrintVert;
      lineCurveParameter.NotchOutPlus = shapeLine.NotchOutOffsetPlusMinus;
      lineCurveParameter.NotchOutPointIDX = shapeLine.NotchOutOffsetX;
      lineCurveParameter.NotchOutPointIDY = shapeLine.NotchOutOffsetY;

      return lineCurveParameter;
    }

    /// <summary>
    /// Collects the keys from linesToCheck that are either the first non-sub line in the left half
    /// or the last non-sub line in the right half of any element of the shape. A null shape throws.
    /// A null linesToCheck is replaced by the ShapeElementRefKey of every row in the table.
    /// </summary>
    public HashSet<Key16> GetShapeLinesWithAnchor(ISingleShape singleShape, ITableRefShapeLine shapeLineTable,
      IList<Key16> linesToCheck = null)
    {
      if (singleShape == null)
      {
        throw new ArgumentNullException($"{nameof(singleShape)} param should not be null");
      }

      if (linesToCheck == null)
      {
        linesToCheck = shapeLineTable.Select(l => l.ShapeElementRefKey).ToList();
      }

      var linesWithAnchor = new HashSet<Key16>();

      using (var iterator = singleShape.AllShapeElements.GetEnumerator())
      {
        while (iterator.MoveNext())
        {
          var se = iterator.Current;
          // The Where lambdas call GetFirstLine and GetLastLine again for every candidate key. An
          // element with fewer than two line keys yields null from both calls and adds nothing.
          // The HashSet merges a key that matches in several elements into one entry.
          linesWithAnchor.UnionWith(linesToCheck.Where(l => GetFirstLine(se, shapeLineTable, LineLocation.LeftHalf)?.Key == l));
          linesWithAnchor.UnionWith(linesToCheck.Where(l => GetLastLine(se, shapeLineTable, LineLocation.RightHalf)?.Key == l));
        }
      }

      return linesWithAnchor;
    }

    /// <summary>
    /// Splits a stored line function into a main type and its sub-types through ref parameters.
    /// Each case writes only the values that belong to it, and the caller's other values are left
    /// as they were. For example, SpikeLeft gives Narrowing, Gore and SpikeLeft, while Widen gives
    /// Widening and Standard and leaves the narrowing values untouched. An unlisted value changes
    /// nothing.
    /// </summary>
    public void GetMainLineType(ShapeLineFunction value, ref ShapeMainLineType mainLineType,
      ref ShapeNarrowingType narrowingType, ref ShapeMultiStepSpikeType multiStepNarrowingSpikeType,
      ref ShapeWideningType wideningType)
    {
      switch (value)
      {
        case ShapeLineFunction.Undefined:
          mainLineType = ShapeMainLineType.Undefined;
          break;

        case ShapeLineFunction.WithoutFunction:
          mainLineType = ShapeMainLineType.WithoutFunction;
          break;

        case ShapeLineFunction.Gore:
          mainLineType = ShapeMainLineType.Gore;
          break;

        // Plain Narrowing does not write multiStepNarrowingSpikeType, so whatever value the caller
        // passed in stays.
        case ShapeLineFunction.Narrowing:
          mainLineType = ShapeMainLineType.Narrowing;
          narrowingType = ShapeNarrowingType.Gore;
          break;

        case ShapeLineFunction.MultiStepNarrowing:
          mainLineType = ShapeMainLineType.Narrowing;
          narrowingType = ShapeNarrowingType.Gore;
          multiStepNarrowingSpikeType = ShapeMultiStepSpikeType.WithoutSpike;
          break;

        case ShapeLineFunction.SpikeLeft:
          mainLineType = ShapeMainLineType.Narrowing;
          narrowingType = ShapeNarrowingType.Gore;
          multiStepNarrowingSpikeType = ShapeMultiStepSpikeType.SpikeLeft;
          break;

        case ShapeLineFunction.SpikeRight:
          mainLineType = ShapeMainLineType.Narrowing;
          narrowingType = ShapeNarrowingType.Gore;
          multiStepNarrowingSpikeType = ShapeMultiStepSpikeType.SpikeRight;
          break;

        case ShapeLineFunction.SpikeV:
          mainLineType = ShapeMainLineType.Narrowing;
          narrowingType = ShapeNarrowingType.Gore;
          multiStepNarrowingSpikeType = ShapeMultiStepSpikeType.VSpike;
          break;

        case ShapeLineFunction.Pleat:
          mainLineType = ShapeMainLineType.Narrowing;
          narrowingType = ShapeNarrowingType.Gore;
          multiStepNarrowingSpikeType = ShapeMultiStepSpikeType.Pleat;
          break;

        case ShapeLineFunction.Widen:
          mainLineType = ShapeMainLineType.Widening;
          wideningType = ShapeWideningType.Standard;
          break;

        case ShapeLineFunction.MultiStepWiden:
          mainLineType = ShapeMainLineType.Widening;
          wideningType = ShapeWideningType.MultiStep;
          break;

        case ShapeLineFunction.BindOff:
          mainLineType = ShapeMainLineType.BindOff;
          break;

        default:
          break;
      }
    }

    /// <summary>
    /// Reverses the GetMainLineType mapping. The narrowing type is not an input, and the spike type
    /// only matters for a multi-step narrowing. For example, Narrowing with isMultiStep false gives
    /// Narrowing whatever the spike type is, while Narrowing with isMultiStep true and Pleat gives
    /// Pleat.
    /// </summary>
    public ShapeLineFunction GetShapeLineFunction(ShapeMainLineType mainLineType,
      ShapeMultiStepSpikeType multiStepNarrowingSpikeType, bool isMultiStep)
    {
      var shapeLineFunction = ShapeLineFunction.Undefined;

      switch (mainLineType)
      {
        case ShapeMainLineType.BindOff:
          shapeLineFunction = ShapeLineFunction.BindOff;

          break;
        case ShapeMainLineType.Gore:
          shapeLineFunction = ShapeLineFunction.Gore;

          break;
        case ShapeMainLineType.Narrowing:
          shapeLineFunction = ShapeLineFunction.Narrowing;

          // A multi-step narrowing whose spike type matches no case below keeps the plain
          // Narrowing set just above.
          if (isMultiStep)
          {
            switch (multiStepNarrowingSpikeType)
            {
              case ShapeMultiStepSpikeType.SpikeLeft:
                shapeLineFunction = ShapeLineFunction.SpikeLeft;

                break;
              case ShapeMultiStepSpikeType.SpikeRight:
                shapeLineFunction = ShapeLineFunction.SpikeRight;

                break;
              case ShapeMultiStepSpikeType.VSpike:
                shapeLineFunction = ShapeLineFunction.SpikeV;

                break;
              case ShapeMultiStepSpikeType.WithoutSpike:
                shapeLineFunction = ShapeLineFunction.MultiStepNarrowing;

                break;
              case ShapeMultiStepSpikeType.Pleat:
                shapeLineFunction = ShapeLineFunction.Pleat;

                break;
            }
          }

          break;
        case ShapeMainLineType.Widening:
          if (isMultiStep)
          {
            shapeLineFunction = ShapeLineFunction.MultiStepWiden;
          }
          else
          {
            shapeLineFunction = ShapeLineFunction.Widen;
          }

          break;
        case ShapeMainLineType.WithoutFunction:
          shapeLineFunction = ShapeLineFunction.WithoutFunction;

          break;
        // The two Kw narrowing types have no line function of their own and map to Undefined, the
        // same as unknown values.
        case ShapeMainLineType.Undefined:
        case ShapeMainLineType.KwCollarNarrowing:
        case ShapeMainLineType.KwRemainNarrowing:
        default:
          shapeLineFunction = ShapeLineFunction.Undefined;

          break;
      }

      return shapeLineFunction;
    }

    /// <summary>
    /// Returns the table row for the key given by GetLeftBaseLineKey. It returns null when the
    /// element is null, has no line keys, or the key comes back as Key16.Empty.
    /// </summary>
    public ITableItemRefShapeLine GetLeftBaseLine(IShapeElement shapeElement, ITableRefShapeLine shapeLineTable)
    {
      if (shapeElement != null)
      {
        if (shapeElement.ShapeLineKeys.Any())
        {
          var lineKey = this.GetLeftBaseLineKey(shapeLineTable, shapeElement);

          if (lineKey != Key16.Empty)
          {
            return shapeLineTable[lineKey];
          }
        }
      }

      return null;
    }

    /// <summary>
    /// Mirrors GetLeftBaseLine through GetRightBaseLineKey and has the same null returns.
    /// </summary>
    public ITableItemRefShapeLine GetRightBaseLine(IShapeElement shapeElement, ITableRefShapeLine shapeLineTable)
    {
      if (shapeElement != null)
      {
        if (shapeElement.ShapeLineKeys.Any())
        {
          var lineKey = this.GetRightBaseLineKey(shapeLineTable, shapeElement);

          if (lineKey != Key16.Empty)
          {
            return shapeLineTable[lineKey];
          }
        }
      }

      return null;
    }

    /// <summary>
    /// Walks the element's line keys from the end towards the start and returns the row of the
    /// first key whose LineLocationForMainLine equals location. Sub-items are skipped unless
    /// suppressSubLines is false. It returns null for a null element or table, or when nothing
    /// matches.
    /// </summary>
    public ITableItemRefShapeLine GetLastLine(IShapeElement shapeElement, ITableRefShapeLine shapeLineTable,
      LineLocation location, bool suppressSubLines = true)
    {
      if (shapeElement != null)
      {
        if (shapeLineTable != null)
        {
          var lineCount = shapeElement.ShapeLineKeys.Count();

          // An element with one line key, or none, is treated as having no last line, even if that
          // single line is on the requested side.
          if (lineCount > 1)
          {
            var key = Key16.Empty;

            if (suppressSubLines)
            {
              for (int i = lineCount - 1; i >= 0; i--)
              {
                var searchKey = shapeElement.ShapeLineKeys[i];
                var shapeLine = shapeLineTable[searchKey];

                if (shapeLine.LineLocationForMainLine == location)
                {
                  if (!shapeLine.IsSubItem)
                  {
                    key = searchKey;
                    break;
                  }
                }
              }
            }
            else
            {
              for (int i = lineCount - 1; i >= 0; i--)
              {
                var searchKey = shapeElement.ShapeLineKeys[i];

                if (shapeLineTable[searchKey].LineLocationForMainLine == location)
                {
                  key = searchKey;
                  break;
                }
              }
            }

            if (key != Key16.Empty)
            {
              return shapeLineTable[key];
            }
          }
        }
      }      

      return null;
    }

    /// <summary>
    /// Same search as GetLastLine, but from the start of the key list forward. For example, with
    /// keys [A (left, sub-item), B (left), C (right)], a LeftHalf request returns B by default and
    /// returns A when suppressSubLines is false.
    /// </summary>
    public ITableItemRefShapeLine GetFirstLine(IShapeElement shapeElement, ITableRefShapeLine shapeLineTable,
      LineLocation location, bool suppressSubLines = true)
    {
      if (shapeElement != null)
      {
        if (shapeLineTable != null)
        {
          var lineCount = shapeElement.ShapeLineKeys.Count();

          // As in GetLastLine, fewer than two line keys always gives null.
          if (lineCount > 1)
          {
            var key = Key16.Empty;

            if (suppressSubLines)
            {
              for (int i = 0; i < lineCount; i++)
              {
                var searchKey = shapeElement.ShapeLineKeys[i];
                var shapeLine = shapeLineTable[searchKey];

                if (shapeLine.LineLocationForMainLine == location)
                {
                  if (!shapeLine.IsSubItem)
                  {
                    key = searchKey;
                    break;
                  }
                }
              }
            }
            else
            {
              for (int i = 0; i < lineCount; i++)
              {
                var searchKey = shapeElement.ShapeLineKeys[i];

                if (shapeLineTable[searchKey].LineLocationForMainLine == location)
                {
                  key = searchKey;
                  break;
                }
              }
            }

            if (key != Key16.Empty)
            {
              return shapeLineTable[key];
            }
          }
        }
      }              

      return null;
    }

    /// <summary>
    /// Returns false, with nothing changed, for a null shape, element or base element, an Undefined
    /// curve type, a sub-item line, or failed part generation. It throws when the base element
    /// carries print data.
    /// </summary>
    public bool CalculateCurve(ISingleShape singleShape, IShapeElement shapeElement, ITableRefShapeLine shapeLineTable,
      Key16 mainLine, ShapeCurveType curveType, IShapeLineParameter parameter = null,
      CoordinateType? baseCoordinates = null)
    {
      if (singleShape == null || shapeElement == null || singleShape.BaseShapeElement == null)
      {
        return false;
      }

      if (curveType == ShapeCurveType.Undefined)
      {
        return false;
      }

      if (singleShape.BaseShapeElement.PrnData != null)
      {
        throw new InvalidOperationException(
          $"{nameof(ShapeLines)}.{nameof(this.CalculateCurve)} method can not be used with print data base piece as param.");
      }

      var shapeLine = shapeLineTable[mainLine];

      if (shapeLine.IsSubItem)
      {
        return false;
      }

      var shapeParts = (IList<IShapePart>)new List<IShapePart>();
      // A supplied parameter replaces the row's own curve settings when the line object is built.
      var lineObject = parameter != null ? shapeLine.GetLineObject(parameter.LineObjectCurveParameter) : shapeLine.GetLineObject();
      var partnerKey = shapeLine.ShapeLineMirroredKey;

      lineObject.ShapeElementKey = shapeElement.Key.Key;
      // The partner's line object is mirrored before it is given to GetParts together with the
      // main line object.
      var partnerLine = shapeLine.ShapeLineMirroredKey != Key16.Empty
        ? shapeLineTable[shapeLine.ShapeLineMirroredKey].GetLineObject().Mirror()
        : null;

      // A positive ShapeLength marks the line object as an inner seam, and zero or negative marks
      // it as not one.
      lineObject.IsInnerSeam = shapeLine.ShapeLength > 0;

      // The last argument is true only when the shape's extension is OpenTwoSided. On failure the
      // method returns false before any coordinates or sub-lines are written.
      if (!lineObject.GetParts(singleShape.ShapeLineExtension1, curveType, partnerLine,
        singleShape.ShapeLineExtension1 == ShapeLineExtension.OpenTwoSided, out shapeParts))
      {
        return false;
      }

      shapeParts = shapeParts.ToList();

      var segments = shapeParts.GetSegments();

      // A single segment that is a line object needs no splitting. The same segment's coordinates
      // are written to the main line and, if there is one, to its partner. Adding sub-parts,
      // correcting notches and calculating associated curves are all skipped.
      if (segments.Count() == 1)
      {
        if (segments.ElementAt(0) is ILineObject)
        {
          this.SetCoordinates(shapeLineTable, shapeLine, (ILineObject)segments.ElementAt(0), false, false,
          baseCoordinates);

          if (shapeLineTable[mainLine].ShapeLineMirroredKey != Key16.Empty)
          {
            var partner = shapeLineTable[partnerKey];

            this.SetCoordinates(shapeLineTable, partner, (ILineObject)segments.ElementAt(0), false, false,
              baseCoordinates);
          }

          return true;
        }
      }

      // Otherwise the parts become sub-lines of the main line, which records its partner as the
      // mirrored line. Notches are then corrected, first for the main line and then for the
      // partner, and the partner receives the same parts with the main line as its mirror.
      this.AddShapeParts(singleShape, shapeElement, shapeLineTable, mainLine, shapeParts,
        shapeLineTable[mainLine].ShapeLineMirroredKey, null, false);

      this.CorrectNotches(shapeLineTable, shapeLine, curveType, false);

      if (shapeLineTable[mainLine].ShapeLineMirroredKey != Key16.Empty)
      {
        var partner = shapeLineTable[partnerKey];

        this.CorrectNotches(shapeLineTable, partner, curveType, false);
        this.AddShapeParts(singleShape, shapeElement, shapeLineTable, partnerKey, shapeParts, mainLine, null, false);
      }

      // Runs only on the multi-part path, after both lines have their parts, so that associated
      // curves see the updated lines.
      this.CalculateAssociatedCurves(singleShape, shapeElement, shapeLineTable, mainLine, baseCoordinates);

      return true;
    }

    /// <summary>
    /// Returns the key after line in the element's key list, or, when onlyMain is true, in the list
    /// with sub-items filtered out. It returns it only if that key shares line's
    /// LineLocationForMainLine. For example, with [A, B, C] where A and B are left and C is right,
    /// B follows A, but C does not follow B and the result is Empty.
    /// </summary>
    public Key16 GetNextLine(ITableRefShapeLine shapeLineTable, IShapeElement shapeElement, Key16 line,
      bool onlyMain = false)
    {
      if (line == Key16.Empty)
      {
        return Key16.Empty;
      }

      List<Key16> lineKeys = !onlyMain
        ? shapeElement.ShapeLineKeys.ToList()
        : shapeElement.ShapeLineKeys.Where(k => !shapeLineTable[k].IsSubItem).ToList();
      int next = lineKeys.IndexOf(line) + 1;

      // The end of the list and a change of side both end the walk with Key16.Empty.
      if (next >= lineKeys.Count || shapeLineTable[lineKeys[next]].LineLocationForMainLine != shapeLineTable[line].LineLocationForMainLine)
      {
        return Key16.Empty;
      }

      return lineKeys[next];
    }

    /// <summary>
    /// The counterpart of GetNextLine going backwards. The first key of the list, or a change of
    /// side, gives Key16.Empty.
    /// </summary>
    public Key16 GetPreviousLine(ITableRefShapeLine shapeLineTable, IShapeElement shapeElement, Key16 line,
      bool onlyMain = false)
    {
      if (line == Key16.Empty)
      {
        return Key16.Empty;
      }

      List<Key16> lineKeys = !onlyMain
        ? shapeElement.ShapeLineKeys.ToList()
        : shapeElement.ShapeLineKeys.Where(k => !shapeLineTable[k].IsSubItem).ToList();
      int previous = lineKeys.IndexOf(line) - 1;

      if (previous < 0 || shapeLineTable[lineKeys[previous]].LineLocationForMainLine != shapeLineTable[line].LineLocationForMainLine)
      {
        return Key16.Empty;
      }

      return lineKeys[previous];
    }

    /// <summary>
    /// Forwards to the overload with the extra flag set to true and passes the parameter and the
    /// reuse choice through unchanged.
    /// </summary>
    public void AddShapeParts(ISingleShape singleShape, IShapeElement shapeElement, ITableRefShapeLine shapeLineTable,
      Key16 mainLine, IEnumerable<IShapePart> shapeParts, Key16 mirroredLine, IShapeLineParameter shapeLineParameter = null,
      bool reuseExistingSubLines = false)
    {
      this.AddShapeParts(singleShape, shapeElement, shapeLineTable, mainLine, shapeParts, mirroredLine, true,
        shapeLineParameter, reuseExistingSubLines);
    }

    #endregion Public methods
  }
}
