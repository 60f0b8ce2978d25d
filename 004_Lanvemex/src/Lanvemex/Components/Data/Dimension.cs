/*
 * Holds a width and height of one numeric value type and converts it to and from text of the form
 * "WxH". Parse and ToString reach T's own Parse and ToString through reflection, because the
 * struct constraint on T exposes no numeric members. TryParse wraps Parse and falls back to Empty.
 * Equality and hashing come from ValueType, which compares the two fields.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Numerics;
using System.Reflection;

namespace Lanvemex.Components.Data
{
	[DebuggerDisplay("Width = {Width}, Height = {Height}")]
	public struct Dimension<T> where T : struct
	{
		public T Width;
		public T Height;
		public Dimension(T width, T height)
		{
			Width = width;
			Height = height;
		}
		static private readonly Dimension<T> _Empty = new Dimension<T>(default(T), default(T));
		static public Dimension<T> Empty { get { return _Empty; } }

		public static bool operator ==(Dimension<T> first, Dimension<T> second)
		{
			return first.Equals(second);
		}
		public static bool operator !=(Dimension<T> first, Dimension<T> second)
		{
			return first.Equals(second) == false;
		}

		static public Dimension<T> Parse(string text)
		{
			// Only the first two pieces are read, so "640x480x2" gives 640 by 480, while text
			// without an 'x' leaves str[1] missing and throws.
			var str = text.Split('x');
			// T needs a public static Parse(string, NumberStyles, IFormatProvider).
			// NumberStyles.Integer allows a sign and surrounding blanks but no decimal point, so
			// "-5x3" parses and "1.5x3" does not.
			var width = (T)typeof(T).InvokeMember("Parse", BindingFlags.InvokeMethod | BindingFlags.Static | BindingFlags.Public, null, null, new object[] { str[0], NumberStyles.Integer, CultureInfo.InvariantCulture });
			var height = (T)typeof(T).InvokeMember("Parse", BindingFlags.InvokeMethod | BindingFlags.Static | BindingFlags.Public, null, null, new object[] { str[1], NumberStyles.Integer, CultureInfo.InvariantCulture });
			return new Dimension<T>(width, height);
		}
		static public bool TryParse(string text, out Dimension<T> dim)
		{
			try
			{
				dim = Parse(text);
				return true;
			}
			catch
			{
				// For a numeric T a failure yields 0x0, the same value that parsing "0x0" gives,
				// so only the return value tells the two apart.
				dim = Empty;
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
			// This is true when T has a public ToString overload whose signature text mentions
			// IFormatProvider, as int and double do. Only then are both fields written with the
			// invariant culture.
			var typeFormat = stype.GetMember("ToString", MemberTypes.Method, BindingFlags.Instance | BindingFlags.Public)
								 .Any(M => M.ToString().IndexOf(typeof(IFormatProvider).Name, StringComparison.Ordinal) > -1);
			if (typeFormat)
			{
				var width = (string)stype.InvokeMember("ToString", BindingFlags.InvokeMethod | BindingFlags.Instance | BindingFlags.Public, null, Width, new object[] { CultureInfo.InvariantCulture });
				var height = (string)stype.InvokeMember("ToString", BindingFlags.InvokeMethod | BindingFlags.Instance | BindingFlags.Public, null, Height, new object[] { CultureInfo.InvariantCulture });
				return $"{width}x{height}";
			}
			return $"{Width}x{Height}";
		}
	}

}
