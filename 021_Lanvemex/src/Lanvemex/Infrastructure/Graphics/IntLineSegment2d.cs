/*
 * Represents a segment between two integer points, caching its direction q − p at construction,
 * and computes where the infinite lines through two segments cross as an exact rational point.
 * Segments sort by start point, then by end point, each compared by X and then Y.
 */
using Lanvemex.Infrastructure.Numbers;
using System;

namespace Lanvemex.Infrastructure.Graphics
{
  /// <summary>
  /// Class for 2d Segments with integer start- and end-points.
  /// </summary>
  public class IntLineSegment2d : IComparable<IntLineSegment2d>
  {
    /// <summary>
    /// dpq is set from p and q in both constructors, and nothing here changes p or q afterwards.
    /// </summary>
    IntVector2d p, q, dpq;
    int id_number;

    /// <summary>
    /// Constructor - generates a new instance of a IntLineSegment2d
    /// </summary>
    public IntLineSegment2d(IntVector2d p, IntVector2d q, ref int id_counter)
    {
      this.p = p;
      this.q = q;
      dpq = q - p;
      // Takes the caller's current counter value, then increments it, so a counter starting at 0
      // numbers successive segments 0, 1, 2.
      this.id_number = id_counter++;
    }

    /// <summary>
    /// Constructor - generates a new instance of a IntLineSegment2d
    /// </summary>
    public IntLineSegment2d(IntVector2d p, IntVector2d q)
    {
      this.p = p;
      this.q = q;
      dpq = q - p;
      id_number = 0;
    }

    public int ID_Number()
    {
      return id_number;
    }

    /// <summary>
    /// Return the start point of the line.
    /// </summary>
    public IntVector2d Start()
    {
      return p;
    }

    /// <summary>
    /// Return the end point of the line.
    /// </summary>
    public IntVector2d End()
    {
      return q;
    }

    public int X1
    {
      get { return p.X; }
    }
    public int Y1
    {
      get { return p.Y; }
    }
    public int X2
    {
      get { return q.X; }
    }
    public int Y2
    {
      get { return q.Y; }
    }
    public int Dx
    {
      get { return dpq.X; }
    }
    public int Dy
    {
      get { return dpq.Y; }
    }

    public bool Vertical()
    {
      return X1 == X2;
    }

    public bool Intersection_of_lines(IntLineSegment2d s1, out RatVector2d inter)
    {
      // Cross product of the two directions, widened to long before multiplying; zero means
      // parallel or collinear lines, for which start point p is returned.
      long det = dpq.X * (long)s1.dpq.Y - dpq.Y * (long)s1.dpq.X;
      Rational interx = default(Rational), intery = default(Rational);
      if (det == 0) { inter = new RatVector2d(this.p); return true; }
      // A shared endpoint is returned directly without rational arithmetic.
      if ((new RatVector2d(this.p) == new RatVector2d(s1.p)) || (new RatVector2d(this.p) == new RatVector2d(s1.q)))
      {
        inter = new RatVector2d(this.p);
        return true;
      }
      else if ((new RatVector2d(this.q) == new RatVector2d(s1.p)) || (new RatVector2d(this.q) == new RatVector2d(s1.q)))
      {
        inter = new RatVector2d(this.q);
        return true;
      }

      long capa = checked(dpq.X * (long)s1.dpq.Y - dpq.Y * (long)s1.dpq.X);
      long captheta = checked(-(X1 * (long)Y2) + X2 * (long)Y1);
      long capalpha = checked(-(s1.X1 * (long)s1.Y2) + s1.X2 * (long)s1.Y1);

      // A vertical line fixes x exactly. Example: (0,0)-(2,2) against (0,2)-(2,0) gives capa=-8,
      // captheta=0, capalpha=4, so x=(0·2-4·2)/-8=1 and y=(0·-2-4·2)/-8=1.
      if (Vertical()) { interx = new Rational(X1); }
      else if (s1.Vertical()) { interx = new Rational(s1.X1); }
      else
      {
        long capbx = checked(captheta * s1.dpq.X);
        long cap1bx = checked(capalpha * dpq.X);
        interx = new Rational(capbx - cap1bx, capa);
      }
      long capby = checked(captheta * s1.dpq.Y);
      long cap1by = checked(capalpha * dpq.Y);
      intery = new Rational(capby - cap1by, capa);
      inter = new RatVector2d(interx, intery);
      // Every path returns true.
      return true;
    }

    public int CompareTo(IntLineSegment2d other)
    {
      int c = p.CompareTo(other.p);
      if (c != 0) return c;
      return q.CompareTo(other.q);
    }

    public override string ToString()
    {
      return "[" + p.ToString() + "," + q.ToString() + "]";
    }
  }
}
