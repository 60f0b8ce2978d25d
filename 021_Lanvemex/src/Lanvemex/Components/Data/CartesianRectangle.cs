/*
 * Integer rectangle whose Y grows upward (Bottom is Y, Top is Y + Height - 1), with inflate,
 * offset, intersection, containment and union helpers. It has a text form "x,y,w,h" that ToString
 * writes and Parse reads. The generic variant stores any struct component type and parses and
 * formats it through reflection with the invariant culture. Both are mutable structs, so the
 * mutating methods change only the copy they are called on.
 */
namespace Lanvemex.Components.Data
{
   using System;
   using System.Diagnostics;
   using System.Globalization;
   using System.Linq;
   using Infrastructure;

   [DebuggerDisplay("X = {X}, Y = {Y}, W = {Width}, H = {Height} ")]
   public struct CartesianRectangle
   {
      /// <summary>
      /// A default-constructed value has all four fields at zero and so equals Empty.
      /// </summary>
      private int x;
      private int _y;
      private int _width;
      private int _height;

      private static readonly CartesianRectangle _empty = new CartesianRectangle(0, 0, 0, 0);

      public CartesianRectangle(int xPos, int yPos, int width, int height)
         : this()
      {
         X = xPos;
         Y = yPos;
         Width = width;
         Height = height;
      }

      public int X
      {
         get { return x; }
         set { x = value; }
      }

      public int Y
      {
         get { return _y; }
         set { _y = value; }
      }

      public int Width
      {
         get { return _width; }
         set { _width = value; }
      }

      public int Height
      {
         get { return _height; }
         set { _height = value; }
      }

      public int Left
      {
         get { return X; }
      }

      public int Bottom
      {
         get { return Y; }
      }

      /// <summary>
      /// Right and Top are inclusive. With X=2 and Width=3, the columns covered are 2, 3 and 4, so
      /// Right is 4; with Width=0, Right is X-1.
      /// </summary>
      public int Right
      {
         get { return X + Width - 1; }
      }

      public int Top
      {
         get { return Y + Height - 1; }
      }

      public Position<int> Location
      {
         get
         {
            return new Position<int>(X, Y);
         }
      }

      public static CartesianRectangle Empty
      {
         get { return _empty; }
      }

      /// <summary>
      /// Grows the rectangle by the given amounts on each side. X=10, Width=5 inflated by 2 gives
      /// X=8, Width=9. Negative values shrink it, and nothing stops Width or Height going below
      /// zero.
      /// </summary>
      public void Inflate(int width, int height)
      {
         X -= width;
         Y -= height;
         Width += 2 * width;
         Height += 2 * height;
      }

      public void Inflate(int toLeft, int toBottom, int toRight, int toTop)
      {
         X -= toLeft;
         Y -= toBottom;
         Width += toLeft + toRight;
         Height += toBottom + toTop;
      }

      public bool IntersectsWith(CartesianRectangle rect)
      {
         // Far edges are exclusive, so X=0, Width=5 and X=5, Width=3 only touch and do not
         // intersect.
         return ((((rect.X < (X + Width)) && (X < (rect.X + rect.Width))) && (rect.Y < (Y + Height))) && (Y < (rect.Y + rect.Height)));
      }

      /// <summary>
      /// Whether the given rectangle lies wholly inside this one (edges as in IntersectsWith).
      /// </summary>
      public bool Contains(CartesianRectangle rect)
      {
         return X <= rect.X && (rect.X + rect.Width) <= (X + Width) && Y <= rect.Y && (rect.Y + rect.Height) <= (Y + Height);
      }

      /// <summary>
      /// The union with another rectangle, as <see cref="Union(CartesianRectangle, CartesianRectangle)"/>.
      /// </summary>
      public CartesianRectangle Union(CartesianRectangle b)
      {
         return Union(this, b);
      }

      /// <summary>
      /// Equals falls through to ValueType's field-wise comparison, so two rectangles are equal
      /// exactly when X, Y, Width and Height all match.
      /// </summary>
      public static bool operator ==(CartesianRectangle first, CartesianRectangle second)
      {
         return first.Equals(second);
      }

      /// <summary>
      /// Bounding box using exclusive far edges. a=(0,0,2,2) and b=(5,1,1,3) give x=0,
      /// right=max(2,6)=6, y=0, bottom=max(2,4)=4, so the result is (0,0,6,4). Empty takes part
      /// like any rectangle, so a union with it stretches to the origin.
      /// </summary>
      public static CartesianRectangle Union(CartesianRectangle a, CartesianRectangle b)
      {
         var x = Math.Min(a.X, b.X);
         var right = Math.Max((a.X + a.Width), (b.X + b.Width));

         var y = Math.Min(a.Y, b.Y);
         var bottom = Math.Max((a.Y + a.Height), (b.Y + b.Height));

         return new CartesianRectangle(x, y, (right - x), (bottom - y));
      }

      public static bool operator !=(CartesianRectangle first, CartesianRectangle second)
      {
         return !first.Equals(second);
      }

