/*
 * Holds one rasterized shape line. It wraps a shape-line table entry together with the operation
 * and shape data, and works out the line's extent in raster units from stitch counts, resolution,
 * line location and the quadratic setting. Callers set the start position through
 * StartPositionForLSH, and EndPosition is derived from it plus WidthInPixels and HeightInPixels.
 * RasterizeAndTransfer records each horizontal and vertical leg in the stepping list and, unless
 * the transfer mode is None, hands every single unit step to a ConverterShapeLine. Shape marks are
 * built from the line's mark keys by InitShapeMarks and kept in a per-instance list that the clone
 * constructor does not copy.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

using A;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Business
{
  /// <summary>
  /// Rasterisierte Strickansichtslinie
  /// </summary>
  [DebuggerDisplay("Key={Key}, SP={StartPosition}, EP={EndPosition}")]
  internal sealed class RasterizeShapeLine : IRasterizeShapeLine
  {
    #region Private Felder

    private readonly OperationData _operationData;
    private readonly ShapeData _shapeData;
    /// <summary>
    /// Table entry that supplies stitch counts, standard sizes, line location, extra rows and mark
    /// keys; most getters read through to it on every call rather than caching.
    /// </summary>
    private readonly ITableItemRefShapeLine _shapeLine;

    /// <summary>
    /// Marks owned by this line, filled by InitShapeMarks or AddShapeMark; each clone starts with
    /// this list empty.
    /// </summary>
    private readonly List<RasterizeShapeMark> _shapeMarks;
    /// <summary>
    /// Key of the rasterized line itself, used by TableItemRefShapeLine for a fresh table lookup;
    /// ShapeLineKey reads the shape line's own key instead.
    /// </summary>
    private readonly Key16 _key;
    /// <summary>
    /// When true, RasterizeAndTransfer only records steppings and never calls the converter; fixed
    /// at construction from TransferMode.None.
    /// </summary>
    private readonly bool _collectSteppingsOnly;

    private bool _hDefaultModified;
    private bool _useQuadratic;

    /// <summary>
    /// Optional overrides for Width and Height; null means the shape line's standard size is used.
    /// </summary>
    private ushort? _defaultWidth;
    private ushort? _defaultHeight;

    /// <summary>
    /// Optional overrides for the pixel size; HeightInPixels checks its override only after the
    /// quadratic case has returned.
    /// </summary>
    private int? _widthInPixels;
    private int? _heightInPixels;
    /// <summary>
    /// Set only through StartPositionForLSH or copied by the clone constructor; until then it holds
    /// the struct's default value.
    /// </summary>
    private Position<int> _startPosition;
    /// <summary>
    /// When set, replaces the start-plus-size result in EndPosition.
    /// </summary>
    private Position<int>? _endPosition;

    private bool _isLineRepeatExpanded;
    private bool _isLastRepeatedLine;
    /// <summary>
    /// Moves recorded by RasterizeAndTransfer, one entry per horizontal or vertical leg; nothing
    /// clears it, so repeated calls append.
    /// </summary>
    private readonly List<Position<int>> _rasterSteppings = new List<Position<int>>();
    #endregion

    /// <summary>
    /// Ctor
    /// </summary>
    /// <param name="operationData">Bediener des Strickens</param>
    /// <param name="shapeData">Laufendes Muster</param>
    /// <param name="shapeLine">Zusatzdaten</param>
    /// <param name="key">Schlüssel der rasterisierten Unterlage</param>
    public RasterizeShapeLine(
      OperationData operationData,
      ShapeData shapeData,
      ITableItemRefShapeLine shapeLine,
      Key16 key)
    {
      _operationData = operationData;
      _shapeData = shapeData;
      _shapeLine = shapeLine;

      _shapeMarks = new List<RasterizeShapeMark>();
      _key = key;

      IsBaseLine = false;

      // Quadratic raster is switched on only when the feature is enabled and the line has a
      // nonzero vertical stitch count; otherwise the flag keeps its default of false.
      if (operationData.VM.IsQuadraticRasterEnabled)
      {
        _useQuadratic = shapeLine.LineSizeYInStitches != 0;
      }

      _hDefaultModified = false;

      IsLineRepeatExpanded = false;
      IsLastRepeatedLine = false;
      // With TransferMode.None the line only collects its stepping moves and no needle transfers
      // reach the converter.
      _collectSteppingsOnly = _operationData.TransferMode == TransferMode.None;
    }

    /// <summary>
    /// Klon Ctor
    /// </summary>
    public RasterizeShapeLine(RasterizeShapeLine rasterizeShapeLine, bool useQuadratic = false)
    {
      // Shares the source's operation data, shape data and table entry, but starts with no marks
      // and no steppings.
      _shapeData = rasterizeShapeLine._shapeData;
      _shapeLine = rasterizeShapeLine._shapeLine;
      _operationData = rasterizeShapeLine._operationData;
      _shapeMarks = new List<RasterizeShapeMark>();

      _key = rasterizeShapeLine._key;

      IsBaseLine = rasterizeShapeLine.IsBaseLine;
      // The quadratic flag comes from the parameter, not from the source, so a clone is
      // non-quadratic unless the caller asks otherwise.
      _useQuadratic = useQuadratic;
      _hDefaultModified = rasterizeShapeLine._hDefaultModified;
      IsLineRepeatExpanded = rasterizeShapeLine.IsLineRepeatExpanded;
      IsLastRepeatedLine = rasterizeShapeLine.IsLastRepeatedLine;
      _startPosition = rasterizeShapeLine._startPosition;

      _collectSteppingsOnly = rasterizeShapeLine._collectSteppingsOnly;
      
      // Width and Height overrides are copied, while the pixel overrides, end position and mark
      // positions are not, so the clone derives those from its own settings.
      _defaultWidth = rasterizeShapeLine._defaultWidth;
      _defaultHeight = rasterizeShapeLine._defaultHeight;
    }

    #region Properties
    public Key16 Key
    {
      get
      {
        return _key;
      }
    }

    public Key16 ShapeLineKey
    {
      get
      {
        return _shapeLine.Key;
      }
    }

    public ITableItemRefShapeLine RefShapeLine
    {
      get
      {
        return _shapeLine;
      }
    }

    /// <summary>
    /// Looks the entry up anew in the active configuration's ShapeLine table by this line's own
    /// key, instead of returning the stored _shapeLine.
    /// </summary>
    public ITableItemRefShapeLine TableItemRefShapeLine
    {
      get
      {
        return
          _operationData.VM.ProductionList.ActiveConfiguration.CurrentShapeData.TableOfRef<ITableRefShapeLine>(TableKind.ShapeLine)[
            _key];
      }
    }

    public bool IsBaseLine { get; set; }

    public bool UseQuadratic
    {
      get
      {
        return _useQuadratic;
      }
      set
      {
        _useQuadratic = value;
      }
    }

    public bool IsLeftHalf
    {
      get
      {
        return _shapeLine.LineLocationForMainLine == LineLocation.LeftHalf;
      }
    }

    public bool IsRightHalf
    {
      get
      {
        return _shapeLine.LineLocationForMainLine == LineLocation.RightHalf;
      }
    }

    /// <summary>
    /// Returns the override when one was set, otherwise the shape line's StandardWidth.
    /// </summary>
    public ushort Width
    {
      get
      {
        return _defaultWidth.HasValue
          ? _defaultWidth.Value
          : _shapeLine.StandardWidth;

      }
      set
      {
        _defaultWidth = value;
      }
    }

    public LineLocation LineLocation
    {
      get
      {
        return _shapeLine.LineLocationForMainLine;
      }
    }

    public ShapeData ShapeData
    {
      get
      {
        return _shapeData;
      }
    }

    IShapeElement IRasterizeShapeLine.ShapeElement
    {
      get
      {
        return _shapeData.ShapeElement;
      }
    }

    public ShapeElementType Element
    {
      get
      {
        return _shapeData.ShapeElement.ShapeElementType;
      }
    }

    public ShapeNarrowingLook? ShapeNarrowingLook
    {
      get
      {
        return _shapeLine.ShapeNarrowingLook.ToShapeNarrowingLook();
      }
    }

    public ushort Height
    {
      get
      {
        if (_defaultHeight.HasValue)
          return _defaultHeight.Value;
        return _shapeLine.StandardHeight;
      }
      set
      {
        _defaultHeight = value;
      }
    }

    /// <summary>
    /// Setting true also forces the Width and Height overrides to 4; setting false only clears the
    /// flag and leaves any overrides in place.
    /// </summary>
    public bool StretchTo100PercentY
    {
      get
      {
        return _hDefaultModified;
      }
      set
      {
        _hDefaultModified = value;

        if (!value)
          return;
        Width = 4;
        Height = 4;
      }
    }
    /// <summary>
    /// A line expanded by repetition always reports 100, whatever the table value is.
    /// </summary>
    public ushort LoosenessFactor
    {
      get
      {
        if (IsLineRepeatExpanded)
          return 100;
        return _shapeLine.LoosenessFactor;
      }
    }

    public bool IsLineRepeatExpanded
    {
      get
      {
        return _isLineRepeatExpanded;
      }
      set
      {
        _isLineRepeatExpanded = value;
      }
    }
    public bool IsLastRepeatedLine
    {
      get
      {
       return _isLastRepeatedLine;
      }
      set
      {
       _isLastRepeatedLine = value;
      }
    }

    /// <summary>
    /// True only for the last repeated line, and only when the line has a positive vertical stitch
    /// count and a positive ExtraRows value.
    /// </summary>
    public bool HasExtraRows
    {
      get
      {
        if (IsLastRepeatedLine && _shapeLine.LineSizeYInStitches > 0)
          return _shapeLine.ExtraRows > 0;
        return false;
      }
    }

    /// <summary>
    /// Returns the override if set; otherwise scales the horizontal stitch count, and in quadratic
    /// mode uses the scaled vertical count instead.
    /// </summary>
    public int WidthInPixels
    {
      get
      {
        if (_widthInPixels.HasValue)
          return _widthInPixels.Value;

        // High resolution multiplies the stitch counts by ten.
        var patch = _operationData.IsHighResolution ? 10 : 1;

        var nb = _shapeLine.LineSizeXInStitches * patch;
        var nb2 = _shapeLine.LineSizeYInStitches * patch;

        // Standard elements on a left or right half line are scaled by four, user-made elements on
        // a Waste or None line by two, and every other combination is left unscaled.
        if (!_shapeData.ShapeElement.IsUserMade)
        {
          if ((LineLocation == LineLocation.LeftHalf) || (LineLocation == LineLocation.RightHalf))
          {
            nb = nb * 4;
            nb2 = nb2 * 4;
          }
        }
        else if ((LineLocation == LineLocation.Waste) || (LineLocation == LineLocation.None))
        {
          nb *= 2;
          nb2 *= 2;
        }
        
        // Example: X=3, Y=5 at high resolution on a standard LeftHalf line gives nb=120 and
        // nb2=200, so the width is 120, or 200 in quadratic mode.
        if (_useQuadratic)
          nb = nb2;

        return nb;
      }

      set
      {
        _widthInPixels = value;
      }
    }

    public int HeightInPixels
    {
      get
      {
        var extraRows = _shapeLine.ExtraRows;
        // In quadratic mode the height is the line's ExtraRows, taken before any override.
        if (_useQuadratic)
          return extraRows;

        if (_heightInPixels.HasValue)
          return _heightInPixels.Value;

        // Height stays in stitches, without the resolution and location factors applied to width;
        // e.g. 6 rows plus 2 extra rows on the last repeated line give 8.
        var h = _shapeLine.LineSizeYInStitches;

        if (IsLastRepeatedLine)
          h += _shapeLine.ExtraRows;

        return h;
      }
      set
      {
        _heightInPixels = value;
      }
    }

    public Position<int> Size
    {
      get
      {
        return new Position<int>(WidthInPixels, HeightInPixels);
      }
    }

    public Position<int>? StartPositionForMark { get; set; }

    public Position<int>? EndPositionForMark { get; set; }

    public Position<int> StartPosition
    {
      get
      {
        return _startPosition;
      }
    }

    /// <summary>
    /// Write-only setter for the start position; StartPosition reads it back.
    /// </summary>
    public Position<int> StartPositionForLSH
    {
      set
      {
        _startPosition = value;
      }
    }

    /// <summary>
    /// Without an override the end is start plus Size; e.g. start (10,20) with size (120,8) gives
    /// (130,28).
    /// </summary>
    public Position<int> EndPosition
    {
      get
      {
        if (_endPosition.HasValue)
          return _endPosition.Value;
        Position<int> size = Size;
        return new Position<int>(_startPosition.X + size.X, _startPosition.Y + size.Y);
      }
      set
      {
        _endPosition = value;
      }
    }

    public bool HasRasterizeShapeMarks
    {
      get
      {
        return _shapeMarks.Count > 0;

      }
    }

    /// <summary>
    /// Returns the live mark list, so later AddShapeMark or RemoveShapeMark calls are visible to
    /// callers still holding it.
    /// </summary>
    public IEnumerable<IRasterizeShapeMark> RasterizeShapeMarks
    {
      get
      {
        return _shapeMarks;
      }
    }
    #endregion

    #region Methoden
    public ITableItemRefShapeLine ShapeLine { get { return _shapeLine; } }
    /// <summary>
    /// Exposes the live stepping list that RasterizeAndTransfer appends to.
    /// </summary>
    public IEnumerable<Position<int>> RasterSteppings { get { return _rasterSteppings; } }

    /// <summary>
    /// Iteriert über alle Markierungen
    /// </summary>
    public void InitShapeMarks()
    {
      // Does nothing when there is no shape line or it has no mark keys; calling it again appends
      // a second set of marks, since the list is not cleared or checked.
      if (_shapeLine != null && _shapeLine.ShapeMarkKeys.Length > 0)
      {
        ITableRefShapeMark shapeMarkTable = _operationData.VM.ProductionList.ActiveConfiguration.CurrentShapeData.TableOfRef<ITableRefShapeMark>(TableKind.ShapeMark);
        Key16[] markKeys = _shapeLine.ShapeMarkKeys;
        for (int index = 0; index < markKeys.Length; ++index)
        {
          Key16 key16 = markKeys[index];

          // A key missing from the ShapeMark table produces a warning and is skipped, so the
          // remaining keys are still processed.
          if (shapeMarkTable.ContainsKey(key16))
          {
            ITableItemRefShapeMark shapeMark = shapeMarkTable[key16];
            AddShapeMark(new RasterizeShapeMark(_operationData, shapeMark, this));
          }
          else
            OperationData.WarningHandler(string.Format("[RasterizeShapeLine::InitShapeMarks] Invalid key[0x{0:X}] for ITableItemRefShapeMark.Key at IRasterizeShapeLine.Key[0x{1:X}].", key16, Key));
        }
      }
    }

    public void AddShapeMark(RasterizeShapeMark shapeMark)
    {
      _shapeMarks.Add(shapeMark);
    }
    /// <summary>
    /// Removes the first matching mark if there is one; an absent mark leaves the list unchanged.
    /// </summary>
    public void RemoveShapeMark(RasterizeShapeMark shapeMark)
    {
      _shapeMarks.Remove(shapeMark);
    }
    /// <summary>
    /// Rasterisiert die Unterlage und übertragt die Nadelformationen
    /// </summary>
    /// <param name="converter">Bediener der Rasterung</param>
    public void RasterizeAndTransfer(ConverterShapeLine converter)
    {
      // Width and height are read once, and their signs set the direction of each leg: positive
      // width steps Right, negative width steps Left.
      var w = WidthInPixels;
      var h = HeightInPixels;

      // Simple mode issues exactly |w| sideways and |h| vertical transfers and ignores their
      // results; a mode other than Simple or Checked does nothing.
      if (converter.Mode == ConverterMode.Simple)
      {
        if (converter.Direction == ConverterDirection.Forward)
        {
          // A negative height makes the sideways leg run before the vertical one; otherwise the
          // vertical leg comes first. E.g. w=-3, h=-2 records (-3,0) then (0,-2) and issues three
          // Left transfers, then two Up transfers.
          if (h < 0)
          {
            if (w != 0)
            {
              _rasterSteppings.Add(new Position<int>(w, 0));
              if (!_collectSteppingsOnly)
              {
                var sideways = w > 0 ? StitchDirection.Right : StitchDirection.Left;
                for (var remaining = Math.Abs(w); remaining > 0; --remaining)
                  converter.Transfer(sideways, this);
              }
            }
            // In this branch h is negative, so the vertical leg is always recorded here.
            _rasterSteppings.Add(new Position<int>(0, h));
            if (!_collectSteppingsOnly)
            {
              for (var remaining = Math.Abs(h); remaining > 0; --remaining)
                converter.Transfer(StitchDirection.Up, this);
            }
          }
          else
          {
            if (h != 0)
            {
              _rasterSteppings.Add(new Position<int>(0, h));
              if (!_collectSteppingsOnly)
              {
                for (var remaining = Math.Abs(h); remaining > 0; --remaining)
                  converter.Transfer(StitchDirection.Up, this);
              }
            }
            if (w != 0)
            {
              _rasterSteppings.Add(new Position<int>(w, 0));
              if (!_collectSteppingsOnly)
              {
                var sideways = w > 0 ? StitchDirection.Right : StitchDirection.Left;
                for (var remaining = Math.Abs(w); remaining > 0; --remaining)
                  converter.Transfer(sideways, this);
              }
            }
          }
          // In collect-only mode a line with zero width and height still leaves one (0,0) entry,
          // so every such call adds at least one stepping.
          if (h == 0 && w == 0 && _collectSteppingsOnly)
            _rasterSteppings.Add(new Position<int>(0, 0));
        }
        // Backward follows the same leg order as Forward but uses Down instead of Up for the
        // vertical leg, whatever the sign of h.
        if (converter.Direction == ConverterDirection.Backward)
        {
          if (h < 0)
          {
            if (w != 0)
            {
              _rasterSteppings.Add(new Position<int>(w, 0));
              if (!_collectSteppingsOnly)
              {
                var sideways = w > 0 ? StitchDirection.Right : StitchDirection.Left;
                for (var remaining = Math.Abs(w); remaining > 0; --remaining)
                  converter.Transfer(sideways, this);
              }
            }
            _rasterSteppings.Add(new Position<int>(0, h));
            if (!_collectSteppingsOnly)
            {
              for (var remaining = Math.Abs(h); remaining > 0; --remaining)
                converter.Transfer(StitchDirection.Down, this);
            }
          }
          else
          {
            // h is not negative here, so h > 0 excludes only zero, as h != 0 does in the Forward
            // branch.
            if (h > 0)
            {
              _rasterSteppings.Add(new Position<int>(0, h));
              if (!_collectSteppingsOnly)
              {
                for (var remaining = Math.Abs(h); remaining > 0; --remaining)
                  converter.Transfer(StitchDirection.Down, this);
              }
            }
            if (w != 0)
            {
              _rasterSteppings.Add(new Position<int>(w, 0));
              if (!_collectSteppingsOnly)
              {
                var sideways = w > 0 ? StitchDirection.Right : StitchDirection.Left;
                for (var remaining = Math.Abs(w); remaining > 0; --remaining)
                  converter.Transfer(sideways, this);
              }
            }
          }
          if (h == 0 && w == 0 && _collectSteppingsOnly)
            _rasterSteppings.Add(new Position<int>(0, 0));
        }
      }
      else if (converter.Mode == ConverterMode.Checked)
      {
        // Checked mode passes an isFirst flag to each transfer and lets the converter's result
        // decide whether a step counts, is retried or ends the whole rasterization.
        if (converter.Direction == ConverterDirection.Forward)
        {
          if (h < 0)
          {
            if (w != 0)
            {
              _rasterSteppings.Add(new Position<int>(w, 0));
              if (!_collectSteppingsOnly)
              {
                var sideways = w > 0 ? StitchDirection.Right : StitchDirection.Left;
                var remaining = Math.Abs(w);
                var isFirst = true;
                // A step is counted only when the result is True or IgnoredPosition. True also
                // clears isFirst, so only the first accepted step is flagged, while
                // IgnoredPosition keeps the flag set. Any other result retries the same step, and
                // False leaves the method at once.
                while (remaining > 0)
                {
                  var result = converter.Transfer(sideways, this, isFirst);
                  // Returning here skips all later legs, although the stepping for this leg and
                  // for earlier legs is already recorded.
                  if (result == ConverterShapeLine.TransferResult.False)
                    return;
                  if (result == ConverterShapeLine.TransferResult.True)
                    isFirst = false;
                  else if (result != ConverterShapeLine.TransferResult.IgnoredPosition)
                    continue;
                  --remaining;
                }
              }
            }
            _rasterSteppings.Add(new Position<int>(0, h));
            if (!_collectSteppingsOnly)
            {
              // isFirst restarts for each leg, so the first accepted vertical step is flagged
              // again.
              var remaining = Math.Abs(h);
              var isFirst = true;
              while (remaining > 0)
              {
                var result = converter.Transfer(StitchDirection.Up, this, isFirst);
                if (result == ConverterShapeLine.TransferResult.False)
                  return;
                if (result == ConverterShapeLine.TransferResult.True)
                  isFirst = false;
                else if (result != ConverterShapeLine.TransferResult.IgnoredPosition)
                  continue;
                --remaining;
              }
            }
          }
          else
          {
            if (h != 0)
            {
              _rasterSteppings.Add(new Position<int>(0, h));
              if (!_collectSteppingsOnly)
              {
                var remaining = Math.Abs(h);
                var isFirst = true;
                while (remaining > 0)
                {
                  var result = converter.Transfer(StitchDirection.Up, this, isFirst);
                  if (result == ConverterShapeLine.TransferResult.False)
                    return;
                  if (result == ConverterShapeLine.TransferResult.True)
                    isFirst = false;
                  else if (result != ConverterShapeLine.TransferResult.IgnoredPosition)
                    continue;
                  --remaining;
                }
              }
            }
            if (w != 0)
            {
              _rasterSteppings.Add(new Position<int>(w, 0));
              if (!_collectSteppingsOnly)
              {
                var sideways = w > 0 ? StitchDirection.Right : StitchDirection.Left;
                var remaining = Math.Abs(w);
                var isFirst = true;
                while (remaining > 0)
                {
                  var result = converter.Transfer(sideways, this, isFirst);
                  if (result == ConverterShapeLine.TransferResult.False)
                    return;
                  if (result == ConverterShapeLine.TransferResult.True)
                    isFirst = false;
                  else if (result != ConverterShapeLine.TransferResult.IgnoredPosition)
                    continue;
                  --remaining;
                }
              }
            }
          }
          if (h == 0 && w == 0 && _collectSteppingsOnly)
            _rasterSteppings.Add(new Position<int>(0, 0));
        }
        // Same result handling as Checked Forward, with the vertical leg sent as Down.
        if (converter.Direction == ConverterDirection.Backward)
        {
          if (h < 0)
          {
            if (w != 0)
            {
              _rasterSteppings.Add(new Position<int>(w, 0));
              if (!_collectSteppingsOnly)
              {
                var sideways = w > 0 ? StitchDirection.Right : StitchDirection.Left;
                var remaining = Math.Abs(w);
                var isFirst = true;
                while (remaining > 0)
                {
                  var result = converter.Transfer(sideways, this, isFirst);
                  if (result == ConverterShapeLine.TransferResult.False)
                    return;
                  if (result == ConverterShapeLine.TransferResult.True)
                    isFirst = false;
                  else if (result != ConverterShapeLine.TransferResult.IgnoredPosition)
                    continue;
                  --remaining;
                }
              }
            }
            _rasterSteppings.Add(new Position<int>(0, h));
            if (!_collectSteppingsOnly)
            {
              var remaining = Math.Abs(h);
              var isFirst = true;
              while (remaining > 0)
              {
                var result = converter.Transfer(StitchDirection.Down, this, isFirst);
                if (result == ConverterShapeLine.TransferResult.False)
                  return;
                if (result == ConverterShapeLine.TransferResult.True)
                  isFirst = false;
                else if (result != ConverterShapeLine.TransferResult.IgnoredPosition)
                  continue;
                --remaining;
              }
            }
          }
          else
          {
            if (h != 0)
            {
              _rasterSteppings.Add(new Position<int>(0, h));
              if (!_collectSteppingsOnly)
              {
                var remaining = Math.Abs(h);
                var isFirst = true;
                while (remaining > 0)
                {
                  var result = converter.Transfer(StitchDirection.Down, this, isFirst);
                  if (result == ConverterShapeLine.TransferResult.False)
                    return;
                  if (result == ConverterShapeLine.TransferResult.True)
                    isFirst = false;
                  else if (result != ConverterShapeLine.TransferResult.IgnoredPosition)
                    continue;
                  --remaining;
                }
              }
            }
            if (w != 0)
            {
              _rasterSteppings.Add(new Position<int>(w, 0));
              if (!_collectSteppingsOnly)
              {
                var sideways = w > 0 ? StitchDirection.Right : StitchDirection.Left;
                var remaining = Math.Abs(w);
                var isFirst = true;
                while (remaining > 0)
                {
                  var result = converter.Transfer(sideways, this, isFirst);
                  if (result == ConverterShapeLine.TransferResult.False)
                    return;
                  if (result == ConverterShapeLine.TransferResult.True)
                    isFirst = false;
                  else if (result != ConverterShapeLine.TransferResult.IgnoredPosition)
                    continue;
                  --remaining;
                }
              }
            }
          }
          if (h == 0 && w == 0 && _collectSteppingsOnly)
            _rasterSteppings.Add(new Position<int>(0, 0));
        }
      }
    }
    /// <summary>
    /// Sortiert die Markierungen
    /// </summary>
    public void SortShapeMarks()
    {
      // Visits marks in ascending Order and asks each to sort its own transfer list; _shapeMarks
      // itself keeps its original order.
      if (_shapeMarks.Count <= 0)
        return;
      foreach (var shapeMark in _shapeMarks.OrderBy(marks => marks.Order))
        shapeMark.SortTransferList();
    }

    /// <summary>
    /// Adds the numeric key of the shape line's base line when it has one; the set drops
    /// duplicates, so lines sharing a base line add one entry between them.
    /// </summary>
    public void GetUnfolding(HashSet<ushort> resultList)
    {
      if (_shapeLine.BaseLineKey is Key16 nonNull)
      {
        resultList.Add(nonNull.Key);
      }
    }

    public void CheckDimensions()
    {
      if (HasExtraRows)
      {
        bool isLastRepeatedLine = IsLastRepeatedLine;
      }
      ushort loosenessFactor = LoosenessFactor;
      ushort height = Height;
    }
    #endregion
  }
}
