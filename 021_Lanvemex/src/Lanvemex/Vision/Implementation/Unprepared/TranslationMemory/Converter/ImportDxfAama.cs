/*
 * Imports pattern pieces from a text file whose tagged records ($BLOCK, $POLY, $L, $P and so on)
 * are read line by line into in-memory pieces, and turns each usable piece into a fabric piece of
 * a shape-data view model. GetAllDxfPieces first groups the records into DxfPiece values keyed by
 * numeric layers; the import method then picks an outline per piece, simplifies and orients it,
 * and moves it so a reference point on its bottom edge becomes the origin, converting inches to
 * millimetres. Grading points, internal polylines and closed chains of line segments are then
 * attached to the created piece in the same coordinate frame. When the caller passes no shape
 * data, InitShapeData builds a new model from templates before any piece is added.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Lanvemex.Components.Business;
using Lanvemex.Components.Business.Importers;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.IO.KnittingElements;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Vision.Implementation.Unprepared.TranslationMemory.Converter
{
    /// <summary>
    /// Each instance keeps the file lines and the string-to-layer map between calls, so reusing one
    /// instance keeps earlier layer numbers.
    /// </summary>
    internal sealed class ImportDxfAama : IImportDxf
    {
        /// <summary>
        /// Resolved once when the instance is created; every fabric piece, shape element and
        /// grading point is created through it.
        /// </summary>
        private readonly IShaping shaping = DependencyInjectionFactory.GetInstance<IShaping>();
        protected IShapeDataViewModel shapeData;
        /// <summary>
        /// Filled by the import method before GetAllDxfPieces runs, which reads it by index.
        /// </summary>
        private string[] dxfContent;
        /// <summary>
        /// Fixed culture so coordinates are parsed with a dot as decimal separator whatever the
        /// machine's culture is.
        /// </summary>
        private readonly CultureInfo cultInfo = new CultureInfo("en-US");
        /// <summary>
        /// Maps non-numeric layer strings to synthetic layer numbers; see Convert.
        /// </summary>
        private Dictionary<string, int> dxfStringsDictionary = new Dictionary<string, int>();
        /// <summary>
        /// First number handed out for unknown layer strings, kept apart from the value 1000 that
        /// Convert returns for the default size string.
        /// </summary>
        private static int dxfStringsDictionaryStartIndex = 2000;

        /// <summary>
        /// Returns true only when at least one fabric piece was created; error stays empty unless a
        /// simplified outline still has more than 40000 points. The ref parameter receives a new
        /// model when it comes in null, otherwise the given model is filled.
        /// </summary>
        bool IImportDxf.ImportDxfAama(ref IShapeDataViewModel shapeData, string fileName, out string error)
        {
            error = string.Empty;

            // Must run before GetAllDxfPieces, which walks this array.
            dxfContent = File.ReadAllLines(fileName);
            var importDxfCollections = GetAllDxfPieces();
            // An empty parse leaves the caller's shapeData untouched and reports no error text.
            if (!importDxfCollections.Any()) return false;

            // InitShapeData uses the first parsed piece's size to name the base shape size, so it
            // needs the piece list first.
            if (shapeData == null)
            {
                InitShapeData(fileName, importDxfCollections);
                shapeData = this.shapeData;
            }
            else
            {
                this.shapeData = shapeData;
            }

            var pieceNumber = 1;
            // Millimetres per inch; file coordinates are treated as inches and multiplied by this
            // after translation.
            const double in2mms = 25.4;
            var fabricPieceNumber = 0;

            while (fabricPieceNumber < importDxfCollections.Count)
            {
                var referencePosXinMm = 0.0;
                var currentFabricPiece = importDxfCollections[fabricPieceNumber];
                // Layer numbers drive everything below: layer 0 holds outline segments, layer 1
                // marks the piece as a spot piece, layer 2 holds grading points. The first layer-0
                // segment also supplies the reference X later.
                var outLineSingle = currentFabricPiece.Lines.FirstOrDefault(p => p.Item3 == 0);
                // A spot piece is built from its right half only and mirrored across the vertical
                // axis through the reference point.
                var isSpot = currentFabricPiece.Lines.FirstOrDefault(p => p.Item3 == 1) != null;
                var isRotated = false;
                // This query is deferred, so when it is enumerated later it sees the rotated
                // points if the piece gets rotated below.
                var pts = currentFabricPiece.Points.Where(p => p.Item2 == 2);

                // Test if piece is rotate
                if (outLineSingle != null)
                {
                    var outLinePt1 = outLineSingle.Item1;
                    // A horizontal first outline segment (equal Y at both ends) is taken as the
                    // sign the piece lies sideways.
                    if (outLinePt1.Y.Equals(outLineSingle.Item2.Y))
                    {
                        isRotated = true;
                    }
                }

                if (isRotated)
                {
                    // Rotates every polyline, line and point by 90 degrees counterclockwise: (x,
                    // y) becomes (-y, x), e.g. (3, 1) becomes (-1, 3). Polyline lists are changed
                    // in place; line and point tuples are replaced since tuples are immutable.
                    foreach (var poly in currentFabricPiece.PolyLines.SelectMany(p => p.Value))
                    {
                        for (var ip = 0; ip < poly.Count; ip++)
                        {
                            var pt = poly[ip];
                            poly[ip] = new Position<double>(-pt.Y, pt.X);
                        }
                    }

                    for (var k = 0; k < currentFabricPiece.Lines.Count; k++)
                    {
                        var pt1 = currentFabricPiece.Lines[k].Item1;
                        var pt2 = currentFabricPiece.Lines[k].Item2;
                        currentFabricPiece.Lines[k] = new Tuple<Position<double>, Position<double>, int>(
                            new Position<double>(-pt1.Y, pt1.X), new Position<double>(-pt2.Y, pt2.X),
                            currentFabricPiece.Lines[k].Item3);
                    }

                    for (var j = 0; j < currentFabricPiece.Points.Count; j++)
                    {
                        var pt = currentFabricPiece.Points[j].Item1;
                        currentFabricPiece.Points[j] =
                            new Tuple<Position<double>, int>(new Position<double>(-pt.Y, pt.X),
                                currentFabricPiece.Points[j].Item2);
                    }

                    if (outLineSingle != null)
                    {
                        // Re-read so the reference segment carries rotated coordinates; the old
                        // tuple still holds pre-rotation values.
                        outLineSingle = currentFabricPiece.Lines.FirstOrDefault(p => p.Item3 == 0);
                    }
                }

                var singleOutLine = new List<Position<double>>();

                // Outline source in order of preference: a layer-0 polyline, then the end points
                // of layer-0 segments, then the largest polyline on any other layer.
                if (currentFabricPiece.PolyLines.ContainsKey(0))
                {
                    var polyLines = currentFabricPiece.PolyLines[0];
                    if (polyLines.Count == 1)
                    {
                        singleOutLine = polyLines[0];
                    }
                    else
                    {
                        // With several layer-0 polylines the one with the largest bounding-box
                        // area wins; e.g. a 10 x 4 box (40) beats a 6 x 6 box (36).
                        var longestPl = 0.0;
                        foreach (var polyLine in polyLines)
                        {
                            var rect = (polyLine.Max(p => p.X) - polyLine.Min(p => p.X)) *
                                       (polyLine.Max(p => p.Y) - polyLine.Min(p => p.Y));
                            if (rect > longestPl)
                            {
                                singleOutLine = polyLine;
                                longestPl = rect;
                            }
                        }
                    }

                    // Removing a large outline from its layer keeps it out of the internal-line
                    // pass; smaller ones stay in the list and are skipped there by reference
                    // comparison instead.
                    if (singleOutLine.Count > 30)
                    {
                        polyLines.Remove(singleOutLine);
                    }
                }

                // Builds the outline from the second point of each layer-0 segment, in file order,
                // so the segments are assumed to follow one another.
                if (!singleOutLine.Any())
                {
                    var outLines = currentFabricPiece.Lines.Where(p => p.Item3 == 0);
                    foreach (var line in outLines)
                    {
                        singleOutLine.Add(line.Item2);
                    }
                }

                // Last fallback: scans all non-zero layers for the polyline with the largest
                // bounding box, but adopts it only when it has more than 30 points.
                if (!singleOutLine.Any())
                {
                    var rectOutLine = 0.0;
                    var tmpSingleOutLine = new List<Position<double>>();
                    foreach (var polyLine in currentFabricPiece.PolyLines.Keys)
                    {
                        if (polyLine == 0)
                        {
                            continue;
                        }

                        foreach (var poly in currentFabricPiece.PolyLines[polyLine])
                        {
                            var rect = (poly.Max(p => p.X) - poly.Min(p => p.X)) *
                                       (poly.Max(p => p.Y) - poly.Min(p => p.Y));
                            if (rect > rectOutLine)
                            {
                                tmpSingleOutLine = poly;
                                rectOutLine = rect;
                            }
                        }
                    }

                    if (tmpSingleOutLine.Count > 30)
                    {
                        singleOutLine = tmpSingleOutLine;
                    }
                }

                if (singleOutLine.Any())
                {
                    var singleOutLineTmp = new List<Position<double>>();

                    if (singleOutLine.Any())
                    {
                        var distance = 0.05;
                        // Only outlines above 20000 points are simplified; smaller ones are used
                        // as they are.
                        var dpLine = singleOutLine.Count > 20000 ? GetDpLine(singleOutLine, distance) : singleOutLine;

                        // Retries with a tolerance raised by 0.05 each time, from 0.10 up to at
                        // most 0.55 after ten tries, stopping as soon as 40000 points or fewer
                        // remain.
                        if (dpLine.Count > 40000)
                        {
                            for (var attempt = 0; attempt < 10; attempt++)
                            {
                                if (dpLine.Count <= 40000)
                                {
                                    break;
                                }

                                dpLine = GetDpLine(singleOutLine, distance += 0.05);
                            }
                        }

                        // The last point is dropped here; it is added back only if it differs from
                        // the first, so a closed outline does not repeat its start point.
                        for (var i = 0; i < dpLine.Count - 1; i += 1)
                        {
                            singleOutLineTmp.Add(dpLine[i]);
                        }

                        // E.g. [A, B, C, A] becomes [A, B, C], and the open line [A, B, C] also
                        // ends as [A, B, C] because C differs from A.
                        if (!dpLine.First().Equals(dpLine.Last()))
                        {
                            singleOutLineTmp.Add(dpLine.Last());
                        }
                    }

                    // Fewer than four distinct points cannot form a usable outline, so the piece
                    // is skipped without an error message.
                    if (singleOutLineTmp.Count >= 4)
                    {
                        // The piece is skipped, but the loop goes on with the next piece, so the
                        // method can still return true with this message set.
                        if (singleOutLineTmp.Count > 40000)
                        {
                            error = "to intense editing granularity!";
                        }
                        else
                        {
                            // The steps below expect a clockwise point order, which fixes on which
                            // side of the reference point the outline and spot halves end up.
                            if (!IsClockwiseOrder(singleOutLineTmp))
                            {
                                singleOutLineTmp.Reverse();
                            }

                            // Points within 0.03 of the lowest Y are set exactly to it, so the
                            // exact Equals comparisons against the bottom line below match them.
                            var minY = singleOutLineTmp.Min(p => p.Y);
                            for (var il = 0; il < singleOutLineTmp.Count; il++)
                            {
                                var pt = singleOutLineTmp[il];
                                if (Math.Abs(pt.Y - minY) < 0.03)
                                {
                                    pt.Y = minY;
                                    singleOutLineTmp[il] = pt;
                                }
                            }

                            // The reference X is the start of the first layer-0 segment when one
                            // exists, else the middle of the outline's X range, e.g. X from 2 to
                            // 10 gives 6.
                            referencePosXinMm = outLineSingle != null
                                ? outLineSingle.Item1.X
                                : (singleOutLineTmp.Min(p => p.X) + singleOutLineTmp.Max(p => p.X)) / 2.0;

                            // The origin's Y is the lowest outline point lying exactly on the
                            // reference X; with no such point, the overall lowest Y.
                            var minY1 = singleOutLineTmp.Any(p => p.X.Equals(referencePosXinMm))
                                ? singleOutLineTmp.Where(p => p.X.Equals(referencePosXinMm)).Min(p => p.Y)
                                : singleOutLineTmp.Min(p => p.Y);

                            var refIndex = 0;
                            var currentMin = 0.3;
                            var closeIndex = 0;
                            // Seeding with the last point's X lets a crossing between the last and
                            // first points be found, since the outline wraps around.
                            var lastpos = singleOutLineTmp.Last().Y.Equals(minY1)
                                ? singleOutLineTmp.Last().X
                                : 0;

                            // Looks on the bottom line for a point exactly at the reference X, or
                            // for two neighbouring bottom points on opposite sides of it, where a
                            // new point is inserted at the reference X.
                            for (var j = 0; j < singleOutLineTmp.Count; j++)
                            {
                                var dp = singleOutLineTmp[j];
                                // Leaving the bottom line breaks the chain of neighbours, so no
                                // crossing is tested against a point before the gap.
                                if (!dp.Y.Equals(minY1))
                                {
                                    lastpos = 0;
                                }
                                else
                                {
                                    if (dp.X.Equals(referencePosXinMm))
                                    {
                                        refIndex = j;
                                        break;
                                    }

                                    // A stored X of exactly 0 counts as no previous point. E.g.
                                    // reference 5, previous bottom point at X 4 and this one at X
                                    // 6: the signs differ, so (5, minY1) is inserted before this
                                    // point.
                                    if (!lastpos.Equals(0))
                                    {
                                        if (Math.Sign(dp.X - referencePosXinMm) != Math.Sign(lastpos - referencePosXinMm))
                                        {
                                            singleOutLineTmp.Insert(j, new Position<double>(referencePosXinMm, minY1));
                                            refIndex = j;
                                            break;
                                        }
                                    }

                                    lastpos = dp.X;
                                    // Tracks the nearest bottom point closer than 0.3 to the
                                    // reference X, used as a fallback below.
                                    var xDistance = Math.Abs(dp.X - referencePosXinMm);
                                    if (xDistance < currentMin)
                                    {
                                        closeIndex = j;
                                        currentMin = xDistance;
                                    }
                                }
                            }

                            // With no match, the nearest bottom point (or index 0 when none was
                            // close enough) becomes the reference and the reference X moves onto
                            // it.
                            if (refIndex == 0)
                            {
                                refIndex = closeIndex;
                                referencePosXinMm = singleOutLineTmp[refIndex].X;
                            }

                            var outLineList = new List<Position<double>>();
                            var spotLineList = new List<Position<double>>();
                            var isOutLineFound = false;

                            for (var jcpi = 0; jcpi < singleOutLineTmp.Count; jcpi++)
                            {
                                // Starts just after the reference point and wraps, so with 10
                                // points and refIndex 7 the order is 8, 9, 0, … 7, ending on the
                                // reference point.
                                var index = (jcpi + refIndex + 1) % singleOutLineTmp.Count;

                                var pt = singleOutLineTmp[index];
                                // E.g. reference X 2.0, minY1 1.0 and point (3.0, 1.5) give (25.4,
                                // 12.7) millimetres.
                                var currentCoordinate = new Position<double>(
                                    (pt.X - referencePosXinMm) * in2mms,
                                    (pt.Y - minY1) * in2mms);

                                // The reference point itself maps to the origin and is left out;
                                // the origin is added back explicitly where needed.
                                if (currentCoordinate.Equals(new Position<double>()))
                                {
                                    continue;
                                }

                                if (!isOutLineFound)
                                {
                                    // Once a point lies more than two inches (50.8 mm) right of
                                    // the reference, all later points belong to the second half.
                                    if (currentCoordinate.X > in2mms * 2)
                                    {
                                        // piece counter clock wise
                                        isOutLineFound = true;
                                    }
                                }

                                // Spot pieces stop at the first point more than four inches (101.6
                                // mm) right of the reference; every point before it is kept as is
                                // and mirrored to negative X.
                                if (isSpot)
                                {
                                    if ((currentCoordinate.Equals(new Position<double>()) && jcpi == singleOutLineTmp.Count - 1)
                                        ||
                                        currentCoordinate.X > in2mms * 4)
                                    {
                                        break;
                                    }

                                    spotLineList.Add(new Position<double>(-currentCoordinate.X, currentCoordinate.Y));
                                    outLineList.Add(currentCoordinate);
                                }
                                else
                                {
                                    // Second-half points are put at the front, so spotLineList
                                    // ends up in reverse walking order, starting from its far end.
                                    if (isOutLineFound)
                                    {
                                        spotLineList.Insert(0, currentCoordinate);
                                    }
                                    else
                                    {
                                        outLineList.Add(currentCoordinate);
                                    }
                                }
                            }

                            // Closes the two halves: if one side is empty, the origin is appended
                            // to the other so both meet at the reference point.
                            if (!isSpot)
                            {
                                if (!spotLineList.Any())
                                {
                                    outLineList.Add(new Position<double>());
                                }
                                else if (!outLineList.Any())
                                {
                                    spotLineList.Add(new Position<double>());
                                }
                                else
                                {
                                    // When the outline half does not end on X = 0, the segment
                                    // from its last point to the spot half's last point is cut at
                                    // X = 0. E.g. (-10, 20) and (10, 40) give offset 20, and 20 +
                                    // 20 * 10 / 20 = 30, so (0, 30) is appended.
                                    var endPos = outLineList.Last();
                                    if (!endPos.X.Equals(0))
                                    {
                                        var yOffset = spotLineList.Last().Y - outLineList.Last().Y;

                                        var yReverse = outLineList.Last().Y +
                                                       yOffset * Math.Abs(outLineList.Last().X) /
                                                       (spotLineList.Last().X - outLineList.Last().X);
                                        var lastPtinSpot = new Position<double>(0, yReverse);

                                        outLineList.Add(lastPtinSpot);
                                    }

                                    // Makes both halves end on the same point so the business
                                    // layer can join them.
                                    if (!spotLineList.Last().Equals(outLineList.Last()))
                                    {
                                        spotLineList.Add(outLineList.Last());
                                    }
                                }
                            }

                            // Fewer than five points over both halves is not treated as a piece
                            // and nothing is created.
                            if (outLineList.Count + spotLineList.Count >= 5)
                            {
                                // DxfPiece is a struct, so this name change affects only the
                                // loop's copy, not the entry in the list.
                                if (currentFabricPiece.Name == string.Empty)
                                {
                                    currentFabricPiece.Name = Path.GetFileNameWithoutExtension(fileName);
                                }

                                // Create Outline
                                var locPiece = shaping.FabricPieceBusiness.CreateDxfImportFabricPiece(
                                    this.shapeData, currentFabricPiece.Name, isSpot, outLineList, spotLineList,
                                    currentFabricPiece.Quantity);

                                // pieceNumber only counts pieces the business layer actually
                                // created; it decides the return value.
                                if (locPiece != null)
                                {
                                    pieceNumber++;

                                    // Create Grading Points
                                    var gradingPointsList = new List<Position<double>>();
                                    // Grading points get the same translation and
                                    // inch-to-millimetre scaling as the outline, so they line up
                                    // with it.
                                    foreach (var singlePoint in pts.Where(p => p.Item2 == 2))
                                    {
                                        gradingPointsList.Add(new Position<double>(
                                            (singlePoint.Item1.X - referencePosXinMm) * in2mms,
                                            (singlePoint.Item1.Y - minY1) * in2mms));
                                    }

                                    if (gradingPointsList.Any())
                                    {
                                        CreateGradingPoints(locPiece, gradingPointsList, isSpot);
                                    }

                                    // Create Internal Lines
                                    var tmpPolys = currentFabricPiece.PolyLines;
                                    // Every polyline on every layer, layer 0 included, becomes an
                                    // internal shape element unless it is the chosen outline or
                                    // has fewer than 3 points.
                                    foreach (var polyline in tmpPolys)
                                    {
                                        foreach (var polyPoints in polyline.Value)
                                        {
                                            if (polyPoints == singleOutLine)
                                            {
                                                continue;
                                            }

                                            if (polyPoints.Count < 3)
                                            {
                                                continue;
                                            }

                                            // Simplified with tolerance 0.3, then 0.6, 0.9 and so
                                            // on up to 3.3 until 30 points or fewer remain.
                                            var lineDistance = 0.3;
                                            var dpLinePoints = GetDpLine(polyPoints, lineDistance);
                                            if (dpLinePoints.Count > 30)
                                            {
                                                for (var lineAttempt = 0; lineAttempt < 10; lineAttempt++)
                                                {
                                                    if (dpLinePoints.Count <= 30)
                                                    {
                                                        break;
                                                    }

                                                    dpLinePoints = GetDpLine(polyPoints, lineDistance += 0.3);
                                                }
                                            }

                                            // Lines that still have more than 30 points after the
                                            // last try are dropped without notice.
                                            if (dpLinePoints.Count > 30)
                                            {
                                                continue;
                                            }
                                            var linePoints = new List<Position<double>>();
                                            foreach (var linePt in dpLinePoints)
                                            {
                                                linePoints.Add(new Position<double>(
                                                    (linePt.X - referencePosXinMm) * in2mms,
                                                    (linePt.Y - minY1) * in2mms));
                                            }

                                            shaping.FabricPieceBusiness.CreateDxfImportShapeElement(locPiece, linePoints);

                                            // Spot pieces get a mirrored copy of each internal
                                            // line, matching the mirrored outline half.
                                            if (!isSpot) continue;
                                            // for spot measurement
                                            var mirrorPoints = new List<Position<double>>();
                                            foreach (var mirrorPt in linePoints)
                                            {
                                                mirrorPoints.Add(new Position<double>(-mirrorPt.X, mirrorPt.Y));
                                            }

                                            shaping.FabricPieceBusiness.CreateDxfImportShapeElement(locPiece, mirrorPoints);
                                        }
                                    }

                                    // Create Internal Datas
                                    var lineLayers = currentFabricPiece
                                        .Lines
                                        .Where(p => p.Item3 > 0)
                                        .Select(p => p.Item3)
                                        .Distinct();
                                    // Segments on each non-zero layer are chained end to end; only
                                    // a chain that closes back on its start becomes a shape
                                    // element. Layer 1 segments also take part.
                                    foreach (var layer in lineLayers)
                                    {
                                        var lineLayer = layer;
                                        var currentLines = currentFabricPiece.Lines.Where(p => p.Item3 == lineLayer).ToList();
                                        // A single segment cannot close a loop.
                                        if (currentLines.Count < 2)
                                        {
                                            continue;
                                        }

                                        // E.g. segments A-B, B-C, C-A: start at B, find B-C and
                                        // add C, find C-A and add A, which equals the first
                                        // segment's start, so [B, C, A] is closed.
                                        var lastLine = currentLines[0];
                                        var currentEndPoint = currentLines[0].Item2;

                                        currentLines.Remove(lastLine);

                                        var points = new List<Position<double>>
                                            {new Position<double>((currentEndPoint.X - referencePosXinMm) * in2mms, (currentEndPoint.Y - minY1) * in2mms)};
                                        var findNext = true;
                                        var sortDone = false;
                                        while (findNext)
                                        {
                                            // Segments may be stored in either direction, so a
                                            // match on the start point is tried first and then one
                                            // on the end point.
                                            var next = currentLines.FirstOrDefault(p => p.Item1.Equals(currentEndPoint));
                                            if (next != null)
                                            {
                                                points.Add(new Position<double>((next.Item2.X - referencePosXinMm) * in2mms, (next.Item2.Y - minY1) * in2mms));
                                                currentEndPoint = next.Item2;
                                                currentLines.Remove(next);
                                                if (!currentEndPoint.Equals(lastLine.Item1))
                                                {
                                                    continue;
                                                }

                                                sortDone = true;
                                                break;
                                            }
                                            // A segment reached at its end point is walked
                                            // backwards, so its start point is next.
                                            var next2 = currentLines.FirstOrDefault(p => p.Item2.Equals(currentEndPoint));
                                            if (next2 != null)
                                            {
                                                points.Add(new Position<double>((next2.Item1.X - referencePosXinMm) * in2mms, (next2.Item1.Y - minY1) * in2mms));
                                                currentEndPoint = next2.Item1;
                                                currentLines.Remove(next2);
                                                if (!currentEndPoint.Equals(lastLine.Item1))
                                                {
                                                    continue;
                                                }

                                                sortDone = true;
                                                break;
                                            }

                                            // No connecting segment: the chain is open, and any
                                            // segments not yet used on this layer are ignored.
                                            findNext = false;
                                        }

                                        // Even a closed chain needs three corners; only the first
                                        // loop found per layer is created.
                                        if (points.Count < 3)
                                        {
                                            continue;
                                        }

                                        if (sortDone)
                                        {
                                            shaping.FabricPieceBusiness.CreateDxfImportShapeElement(locPiece, points);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                fabricPieceNumber++;
            }

            // True when at least one piece was created, since pieceNumber starts at 1.
            return pieceNumber > 1;
        }

        /// <summary>
        /// Builds a new shape model in inches and wraps it in a view model stored in the field. It
        /// then copies measurement and formula rows from a separately loaded template into that
        /// view model.
        /// </summary>
        private void InitShapeData(string fileName, List<DxfPiece> importDxfCollections)
        {
            var shapeData = DependencyInjectionFactory.GetInstance<IShapeData>();

            // The gradient shape is created before any size is added, then the first parsed piece
            // names the base size.
            shapeData.CreateGradientShape();

            var dxfPiece = importDxfCollections[0];

            // Only the first piece's size is used; sizes of later pieces are not added here.
            if (dxfPiece.Size != string.Empty)
            {
                shapeData.CreateShapeSize(dxfPiece.Size);
            }
            else
            {
                shapeData.CreateShapeSize("Default");
            }

            //apply needed stuff to first shape size
            shapeData.ShapeSizes.First().IsBase = true;
            // Inch input matches the file coordinates, which the import treats as inches.
            shapeData.Grading.GradingProperties.UserInputUnit = ShapeInputUnit.inch;

            // 0.0625 is one sixteenth of an inch.
            shapeData.Grading.GradingProperties.SteppingWidth = 0.0625;
            shapeData.Grading.GradingConfiguration.FillElement =
                new UnionKeyOrId(IoConstants.DefaultNeedleActionId, null, null);

            var templateManager = DependencyInjectionFactory.GetInstance<ITemplateManager>();
            // The result of this call is not used further in this method.
            var useDefaultGroupingAttributes = templateManager.LoadTemplates(shapeData);
            // From here on the view model, not the local IShapeData, is the model the import
            // fills.
            this.shapeData = new ShapeDataViewModel(shapeData);

            var tmpStandardFabricTypeId = new Guid("C04CE660-7AD3-4C56-9527-D9D1D27C18AA");

            var tmpShapeData = DependencyInjectionFactory.GetInstance<IShapeData>();

            // Loads a knitted-fabric template into a separate throwaway model, only to copy its
            // tables below.
            var res = templateManager.LoadTelrozoTemplate(
                tmpShapeData,
                FabricType.Knitted,
                tmpStandardFabricTypeId,
                Instance.GroupingAttributeIDAssignments,
                Instance.StaticContent.ProductionControlDataList);

            // When the template fails to load, no tables are copied and the imported-file info is
            // not set.
            if (tmpShapeData != null && res)
            {
                var measurTab = this.shapeData.GradingDataViewModel.TableMeasurementViewModel;
                foreach (var item in tmpShapeData.Grading.TableMeasurement)
                {
                    // Each row is created by the target table and only key, linkage and calculated
                    // flag are copied, so the row's values come from the target table's defaults.
                    var tmpMeasurement = measurTab.CreateItem();

                    tmpMeasurement.ConnectedByString = item.ConnectedByString;
                    tmpMeasurement.Calculated = item.Calculated;
                    tmpMeasurement.Key = item.Key;
                    var itm = measurTab.AddItem(tmpMeasurement);
                    // The first size-specific entry of the source row sets the GUI line count for
                    // all size-specific entries of the new row; this throws if the source row has
                    // none.
                    var curSizeSpecificMeasurement = item.SizeSpecificMeasurementOrFormulaDataCollection.First();
                    foreach (var dependentMeasurement in tmpMeasurement.SizeSpecificMeasurementOrFormulaDataCollection)
                    {
                        dependentMeasurement.GUILineCount = curSizeSpecificMeasurement.GUILineCount;
                    }
                }

                var formulaTab = this.shapeData.GradingDataViewModel.TableFormulaViewModel;
                foreach (var item in tmpShapeData.Grading.TableFormula)
                {
                    var tmpFormula = formulaTab.CreateItem();

                    tmpFormula.ConnectedByString = item.ConnectedByString;
                    tmpFormula.Calculated = item.Calculated;
                    tmpFormula.FormulaExpression = item.FormulaExpression;
                    tmpFormula.Key = item.Key;

                    var itm = formulaTab.AddItem(tmpFormula);
                    // Same rule as for measurements: the first size-specific entry of the source
                    // formula supplies the line count.
                    var curSizeSpecificFormula = item.SizeSpecificMeasurementOrFormulaDataCollection.First();
                    foreach (var dependentMeasurement in tmpFormula.SizeSpecificMeasurementOrFormulaDataCollection)
                    {
                        dependentMeasurement.GUILineCount = curSizeSpecificFormula.GUILineCount;
                    }
                }

                // This works on the throwaway template model, not on the view model that receives
                // the import.
                tmpShapeData.UpdatePieceNameBasedOnMaterialsPool();

                var txtBuilder = new System.Text.StringBuilder(string.Empty);

                var datInfo = Path.GetFileNameWithoutExtension(fileName);
                var infoData = txtBuilder.Append(datInfo);
                // Stores the file name without directory or extension as the imported-file info
                // content.
                this.shapeData.ShapeData.ImportedFileInfo =
                    Lanvemex.Components.Data.IO.IoManager.CreateStringSerializable(
                        DependencyInjectionFactory.GetInstance<Lanvemex.Components.Data.PatternData.IStorageSchema>());
                this.shapeData.ShapeData.ImportedFileInfoContent = infoData.ToString();
            }
        }

        /// <summary>
        /// Walks the file in three-line steps, gathering points, segments and polylines under the
        /// current name, size, category and quantity. Each end or info marker turns them into a
        /// DxfPiece.
        /// </summary>
        private List<DxfPiece> GetAllDxfPieces()
        {
            var dxfPieces = new List<DxfPiece>();
            var currentSize = string.Empty;
            var currentCategory = string.Empty;
            var currentName = string.Empty;
            var currentQuantity = 1;
            var points = new List<Tuple<Position<double>, int>>();
            var lines = new List<Tuple<Position<double>, Position<double>, int>>();
            var polys = new Dictionary<int, List<List<Position<double>>>>();
            // Every record starts three lines after the previous one; records with more value
            // lines also add to main inside their case.
            for (var main = 0; main < dxfContent.Length; main += 3)
            {
                var strLine = dxfContent[main];
                // Only the text before the delimiter selects the record type; the part after it is
                // the value for the info records.
                var splitLine = strLine.Split(char.Parse(GlobalConstants.AAMA_VALUE_DELIMITER));
                var type = splitLine[0];
                switch (type)
                {
                    // Block and point-block starts discard anything gathered so far and skip three
                    // more lines.
                    case "$BPOINT":
                        currentSize = string.Empty;
                        currentCategory = string.Empty;
                        currentName = string.Empty;
                        currentQuantity = 1;
                        points = new List<Tuple<Position<double>, int>>();
                        lines = new List<Tuple<Position<double>, Position<double>, int>>();
                        polys = new Dictionary<int, List<List<Position<double>>>>();
                        main += 3;
                        break;
                    case "$BLOCK":
                        currentName = string.Empty;
                        currentSize = string.Empty;
                        currentCategory = string.Empty;
                        currentQuantity = 1;
                        points = new List<Tuple<Position<double>, int>>();
                        lines = new List<Tuple<Position<double>, Position<double>, int>>();
                        polys = new Dictionary<int, List<List<Position<double>>>>();
                        main += 3;
                        break;
                    case "$EPOINT":
                        // A piece is emitted only when it has any geometry; then all state resets
                        // for the next piece.
                        if (polys.Any() || points.Any() || lines.Any())
                        {
                            dxfPieces.Add(new DxfPiece
                            {
                                Points = points,
                                Name = currentName,
                                Size = currentSize,
                                Category = currentCategory,
                                Quantity = currentQuantity,
                                Lines = lines,
                                PolyLines = polys
                            });
                        }

                        currentName = string.Empty;
                        currentSize = string.Empty;
                        currentCategory = string.Empty;
                        currentQuantity = 1;
                        points = new List<Tuple<Position<double>, int>>();
                        lines = new List<Tuple<Position<double>, Position<double>, int>>();
                        polys = new Dictionary<int, List<List<Position<double>>>>();
                        break;
                    case "$PIECE_INFO":
                        // Without outline geometry the record is ignored. Otherwise the
                        // collections are not replaced, so data read afterwards until the next
                        // reset also lands in the lists this piece holds.
                        if (!polys.Any() && !lines.Any())
                        {
                            continue;
                        }

                        dxfPieces.Add(new DxfPiece
                        {
                            Points = points,
                            Name = currentName,
                            Size = currentSize,
                            Category = currentCategory,
                            Quantity = currentQuantity,
                            Lines = lines,
                            PolyLines = polys
                        });
                        break;
                    case "$GRADE_INFO":
                        // Category, size and name take the text after the delimiter with the
                        // sub-delimiter trimmed from both ends.
                        if (splitLine.Length <= 1)
                        {
                            continue;
                        }
                        var splitCategory = splitLine[1];
                        currentCategory = splitCategory.Trim(GlobalConstants.AAMA_VALUE_SUB_DELIMITER);
                        continue;
                    case "$PIECE_GRADE":
                        if (splitLine.Length <= 1)
                        {
                            continue;
                        }
                        var sizeSplit = splitLine[1];
                        currentSize = sizeSplit.Trim(GlobalConstants.AAMA_VALUE_SUB_DELIMITER);
                        continue;
                    case "$PIECE_NAME":
                        if (splitLine.Length <= 1)
                        {
                            continue;
                        }
                        var nameSplit = splitLine[1];
                        currentName = nameSplit.Trim(GlobalConstants.AAMA_VALUE_SUB_DELIMITER);
                        continue;
                    case "$EX_F_RED":
                        if (splitLine.Length <= 1)
                        {
                            continue;
                        }
                        var nQuantitiySplit = splitLine[1];
                        // A quantity that does not parse becomes 0, since TryParse writes 0 on
                        // failure.
                        int.TryParse(nQuantitiySplit.Trim(GlobalConstants.AAMA_VALUE_SUB_DELIMITER),
                            out currentQuantity);
                        continue;
                    // Reads a polyline: $ADD gives the layer, $INITIAL an X and $ID a Y; each
                    // $POINT after the first stores the coordinates read for the previous point.
                    case "$POLY":
                        var polyDone = false;
                        var startPolyLine = false;
                        var polyKeyId = 0;
                        var keyId = 0;
                        var x = 0.0;
                        var y = 0.0;
                        var pLines = new List<Position<double>>();
                        var p = main;
                        // The inner walk ends at $E_POLY or at the end of the file; a polyline cut
                        // off by the end of the file is never stored.
                        while (p < dxfContent.Length && !polyDone)
                        {
                            var polyLine = dxfContent[p].Trim(GlobalConstants.AAMA_VALUE_SUB_DELIMITER);
                            switch (polyLine)
                            {
                                // Coordinates arrive after their $POINT tag, so a point is stored
                                // when the next $POINT begins and the final one at $E_POLY.
                                case "$POINT":
                                    if (startPolyLine)
                                    {
                                        pLines.Add(new Position<double>(x, y));
                                    }
                                    else
                                    {
                                        startPolyLine = true;
                                    }
                                    break;
                                // Polylines are appended per layer, so several polylines can share
                                // one layer key.
                                case "$E_POLY":
                                    if (startPolyLine)
                                    {
                                        pLines.Add(new Position<double>(x, y));
                                        if (p != 0)
                                        {
                                            if (polys.ContainsKey(polyKeyId))
                                            {
                                                polys[polyKeyId].Add(pLines);
                                            }
                                            else
                                            {
                                                var lines2 = new List<List<Position<double>>> {pLines};
                                                polys.Add(polyKeyId, lines2);
                                            }
                                        }
                                    }

                                    polyDone = true;
                                    startPolyLine = false;
                                    break;
                                case "$ADD":
                                    // A layer value that is not a number is turned into a
                                    // synthetic layer number; only a layer given before the first
                                    // $POINT sets the polyline's layer.
                                    if (!int.TryParse(dxfContent[p + 1], out keyId))
                                    {
                                        keyId = Convert(dxfContent[p + 1]);
                                    }

                                    if (!startPolyLine)
                                    {
                                        polyKeyId = keyId;
                                    }
                                    // Together with the step after the switch this moves past the
                                    // tag and its value lines.
                                    p += 3;
                                    break;
                                case "$INITIAL":
                                    // A value that does not parse becomes 0, since TryParse writes
                                    // 0 on failure.
                                    double.TryParse(dxfContent[p + 1],
                                        NumberStyles.AllowDecimalPoint | NumberStyles.AllowLeadingSign, cultInfo, out x);
                                    p += 3;
                                    break;
                                case "$ID":
                                    double.TryParse(dxfContent[p + 1],
                                        NumberStyles.AllowDecimalPoint | NumberStyles.AllowLeadingSign, cultInfo, out y);
                                    p += 3;
                                    break;
                            }

                            // main follows p so the outer loop continues after the polyline, plus
                            // its own three-line step.
                            p += 3;
                            main = p;
                        }

                        break;
                    case "$L":
                        // A segment record: start X and Y, end X and Y on the next four lines,
                        // then the layer on the fifth.
                        double.TryParse(dxfContent[main + 1], NumberStyles.AllowDecimalPoint | NumberStyles.AllowLeadingSign, cultInfo, out var d3);

                        double.TryParse(dxfContent[main + 2], NumberStyles.AllowDecimalPoint | NumberStyles.AllowLeadingSign, cultInfo, out var d4);

                        var lx3 = 0.0;
                        var ly3 = 0.0;
                        double.TryParse(dxfContent[main + 3], NumberStyles.AllowDecimalPoint | NumberStyles.AllowLeadingSign, cultInfo, out lx3);

                        double.TryParse(dxfContent[main + 4], NumberStyles.AllowDecimalPoint | NumberStyles.AllowLeadingSign, cultInfo, out ly3);

                        if (!int.TryParse(dxfContent[main + 5], out var d5))
                            d5 = Convert(dxfContent[main + 5]);

                        lines.Add(new Tuple<Position<double>, Position<double>, int>(new Position<double>(d3, d4), new Position<double>(lx3, ly3), d5));
                        // Skips the segment's value lines; the outer loop adds its three-line
                        // step.
                        main += 6;
                        break;
                    case "$P":
                        // A point record: X, Y and layer on the three following lines; layer 2
                        // points become grading points.
                        double.TryParse(dxfContent[main + 1], NumberStyles.AllowDecimalPoint | NumberStyles.AllowLeadingSign, cultInfo, out var px);

                        double.TryParse(dxfContent[main + 2], NumberStyles.AllowDecimalPoint | NumberStyles.AllowLeadingSign, cultInfo, out var py);

                        if (!int.TryParse(dxfContent[main + 3], out var d7))
                        {
                            d7 = Convert(dxfContent[main + 3]);
                        }

                        points.Add(new Tuple<Position<double>, int>(new Position<double>(px, py), d7));
                        main += 4;
                        break;
                }
            }

            return dxfPieces;
        }

        /// <summary>
        /// Each grading point is created once on every single shape of the piece, so a piece with
        /// two shapes and three points gets six grading points.
        /// </summary>
        private void CreateGradingPoints(ITableItemFabricPieceViewModel fabricPiece, List<Position<double>> gradingPointsList, bool isSpot)
        {
            foreach (var planeViewModel in fabricPiece.GetSingleShapeViewModels())
            {
                foreach (var dp in gradingPointsList)
                {
                    var locGradingPoint = shaping.GradingPointBusiness.CreateGradingPoint(
                        planeViewModel, dp.X, dp.Y, isSpot, MarkContentKind.One);
                }
            }
        }

        /// <summary>
        /// Turns a non-numeric layer string into a number: the default size string gives 1000,
        /// others get numbers from 2000 up in order of first appearance, e.g. "A" gives 2000, "B"
        /// 2001, "A" again 2000.
        /// </summary>
        private int Convert(string s)
        {
            int value;
            if (s.Equals(GlobalConstants.AAMA_SIZE_DEFAULT)) return 1000; // Grading Point
            if (dxfStringsDictionary.ContainsKey(s))
            {
                value = dxfStringsDictionary[s];
            }
            else
            {
                value = dxfStringsDictionaryStartIndex + dxfStringsDictionary.Count;
                dxfStringsDictionary.Add(s, dxfStringsDictionaryStartIndex + dxfStringsDictionary.Count);
            }

            return value;
        }

        /// <summary>
        /// Reduces a polyline by recursive splitting at the point farthest from the current chord.
        /// The result always keeps indices 0 and Count - 2, so the final point is not part of it;
        /// fewer than 3 points return the same list.
        /// </summary>
        private List<Position<double>> GetDpLine(List<Position<double>> points, double distance)
        {
            if (points == null || points.Count < 3)
            {
                return points;
            }

            var startIndex = 0;
            var endIndex = points.Count - 2;
            var markIndex = new List<int> {startIndex, endIndex};
            // Moves the end back past points equal to the start, e.g. a repeated closing point, so
            // the first chord has length.
            while (points[startIndex].Equals(points[endIndex]))
            {
                endIndex--;
            }

            ComputeDpLine(points, startIndex, endIndex, distance, ref markIndex);
            var tmpCoordinates = new List<Position<double>>();

            // Split points are recorded depth-first, so sorting restores the original order along
            // the line.
            markIndex.Sort();
            foreach (var index in markIndex)
            {
                tmpCoordinates.Add(points[index]);
            }

            return tmpCoordinates;
        }

        /// <summary>
        /// Adds to markIndex the index of the point with the largest value from TriangleArea
        /// between the two ends, then recurses on both halves. A span stops splitting once no point
        /// exceeds the tolerance.
        /// </summary>
        private static void ComputeDpLine(List<Position<double>> points, int startIndex, int endIndex, double distance,
            ref List<int> markIndex)
        {
            var maxValue = 0.0;
            var maxIndex = 0;

            // The end index is excluded and the start gives 0, so only points strictly inside the
            // span can be chosen.
            for (var i = startIndex; i < endIndex; i++)
            {
                var jvl = TriangleArea(points[startIndex], points[endIndex], points[i]);
                if (jvl > maxValue)
                {
                    maxValue = jvl;
                    maxIndex = i;
                }
            }

            if (maxValue > distance && maxIndex != 0)
            {
                markIndex.Add(maxIndex);
                ComputeDpLine(points, startIndex, maxIndex, distance, ref markIndex);
                ComputeDpLine(points, maxIndex, endIndex, distance, ref markIndex);
            }
        }

        /// <summary>
        /// Returns half of the perpendicular distance from pt3 to the line through pt1 and pt2: the
        /// bracket is twice the signed triangle area, so the result is 2 * |cross| * 0.25 / length.
        /// </summary>
        private static double TriangleArea(Position<double> pt1, Position<double> pt2, Position<double> pt3)
        {
            var area =
                Math.Abs(2 * (pt1.X * pt2.Y + pt2.X * pt3.Y + pt3.X * pt1.Y - pt2.X * pt1.Y - pt3.X * pt2.Y -
                              pt1.X * pt3.Y));
            var locLine = Math.Sqrt(Math.Pow((pt1.X - pt2.X), 2) + Math.Pow((pt1.Y - pt2.Y), 2));
            // E.g. pt1 (0, 0), pt2 (2, 0), pt3 (1, 1): cross 2, area 4, length 2, result 4 / 2 *
            // 0.25 = 0.5 for a real distance of 1.
            return area / locLine * 0.25;
        }

        /// <summary>
        /// Works on a copy, closing it if needed, so the caller's list is not changed.
        /// </summary>
        private static bool IsClockwiseOrder(List<Position<double>> points)
        {
            var pts = points.ToList();
            if (!pts.First().Equals(pts.Last()))
            {
                pts.Add(pts.First());
            }

            // Shoelace Formular to determine if Polygon direction is clockwise or counterclockwise
            var cX = 0.0;

            for (var i = 0; i < pts.Count - 1; i++)
            {
                cX += (pts[i + 1].X - pts[i].X) * (pts[i + 1].Y + pts[i].Y);
            }

            // E.g. (0, 0), (0, 1), (1, 1), (1, 0) sums 0 + 2 + 0 + 0 = 2 > 0, which is clockwise
            // with Y pointing up.
            return cX > 0;
        }

        /// <summary>
        /// A mutable struct whose collection fields are references, so copies of it share the same
        /// lists and dictionary.
        /// </summary>
        private struct DxfPiece
        {
            public string Name;
            public List<Tuple<Position<double>, int>> Points;
            public Dictionary<int, List<List<Position<double>>>> PolyLines;
            public string Size;
            public string Category;
            public int Quantity;
            public List<Tuple<Position<double>, Position<double>, int>> Lines;
        }
    }
}
