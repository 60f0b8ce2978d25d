using Lanvemex.Infrastructure.Numbers;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lanvemex.Infrastructure.Graphics
{
  /// <summary>
  /// Class for splines in 2 dim.
  /// </summary>
  /// <remarks>
  /// The spline plane curves are made from a collection of Bezeirs Curves in which segments are joined togother 
  /// with tangent vectors.
  /// </remarks>
  public class Spline2d
  {
    /// <summary>
    /// The points of the spline.
    /// </summary>
    public FloatVector2d[] P;

    /// <summary>
    /// The number of points of the spline.
    /// </summary>
    public int NumPoints;

    /// <summary>
    /// Segments of the spline.
    /// </summary>
    public Bezeirs2d[] BeziersSplines;

    /// <summary>
    /// Tangent to the start of the spline.
    /// </summary>
    public FloatVector2d StartTangent;

    /// <summary>
    /// Tangent to the end of the spline.
    /// </summary>
    public FloatVector2d EndTangent;

    /// <summary>
    /// Derivates of the spline.
    /// </summary>
    public FloatVector2d[] D;

    /// <summary>
    /// Constructor - we create a new instance of a spline curve.
    /// </summary>
    public Spline2d()
    {
      P = null;
      NumPoints = 0;
    }

    /// <summary>
    /// Construktor - we create a new spline-curve with the given points.
    /// </summary>
    ///<param name="pointLists">The point lists from which the spline is to be generated</param>
    public Spline2d(LinkedList<FloatVector2d[]> pointLists, FloatVector2d startTangent, FloatVector2d endTangent, float
        tangentLength)
    {
      // The lists are concatenated in order; empty arrays add no points.
      NumPoints = 0;
      foreach (FloatVector2d[] pl in pointLists)
      {
        NumPoints += pl.Count();
      }
      P = new FloatVector2d[NumPoints];
      int pointIndex = 0;
      foreach(FloatVector2d[] pl in pointLists)
      {
        pl.CopyTo(P, pointIndex);
        pointIndex += pl.Count();
      }
      StartTangent = startTangent;
      EndTangent = endTangent;

      // Generate the Beziers vectors.
      FindBeziersVectors();

      // Normalize the spline vectors with length tangentlength.
      if (tangentLength > 0.0f) { NormalizeBeziersVectors(tangentLength); }

      // Split the spline into Beziers splines.
      BeziersSplines = new Bezeirs2d[NumPoints - 1];
      // Segment i runs from P[i] to P[i + 1], with inner control points offset by D at each end,
      // so neighbouring segments share the tangent at their joint. At least two points are needed,
      // since FindBeziersVectors reads P[1].
      for (int i = 0; i < NumPoints - 1; i += 1)
        BeziersSplines[i] = new Bezeirs2d(P[i], P[i] + D[i], P[i + 1] - D[i + 1], P[i + 1]);
    }

    /// <summary>
    /// Construktor - we create a new spline-curve with the given points.
    /// </summary>
    public Spline2d(FloatVector2d[] p, FloatVector2d startTangent, FloatVector2d endTangent, float tangentLength)
    {
      NumPoints = p.Count();
      P = new FloatVector2d[NumPoints];
      p.CopyTo(P, 0);
      StartTangent = startTangent;
      EndTangent = endTangent;
      // Generate the Beziers vectors.
      FindBeziersVectors();
      // The segments below are built from the caller's array p, which holds the same values as P
      // at this point.
      BeziersSplines = new Bezeirs2d[NumPoints - 1];

      // Normalize the spline vectors with length tangentlength.
      if (tangentLength > 0.0) { NormalizeBeziersVectors(tangentLength); }

      // Split the spline into Beziers splines.
      for (int i = 0; i < NumPoints - 1; i += 1)
        BeziersSplines[i] = new Bezeirs2d(p[i], p[i] + D[i], p[i + 1] - D[i + 1], p[i + 1]);
    }

    /// <summary>
    /// Find the Beziers vectors for a spline.
    /// </summary>
    /// <seealso cref="https://mathworld.wolfram.com/CubicSpline.html"/>
    /// <seealso cref="https://ieeexplore.ieee.org/document/249886"/>
    public void FindBeziersVectors()
    {
      // Forward sweep of a tridiagonal solve with 4 on the diagonal; D[0] and the last D are fixed
      // to the given tangents. With exactly two points both loops are skipped and D holds only the
      // tangents.
      FloatVector2d[] temp_vectors = new FloatVector2d[NumPoints];
      float[] temp_floats = new float[NumPoints];

      // Calculate the derivates of the spline with own tangent for the both ends.
      D = new FloatVector2d[NumPoints];
      D[0] = StartTangent;
      temp_floats[0] = 1.0f;
      temp_vectors[0] = ((P[1] - P[0]) - D[0]) / 2.0f;
      for (int i = 1; i < NumPoints - 1; ++i)
      {
        // The factors stay bounded away from the pole: -1/5 = -0.2, then -1/3.8 ≈ -0.263,
        // approaching about -0.268.
        temp_floats[i] = -1.0f / (4.0f + temp_floats[i - 1]);
        temp_vectors[i] = -((P[i + 1] - P[i - 1]) - temp_vectors[i - 1]) * temp_floats[i];
      }
      D[NumPoints - 1] = EndTangent;
      // Back substitution from the end tangent towards the start; D[0] is not overwritten.
      for (int i = NumPoints - 2; i > 0; --i)
      {
        D[i] = temp_vectors[i] + D[i + 1] * temp_floats[i];
      }
    }

    /// <summary>
    /// Normalize the tangents of the spline segments to be of length desiredtLength.
    /// </summary>
    public void NormalizeBeziersVectors(float desiredtLength)
    {
      // Every D, including the end tangents, gets the same length; a zero D[i] gives NaN
      // components.
      for (int i = 0; i < NumPoints; ++i)
      {
        float l = D[i].Length();
        D[i] = D[i] * desiredtLength / l;
      }
    }

    /// <summary>
    /// Evaluate a curve point for parameter t.
    /// </summary>
    public FloatVector2d CurvePoint(float t)
    {
      // The integer part of t selects the segment and the fraction is its local parameter, e.g.
      // 2.25 evaluates segment 2 at 0.25. Valid t runs from 0 up to, but not including, NumPoints
      // - 1.
      int s = (int)Math.Floor(t);
      return (BeziersSplines[s]).CurvePoint(t - s);
    }

    /// <summary>
    /// Evaluate a curve point for parameter t.
    /// </summary>
    public FloatVector2d CurvePoint(double t)
    {
      int s = (int)Math.Floor(t);
      return (BeziersSplines[s]).CurvePoint((float)(t - s));
    }
  }
}
