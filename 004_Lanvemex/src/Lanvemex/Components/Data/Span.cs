/*
 * Describes a run of items by its first position and its length over one numeric value type, with
 * text of the form "Start~Count". Parse and ToString work through reflection on T as the sibling
 * pair types do. The derived End is computed by testing T against a fixed set of numeric types.
 * DebuggerDisplay evaluates End, so the debugger shows it alongside the stored fields.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Numerics;
using System.Reflection;

namespace Lanvemex.Components.Data
{
	[DebuggerDisplay("Start = {Start}, Count = {Count}, End = {End}")]
	public struct Span<T> where T : struct
	{
		public T Start;
		public T Count;
		public Span(T start, T count)
		{
			Start = start;
			Count = count;
		}
		static private readonly Span<T> _Empty = new Span<T>(default(T), default(T));
		static public Span<T> Empty { get { return _Empty; } }
		/// <summary>
		/// End is the last position covered, Start + Count - 1. For example, Start 10 and Count 5
		/// give End 14, and Count 0 gives End = Start - 1 (10 gives 9).
		/// </summary>
		[Obsolete("Very slow - only for debugging")]
		public T End
		{
			get
			{
				if (typeof(T) == typeof(double))
				{
					// Unboxing must name the exact runtime type, so each branch first checks
					// typeof(T) and then routes the value through object in both directions.
					var start = (double)(object)Start;
					var count = (double)(object)Count;
					return (T)(object)(start + count - 1);
				}
				else if (typeof(T) == typeof(int))
				{
					var start = (int)(object)Start;
					var count = (int)(object)Count;
					return (T)(object)(start + count - 1);
				}
				else if (typeof(T) == typeof(uint))
				{
					var start = (uint)(object)Start;
					var count = (uint)(object)Count;
					// The uint branch subtracts 1u. In an unchecked context, Start 0 with Count 0
					// wraps to uint.MaxValue rather than going negative.
					return (T)(object)(start + count - 1u);
				}
				else if (typeof(T) == typeof(short))
				{
					var start = (short)(object)Start;
					var count = (short)(object)Count;
					// The short and ushort operands are promoted to int for the arithmetic, and
					// the sum is narrowed back before boxing. Otherwise the boxed int could not be
					// unboxed as T.
					return (T)(object)(short)(start + count - 1);
				}
				else if (typeof(T) == typeof(ushort))
				{
					var start = (ushort)(object)Start;
					var count = (ushort)(object)Count;
					return (T)(object)(ushort)(start + count - 1);
				}
				else { throw new NotSupportedException(); }
			}
		}

		public static bool operator ==(Span<T> first, Span<T> second)
		{
			return first.Equals(second);
		}
		public static bool operator !=(Span<T> first, Span<T> second)
		{
			return first.Equals(second) == false;
		}

		static public Span<T> Parse(string text)
		{
			// The text holds Count, not End, so "10~5" gives Start 10 and Count 5, which covers 10
			// through 14.
			var str = text.Split('~');
			var start = (T)typeof(T).InvokeMember("Parse", BindingFlags.InvokeMethod | BindingFlags.Static | BindingFlags.Public, null, null, new object[] { str[0], NumberStyles.Integer, CultureInfo.InvariantCulture });
			var count = (T)typeof(T).InvokeMember("Parse", BindingFlags.InvokeMethod | BindingFlags.Static | BindingFlags.Public, null, null, new object[] { str[1], NumberStyles.Integer, CultureInfo.InvariantCulture });
			return new Span<T>(start, count);
		}
		static public bool TryParse(string text, out Span<T> span)
		{
			try
			{
				span = Parse(text);
				return true;
			}
			catch
			{
				span = Empty;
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
				var start = (string)stype.InvokeMember("ToString", BindingFlags.InvokeMethod | BindingFlags.Instance | BindingFlags.Public, null, Start, new object[] { CultureInfo.InvariantCulture });
				var count = (string)stype.InvokeMember("ToString", BindingFlags.InvokeMethod | BindingFlags.Instance | BindingFlags.Public, null, Count, new object[] { CultureInfo.InvariantCulture });
				// Writing Count instead of End keeps the output in the form Parse reads back.
				return $"{start}~{count}";
			}
			return $"{Start}~{Count}";
		}
	}

}
