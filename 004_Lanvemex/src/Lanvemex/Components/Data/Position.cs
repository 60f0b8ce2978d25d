/*
 * Holds an X and Y coordinate of one numeric value type and converts it to and from text of the
 * form "XxY". It follows the same reflection-based Parse and ToString scheme as the other pairs in
 * this namespace, but reads with NumberStyles.Float so fractional coordinates are accepted.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Numerics;
using System.Reflection;

namespace Lanvemex.Components.Data
{
	[DebuggerDisplay("X = {X}, Y = {Y}")]
	public struct Position<T> where T : struct
	{
		public T X;
		public T Y;
		/// <summary>The position (0, 0), a position's default.</summary>
		public static readonly Position<T> Zero = default(Position<T>);
		public Position(T xPos, T yPos)
		{
			X = xPos;
			Y = yPos;
		}
		/// <summary>
		/// Both Empty and Zero hold default values, so for a numeric T they are equal, and either
		/// can be compared against the out value of a failed TryParse.
		/// </summary>
		static private readonly Position<T> _Empty = new Position<T>(default(T), default(T));
		static public Position<T> Empty { get { return _Empty; } }

		public static bool operator ==(Position<T> first, Position<T> second)
		{
			// This goes through ValueType.Equals, which compares X and Y field by field, so (3, 4)
			// == (3, 4) and (3, 4) != (4, 3).
			return first.Equals(second);
		}
		public static bool operator !=(Position<T> first, Position<T> second)
		{
			return first.Equals(second) == false;
		}

		/// <summary>
		/// Text before the first 'x' becomes X, the next part Y; extra parts are ignored. Parsing
		/// uses NumberStyles.Float, so a double reads back what ToString writes (an integer T still
		/// refuses a fraction).
		/// </summary>
		static public Position<T> Parse(string text)
		{
			var str = text.Split('x');
			// NumberStyles.Float allows a sign, a decimal point, an exponent and surrounding
			// blanks. For a double, "2.5x-1" gives X 2.5 and Y -1, and "1e2x3" gives X 100.
			var x = (T)typeof(T).InvokeMember("Parse", BindingFlags.InvokeMethod | BindingFlags.Static | BindingFlags.Public, null, null, new object[] { str[0], NumberStyles.Float, CultureInfo.InvariantCulture });
			var y = (T)typeof(T).InvokeMember("Parse", BindingFlags.InvokeMethod | BindingFlags.Static | BindingFlags.Public, null, null, new object[] { str[1], NumberStyles.Float, CultureInfo.InvariantCulture });
			return new Position<T>(x, y);
		}
		static public bool TryParse(string text, out Position<T> position)
		{
			try
			{
				position = Parse(text);
				return true;
			}
			catch
			{
				// Any exception counts as failure, including a missing 'x', a value out of T's
				// range, or a T without the needed Parse overload.
				position = Empty;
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
			var stype = typeof(T);
			var typeFormat = stype.GetMember("ToString", MemberTypes.Method, BindingFlags.Instance | BindingFlags.Public)
								 .Any(M => M.ToString().IndexOf(typeof(IFormatProvider).Name, StringComparison.Ordinal) > -1);
			if (typeFormat)
			{
				var x = (string)stype.InvokeMember("ToString", BindingFlags.InvokeMethod | BindingFlags.Instance | BindingFlags.Public, null, X, new object[] { CultureInfo.InvariantCulture });
				var y = (string)stype.InvokeMember("ToString", BindingFlags.InvokeMethod | BindingFlags.Instance | BindingFlags.Public, null, Y, new object[] { CultureInfo.InvariantCulture });
				return $"{x}x{y}";
			}
			// This is reached only for a T without an IFormatProvider overload of ToString, and it
			// formats each field with its parameterless ToString.
			return $"{X}x{Y}";
		}
	}
}
