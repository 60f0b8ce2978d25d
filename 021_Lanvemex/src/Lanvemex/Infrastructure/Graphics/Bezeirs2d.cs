using Lanvemex.Infrastructure.Numbers;
using System.Linq;
using System.Windows;

namespace Lanvemex.Infrastructure.Graphics
{
  /// <summary>
  /// Class for the representation of a cubic Bezeir curve in 2 dim.
  /// </summary>
  public class Bezeirs2d
  {
    /// <summary>
    /// The points P[0] to P[3].
    /// </summary>
    public FloatVector2d[] P;
    /// <summary>
    /// Cached approximate length; zero or below means not yet computed, so Length computes it on
    /// the next call.
    /// </summary>
    float la;

    /// <summary>
    /// Constructor - we create a new instance of a bezeir-curve.
    /// </summary>
    public Bezeirs2d()
    {
      P = new FloatVector2d[4];
      la = 0.0f;
    }

    /// <summary>
    /// Copy constructor.
    /// </summary>
    public Bezeirs2d(Bezeirs2d other)
    {
      P = new FloatVector2d[4];
      P[0] = other.P[0];
      P[1] = other.P[1];
      P[2] = other.P[2];
      P[3] = other.P[3];
      la = 0.0f;
    }

    /// <summary>
    /// Constructor - we create a new instance of a bezeir-curve from the parameters (which are the points p[0] to p[3]).
    /// </summary>
    public Bezeirs2d(FloatVector2d p1, FloatVector2d p2, FloatVector2d p3, FloatVector2d p4)
    {
      P = new FloatVector2d[4];
      P[0] = p1;
      P[1] = p2;
      P[2] = p3;
      P[3] = p4;
      la = 0.0f;
    }

    /// <summary>
    /// Evaluate a curve point for parameter t.
    /// </summary>
    public FloatVector2d CurvePoint(float t)
    {
      // De Casteljau evaluation by three rounds of linear interpolation; t = 0 gives P[0] and t =
      // 1 gives P[3]. Example: P = (0,0), (0,2), (2,2), (2,0) at t = 0.5 gives (1, 1.5).
      FloatVector2d p01 = (1.0f - t) * P[0] + t * P[1];
      FloatVector2d p12 = (1.0f - t) * P[1] + t * P[2];
      FloatVector2d p23 = (1.0f - t) * P[2] + t * P[3];
      FloatVector2d p012 = (1.0f - t) * p01 + t * p12;
      FloatVector2d p123 = (1.0f - t) * p12 + t * p23;
      return (1.0f - t) * p012 + t * p123;
    }

    /// <summary>
    /// Split the curve according to a t-value (between 0.0 and 1.0).
    /// </summary>
    public void SplitCurve(float t, out Bezeirs2d curve1, out Bezeirs2d curve2)
    {
      // For t outside the open interval (0, 1), curve1 is a copy of the whole curve and curve2 is
      // null, so callers must check curve2.
      if ((t <= 0.0f) || (t >= 1.0f)) { curve1 = new Bezeirs2d(this); curve2 = null; return; }
      FloatVector2d p01 = (1.0f - t) * P[0] + t * P[1];
      FloatVector2d p12 = (1.0f - t) * P[1] + t * P[2];
      FloatVector2d p23 = (1.0f - t) * P[2] + t * P[3];
      FloatVector2d p012 = (1.0f - t) * p01 + t * p12;
      FloatVector2d p123 = (1.0f - t) * p12 + t * p23;
      FloatVector2d p = (1.0f - t) * p012 + t * p123;
      // The intermediate points become the control points of the two halves; both share p, so they
      // join without a gap.
      curve1 = new Bezeirs2d(P[0], p01, p012, p);
      curve2 = new Bezeirs2d(p, p123, p23, P[3]);
    }

    /// <summary>
    /// Approximated length of the curve (mean of the chord and the control polygon).
    /// </summary>
    /// <returns>Length of the curve.</returns>
    public float Length()
    {
      // A curve whose points all coincide keeps la at zero and is recomputed on every call.
      if (la <= 0.0f) { Length2(); }
      return la;
    }

    void Length2()
    {
      float chord, polygon;
      // Length of the chord.
      FloatVector2d d = P[3] - P[0];
      chord = d.Length();

      // Length of the control polygon.
      d = P[1] - P[0];
      float l1 = d.Length();
      d = P[2] - P[1];
      float l2 = l1 + d.Length();
      d = P[3] - P[2];
      polygon = l2 + d.Length();
      // Example: for (0,0), (0,2), (2,2), (2,0) the chord is 2 and the polygon is 6, giving 4.
      la = (chord + polygon) / 2.0f;
    }
  }
}
