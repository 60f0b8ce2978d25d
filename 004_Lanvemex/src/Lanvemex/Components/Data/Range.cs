/*
 * Holds a From and To bound of one numeric value type and converts it to and from text of the form
 * "From~To". Parse and ToString call T's Parse and ToString through reflection, and TryParse turns
 * any failure into Empty. Nothing orders the bounds, so From may exceed To.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Numerics;
using System.Reflection;

namespace Lanvemex.Components.Data
{
	[DebuggerDisplay("From = {From}, To = {To}")]
	public struct Range<T> where T : struct
	{
		public T From;
		public T To;
		public Range(T from, T to)
		{
			From = from;
			To = to;
		}
		static private readonly Range<T> _Empty = new Range<T>(default(T), default(T));
		static public Range<T> Empty { get { return _Empty; } }

		public static bool operator ==(Range<T> first, Range<T> second)
		{
			// Equality is field-by-field via ValueType.Equals, so 1~5 and 5~1 are different
			// ranges.
			return first.Equals(second);
		}
		public static bool operator !=(Range<T> first, Range<T> second)
		{
			return first.Equals(second) == false;
		}

		static public Range<T> Parse(string text)
		{
			// The '~' separator lets a leading minus sign stay part of the number, so "-3~4" gives
			// From -3 and To 4, and "10~5" is accepted unchanged.
			var str = text.Split('~');
			// NumberStyles.Integer rejects a decimal point even when T is double, so "1.5~2" makes
			// TryParse return false.
			var from = (T)typeof(T).InvokeMember("Parse", BindingFlags.InvokeMethod | BindingFlags.Static | BindingFlags.Public, null, null, new object[] { str[0], NumberStyles.Integer, CultureInfo.InvariantCulture });
			var to = (T)typeof(T).InvokeMember("Parse", BindingFlags.InvokeMethod | BindingFlags.Static | BindingFlags.Public, null, null, new object[] { str[1], NumberStyles.Integer, CultureInfo.InvariantCulture });
			return new Range<T>(from, to);
		}
		static public bool TryParse(string text, out Range<T> Range)
		{
			try
			{
				Range = Parse(text);
				return true;
			}
			catch
			{
				// For a numeric T the failure value is 0~0, which is indistinguishable from a
				// parsed "0~0" except by the return value.
				Range = Empty;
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
				var from = (string)stype.InvokeMember("ToString", BindingFlags.InvokeMethod | BindingFlags.Instance | BindingFlags.Public, null, From, new object[] { CultureInfo.InvariantCulture });
				var to = (string)stype.InvokeMember("ToString", BindingFlags.InvokeMethod | BindingFlags.Instance | BindingFlags.Public, null, To, new object[] { CultureInfo.InvariantCulture });
				// The output uses the same '~' format that Parse reads, e.g. From 5 and To 10
				// become "5~10".
				return $"{from}~{to}";
			}
			return $"{From}~{To}";
		}
	}
}
