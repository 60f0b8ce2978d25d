/*
 * Pairs a Start and End bound of one numeric value type with a Value of a second type, in text of
 * the form "Start~End~Value". Parse reads all three pieces through each type's own Parse(string,
 * NumberStyles, IFormatProvider), and TryParse maps any failure to Empty. ToString writes the same
 * three-part form. Unlike the sibling types, it has no equality operators and no Equals override,
 * so comparison falls to ValueType.Equals.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Numerics;
using System.Reflection;

namespace Lanvemex.Components.Data
{
	[DebuggerDisplay("Start = {Start}, End = {End}")]
	public struct SpanWithValue<T1, T2> where T1 : struct
	{
		public T1 Start;
		public T1 End;
		/// <summary>
		/// T2 is not constrained to a struct. For a reference type, the Value in Empty is null.
		/// </summary>
		public T2 Value;

		public SpanWithValue(T1 start, T1 end, T2 value)
		{
			Start = start;
			End = end;
			Value = value;
		}
		static private readonly SpanWithValue<T1, T2> _Empty = new SpanWithValue<T1, T2>(default(T1), default(T1), default(T2));
		static public SpanWithValue<T1, T2> Empty { get { return _Empty; } }

		static public SpanWithValue<T1, T2> Parse(string text)
		{
			// At least three '~' pieces are needed; fewer throw, and any after the third are
			// ignored. For example, "0~9~3" gives Start 0, End 9 and Value 3.
			var str = text.Split('~');
			var start = (T1)typeof(T1).InvokeMember("Parse", BindingFlags.InvokeMethod | BindingFlags.Static | BindingFlags.Public, null, null, new object[] { str[0], NumberStyles.Integer, CultureInfo.InvariantCulture });
			var end = (T1)typeof(T1).InvokeMember("Parse", BindingFlags.InvokeMethod | BindingFlags.Static | BindingFlags.Public, null, null, new object[] { str[1], NumberStyles.Integer, CultureInfo.InvariantCulture });
			// Value is parsed with NumberStyles.Integer as well. A T2 that lacks a public static
			// Parse with this signature makes Parse throw, and TryParse then returns false.
			var value = (T2)typeof(T2).InvokeMember("Parse", BindingFlags.InvokeMethod | BindingFlags.Static | BindingFlags.Public, null, null, new object[] { str[2], NumberStyles.Integer, CultureInfo.InvariantCulture });
			return new SpanWithValue<T1, T2>(start, end, value);
		}
		static public bool TryParse(string text, out SpanWithValue<T1, T2> spanWithValue)
		{
			try
			{
				spanWithValue = Parse(text);
				return true;
			}
			catch
			{
				spanWithValue = Empty;
				return false;
			}
		}
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
		public override string ToString()
		{
			var type1 = typeof(T1);
			var typeFormat1 = type1.GetMember("ToString", MemberTypes.Method, BindingFlags.Instance | BindingFlags.Public)
								 .Any(M => M.ToString().IndexOf(typeof(IFormatProvider).Name, StringComparison.Ordinal) > -1);
			var type2 = typeof(T2);
			var typeFormat2 = type2.GetMember("ToString", MemberTypes.Method, BindingFlags.Instance | BindingFlags.Public)
								 .Any(M => M.ToString().IndexOf(typeof(IFormatProvider).Name, StringComparison.Ordinal) > -1);
			// The invariant culture is used only when both types have an IFormatProvider overload
			// of ToString. If either lacks one, all three fields fall back to their parameterless
			// ToString, including Start and End.
			if (typeFormat1 && typeFormat2)
			{
				var start = (string)type1.InvokeMember("ToString", BindingFlags.InvokeMethod | BindingFlags.Instance | BindingFlags.Public, null, Start, new object[] { CultureInfo.InvariantCulture });
				var end = (string)type1.InvokeMember("ToString", BindingFlags.InvokeMethod | BindingFlags.Instance | BindingFlags.Public, null, End, new object[] { CultureInfo.InvariantCulture });
				var value = (string)type2.InvokeMember("ToString", BindingFlags.InvokeMethod | BindingFlags.Instance | BindingFlags.Public, null, Value, new object[] { CultureInfo.InvariantCulture });
				return $"{start}~{end}~{value}";
			}
			return $"{Start}~{End}~{Value}";
		}
	}
}
