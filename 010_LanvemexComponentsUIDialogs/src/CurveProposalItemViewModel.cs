/*
 * Turns one curve proposal's list of step objects into a polyline for a 94-by-94 preview thumbnail
 * and into a text summary of its steps. The constructor stores the proposal and mode, then runs
 * CalculateMe once, which fills Points, MaxX and MaxY. These values are not recalculated later.
 * SteppingInfo and SteppingInfos read the step list directly, while the position list in the
 * pair's value is not used here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Extensions;

namespace Lanvemex.Components.UI.Dialogs
{
  /// <summary>
  /// needed for the curvepreview, creates a readable curve which uses the given scale factor.
  /// Do not use for other preview areas or its needs recalculation.
  /// </summary>
  public class CurveProposalItemViewModel : BindingBase
  {
    public CurveProposalItemViewModel(KeyValuePair<IList<ILineObject>, IList<Position<int>>> curveProposal, LineLocation lineLocation, bool isHandKnittingMode)
    {
      this.CurveProposal = curveProposal;
      this.IsHandKnittingMode = isHandKnittingMode;
      // This must come after CurveProposal is assigned, since CalculateMe walks its Key list.
      this.CalculateMe(lineLocation);
    }

    public KeyValuePair<IList<ILineObject>, IList<Position<int>>> CurveProposal { get; }

    public bool IsHandKnittingMode { get; }

    #region Properties
    public Point LastPoint
    {
      get { return this.Points.Last(); }
    }

    public double MaxX { get; set; }

    public double MaxY { get; set; }

    public PointCollection Points { get; set; }

    public string SteppingInfo
    {
      get
      {
        string result = "";

        // Steps are listed from last to first, one line each in Y-X-repeat order. An empty step
        // list yields an empty string.
        for (int i = this.CurveProposal.Key.Count - 1; i > -1; i--)
        {
          if (this.IsHandKnittingMode)
          {
            result += this.CurveProposal.Key[i].HandKnittingY;
            result += "-";
            result += this.CurveProposal.Key[i].HandKnittingX;
            result += "-";
            result += this.CurveProposal.Key[i].HandKnittingRepeat;
          }
          else
          {
            // Machine steps are shown without their sign: StepY -3, StepX 2 and StepRepeat 4 give
            // 3-2-4.
            result += Math.Abs(this.CurveProposal.Key[i].StepY);
            result += "-";
            result += Math.Abs(this.CurveProposal.Key[i].StepX);
            result += "-";
            result += this.CurveProposal.Key[i].StepRepeat;
          }
          result += Environment.NewLine;
        }
        return result;
      }
    }

    public IList<ILineObject> SteppingInfos
    {
      get { return this.CurveProposal.Key; }
    }

    public int ThumbnailHeight
    {
      get { return 94; }
    }

    public int ThumbnailWidth
    {
      get { return 94; }
    }

    #endregion

    private void CalculateMe(LineLocation lineLocation)
    {
      int x = 0;
      int y = 0;
      List<Point> points = new List<Point>();
      points.Add(new Point(0, 0));
      foreach (ILineObject item in this.CurveProposal.Key)
      {
        // One point is added per repetition, so the list ends with one more point than the sum of
        // all StepRepeat values.
        for (int i = 0; i < item.StepRepeat; i++)
        {
          // Left locations walk X forward and the others walk it backward, while Y always walks
          // against StepY. On the left, StepX 2 and StepY 3 repeated twice give (0,0), (2,-3),
          // (4,-6).
          if (lineLocation == LineLocation.LeftHalf ||
              lineLocation == LineLocation.LeftElement)
          {
            x += item.StepX;
          }
          else
          {
            x += item.StepX * -1;
          }
          y += item.StepY * -1;
          points.Add(new Point(x, y));
        }
      }

      // This mirrors X, so the left example becomes (0,0), (-2,-3), (-4,-6), with minima -4 and
      // -6.
      points = points.Select(itm => new Point(itm.X * -1, itm.Y)).ToList();
      double minX = points.Min(itm => itm.X);
      double minY = points.Min(itm => itm.Y);
      points = points.Select(itm => itm.SubtractX(minX)).ToList();
      points = points.Select(itm => itm.SubtractY(minY)).ToList();
      double maxX = points.Max(itm => itm.X);
      double maxY = points.Max(itm => itm.Y);

      double factorX = 94 / maxX;
      double factorY = 94 / maxY;

      // One factor is applied to both axes, the smaller one. For maxX 47 and maxY 188 the factors
      // are 2 and 0.5, so 0.5 is used. A zero maxX divides to infinity, so the Y factor is chosen.
      if (factorX > factorY)
      {
        points = points.Select(itm => itm.Multiply(factorY)).ToList();
      }
      else
      {
        points = points.Select(itm => itm.Multiply(factorX)).ToList();
      }
      maxX = points.Max(itm => itm.X);
      maxY = points.Max(itm => itm.Y);
      this.MaxY = maxY;
      this.MaxX = maxX;
      this.Points = new PointCollection(points);
    }
  }
}