      public static CartesianRectangle Parse(string text)
      {
         // Splits on the comma character. At least four parts are needed and any extra parts are
         // ignored. Fewer parts throw IndexOutOfRangeException, and non-integer parts make
         // int.Parse throw.
         var split = text.Split(","[0]);

         var x = int.Parse(split[0]);
         var y = int.Parse(split[1]);
         var width = int.Parse(split[2]);
         var height = int.Parse(split[3]);

         return new CartesianRectangle(x, y, width, height);
      }

      public Dimension<int> Size
      {
         get
         {
            return new Dimension<int>(Width, Height);
         }

         set
         {
            Width = value.Width;
            Height = value.Height;
         }
      }

      public static bool TryParse(string text, out CartesianRectangle rectangle)
      {
         // Any exception, including one from null text, is turned into Empty and false.
         try
         {
            rectangle = Parse(text);
            return true;
         }
         catch
         {
            rectangle = Empty;
            return false;
         }
      }

      public override bool Equals(object obj)
      {
         return base.Equals(obj);
      }

      public override int GetHashCode()
      {
         return base.GetHashCode();
      }

      public override string ToString()
      {
         return $"{X},{Y},{Width},{Height}";
      }

      /// <summary>
      /// Moves the position only; Width and Height are unchanged.
      /// </summary>
      public void Offset(int x, int y)
      {
         X = X + x;
         Y = Y + y;
      }
   }

   /// <summary>
   /// Same text layout as the int version but with public fields and no edge or geometry helpers.
   /// </summary>
   [DebuggerDisplay("X = {X}, Y = {Y}, W = {Width}, H = {Height} ")]
   public struct CartesianRectangle<T>
       where T : struct
   {
      public T X;
      public T Y;
      public T Width;
      public T Height;

      public CartesianRectangle(T xPos, T yPos, T width, T height)
      {
         X = xPos;
         Y = yPos;
         Width = width;
         Height = height;
      }

      private static readonly CartesianRectangle<T> _empty = new CartesianRectangle<T>(default(T), default(T), default(T), default(T));

      public Dimension<T> Size
      {
         get
         {
            return new Dimension<T>(Width, Height);
         }
      }

      public static CartesianRectangle<T> Empty
      {
         get { return _empty; }
      }

      public static bool operator ==(CartesianRectangle<T> first, CartesianRectangle<T> second)
      {
         return first.Equals(second);
      }

      public static bool operator !=(CartesianRectangle<T> first, CartesianRectangle<T> second)
      {
         return !first.Equals(second);
      }

      /// <summary>
      /// Calls T's public static Parse(string, NumberStyles, IFormatProvider) by reflection with
      /// NumberStyles.Any and the invariant culture. For double, "1.5" therefore parses the same on
      /// any machine. A T without that overload throws, which TryParse turns into false.
      /// </summary>
      public static CartesianRectangle<T> Parse(string text)
      {
         var split = text.Split(","[0]);

         var x = (T)typeof(T).InvokeMember("Parse", (System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.InvokeMethod), null, null, new object[] { split[0], NumberStyles.Any, CultureInfo.InvariantCulture });
         var y = (T)typeof(T).InvokeMember("Parse", (System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.InvokeMethod), null, null, new object[] { split[1], NumberStyles.Any, CultureInfo.InvariantCulture });
         var width = (T)typeof(T).InvokeMember("Parse", (System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.InvokeMethod), null, null, new object[] { split[2], NumberStyles.Any, CultureInfo.InvariantCulture });
         var height = (T)typeof(T).InvokeMember("Parse", (System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.InvokeMethod), null, null, new object[] { split[3], NumberStyles.Any, CultureInfo.InvariantCulture });

         return new CartesianRectangle<T>(x, y, width, height);
      }

      public static bool TryParse(string text, out CartesianRectangle<T> rectangle)
      {
         try
         {
            rectangle = Parse(text);
            return true;
         }
         catch
         {
            rectangle = Empty;
            return false;
         }
      }

      public override bool Equals(object obj)
      {
         return base.Equals(obj);
      }

      public override int GetHashCode()
      {
         return base.GetHashCode();
      }

      public override string ToString()
      {
         var type = typeof(T);

         // Looks for a public instance ToString whose signature text names IFormatProvider. When
         // one exists, each value is written with the invariant culture. For example, 1.5 stays
         // "1.5" instead of a culture's "1,5", which the comma split in Parse would break apart.
         if (type.GetMember("ToString", System.Reflection.MemberTypes.Method, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public)
            .Any(member => member.ToString().IndexOf(typeof(IFormatProvider).Name, StringComparison.Ordinal) > 0))
         {
            var x = (string)typeof(T).InvokeMember("ToString", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.InvokeMethod, null, X, new object[] { CultureInfo.InvariantCulture });
            var y = (string)typeof(T).InvokeMember("ToString", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.InvokeMethod, null, Y, new object[] { CultureInfo.InvariantCulture });
            var width = (string)typeof(T).InvokeMember("ToString", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.InvokeMethod, null, Width, new object[] { CultureInfo.InvariantCulture });
            var height = (string)typeof(T).InvokeMember("ToString", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.InvokeMethod, null, Height, new object[] { CultureInfo.InvariantCulture }); return string.Concat(x, ",", y, ",", width, ",", height);
         }

         // Fallback for types with no such overload, formatted with the current culture.
         return $"{X},{Y},{Width},{Height}";
      }
   }
}
