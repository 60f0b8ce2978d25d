using System;
using System.Linq;

namespace Lanvemex.Infrastructure.Graphics
{
  /// <summary>
  /// IntVector2d is a structure for a vektor of integers with two components.
  /// </summary>
  public struct IntVector2d : IComparable<IntVector2d>
  {
    public int X; // Yeah - we make it simple and use public members.
    public int Y;

    /// <summary>
    /// Constructor - we create the structure and store the parameters x and y inside.
    /// </summary>
    public IntVector2d(int x, int y)
    {
      X = x; Y = y;
    }

    /// <summary>
    /// This is the negation operator from C#. It allows us to use the - for the negation of a IntVector2d 
    /// structure.
    /// </summary>
    public static IntVector2d operator -(IntVector2d v)
    {
      IntVector2d res = new IntVector2d();
      res.X = -v.X; res.Y = -v.Y;
      return res;
    }

    /// <summary>
    /// This is the minus operator in C#. We can now use the - operator to calculate the difference of two
    /// IntVector2d structures.
    /// </summary>
    public static IntVector2d operator -(IntVector2d v1, IntVector2d v2)
    {
      IntVector2d res = new IntVector2d();
      res.X = v1.X - v2.X; res.Y = v1.Y - v2.Y;
      return res;
    }

    /// <summary>
    /// This is the plus operator from C#. We can now use two IntVector2d structures and add them to another
    /// IntVector2d structure.
    /// </summary>
    public static IntVector2d operator +(IntVector2d v1, IntVector2d v2)
    {
      IntVector2d res = new IntVector2d();
      res.X = v1.X + v2.X; res.Y = v1.Y + v2.Y;
      return res;
    }

    /// <summary>
    /// This is the multiplication * operator from C#. We can now use the * operator to multiply every component
    /// of a IntVector2d structure with an integer.
    /// </summary>
    public static IntVector2d operator *(int f, IntVector2d v)
    {
      IntVector2d res = new IntVector2d();
      // Only multiplication is checked and throws OverflowException; addition and subtraction
      // follow the project's overflow setting.
      res.X = checked(f * v.X); res.Y = checked(f * v.Y);
      return res;
    }

    /// <summary>
    /// This is the multiplication * operator from C#. We can now use the * operator to multiply every component
    /// of a IntVector2d structure with an integer.
    /// </summary>
    public static IntVector2d operator *(IntVector2d v, int f)
    {
      IntVector2d res = new IntVector2d();
      res.X = checked(f * v.X); res.Y = checked(f * v.Y);
      return res;
    }

    /// <summary>
    /// This is the divide operator from C#. We can now use the / operator to divide every component
    /// of a IntVector2d structure by an integer.
    /// </summary>
    public static IntVector2d operator /(IntVector2d v, int f)
    {
      IntVector2d res = new IntVector2d();
      // Integer division truncates toward zero, so (-3, 5) / 2 gives (-1, 2); f = 0 throws
      // DivideByZeroException.
      res.X = v.X / f; res.Y = v.Y / f; 
      return res;
    }

    /// <summary>
    /// The equal operator.
    /// </summary>
    public static bool operator ==(IntVector2d v1, IntVector2d v2)
    {
      if (v1.X != v2.X) return false;
      if (v1.Y != v2.Y) return false;
      return true;
    }

    /// <summary>
    /// The not-equal operator.
    /// </summary>
    public static bool operator !=(IntVector2d v1, IntVector2d v2)
    {
      if (v1.X != v2.X) return true;
      if (v1.Y != v2.Y) return true;
      return false;
    }

    /// <summary>
    /// The Equal method of Object overrides the standard method.
    /// </summary>
    public override bool Equals(Object obj)
    {
      // ValueType.Equals compares the fields X and Y, so it agrees with == and with the ValueType
      // hash code below.
      return base.Equals(obj);
    }

    /// <summary>
    /// GetHashCode override.
    /// </summary>
    public override int GetHashCode()
    {
      return base.GetHashCode();
    }

    /// <summary>
    /// ToString() override.
    /// </summary>
    public override string ToString()
    {
      return "[" + X.ToString() + ", " + Y.ToString() + "]";
    }

    /// <summary>
    /// Assign this vectors components to zero.
    /// </summary>
    public void Zero()
    {
      X = 0;
      // X was just set to zero, so Y becomes zero too.
      Y = X;
    }

    /// <summary>
    /// Rotates by +90 degrees: (1, 0) becomes (0, 1) and (0, 1) becomes (-1, 0).
    /// </summary>
    public IntVector2d LeftNormal()
    {
      IntVector2d ln;
      ln.X = -this.Y;
      ln.Y = this.X;
      return ln;
    }

    public int CompareTo(IntVector2d other)
    {
      // Lexicographic order, X first and Y only on a tie, so (1, 5) sorts before (2, 0).
      if (X < other.X) return -1;
      else if (X > other.X) return 1;
      else if (Y < other.Y) return -1;
      else if (Y > other.Y) return 1;
      else return 0;
    }
  }
}
