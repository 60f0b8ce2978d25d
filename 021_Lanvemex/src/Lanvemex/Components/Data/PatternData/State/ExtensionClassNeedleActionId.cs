
/*
 * Extension predicates classify a NeedleActionId in two different ways. The flag-style tests, such
 * as IsTransfer, IsKnitting and IsEmpty, mask bits, so a value that carries extra bits can still
 * match. The other extensions forward to the static IsA* methods, which compare against exact
 * values or offset windows, so a combined value matches only if it equals one of the listed cases.
 */
namespace Lanvemex.Components.Data.PatternData.State
{
	public static class ExtensionClassNeedleActionId
	{
		/// <summary>
		/// True only when every bit of Transfer is present in id; any other bits are ignored.
		/// </summary>
		public static bool IsTransfer(this NeedleActionId id)
		{
			return (id & NeedleActionId.Transfer) == NeedleActionId.Transfer;
		}

		public static bool IsKnitting(this NeedleActionId id)
		{
			return (id & NeedleActionId.Knitting) == NeedleActionId.Knitting;
		}

		public static bool IsCastOffLoopSinking(this NeedleActionId id)
		{
			return (id & NeedleActionId.CastOffLoopSinking) == NeedleActionId.CastOffLoopSinking;
		}

		/// <summary>
		/// True if id shares any bit with EmptyOrNANot, otherwise only if it carries all bits of
		/// EmptyAndAdditionalBites; this is looser than IsEmptyOrNANot, which needs all
		/// EmptyOrNANot bits.
		/// </summary>
		public static bool IsEmpty(this NeedleActionId id)
		{
			if ((id & NeedleActionId.EmptyOrNANot) == 0)
			{
				return (id & NeedleActionId.EmptyAndAdditionalBites) == NeedleActionId.EmptyAndAdditionalBites;
			}
			return true;
		}

		public static bool IsEmptyOrNANot(this NeedleActionId id)
		{
			return (id & NeedleActionId.EmptyOrNANot) == NeedleActionId.EmptyOrNANot;
		}

		public static bool IsStitch(this NeedleActionId id)
		{
			return IsAStitch(id);
		}

		public static bool IsTuck(this NeedleActionId id)
		{
			return IsATuck(id);
		}

		public static bool IsFloat(this NeedleActionId id)
		{
			return IsAFloat(id);
		}

		public static bool IsDeliver(this NeedleActionId id)
		{
			return IsADeliver(id);
		}

		public static bool IsReceive(this NeedleActionId id)
		{
			return IsAReceive(id);
		}

		/// <summary>
		/// Exact match against three values, not a bit test, so a value that combines
		/// AdditionalBiteKnitting with other bits returns false.
		/// </summary>
		public static bool IsAdditional(this NeedleActionId id)
		{
			if (id != NeedleActionId.AdditionalBiteKnitting && id != NeedleActionId.AdditionalBiteTransfer && id != NeedleActionId.EmptyAndAdditionalBites)
			{
				return false;
			}
			return true;
		}

		public static bool IsCastOff(this NeedleActionId id)
		{
			return IsACastOff(id);
		}

		public static bool IsLoopSinking(this NeedleActionId id)
		{
			return IsALoopSinking(id);
		}

		public static bool IsNot(this NeedleActionId id)
		{
			return IsANot(id);
		}

		public static bool IsDontCare(this NeedleActionId id)
		{
			return IsADontCare(id);
		}

		public static bool IsOutsideShape(this NeedleActionId id)
		{
			return IsAOutsideShape(id);
		}

		/// <summary>
		/// Matches only these seven exact values; CastOffLoopSinking is listed here and is also
		/// accepted by IsACastOff, so one value can be both a stitch and a cast-off.
		/// </summary>
		public static bool IsAStitch(NeedleActionId needleAction)
		{
			switch (needleAction)
			{
			case NeedleActionId.Knitting:
			case NeedleActionId.AdditionalBiteKnitting:
			case NeedleActionId.CastOff:
			case NeedleActionId.CastOffLoopSinking:
			case NeedleActionId.CastOffAdditionalBiteKnitting:
			case NeedleActionId.CastOffAdditionalBiteLoopSinking:
			case NeedleActionId.AllNeedlesKnit:
				return true;
			default:
				return false;
			}
		}

		public static bool IsATuck(NeedleActionId needleAction)
		{
			if (needleAction != NeedleActionId.Transfer && needleAction != NeedleActionId.AdditionalBiteTransfer)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Accepts EmptyAndAdditionalBites, or any value for which the value minus 56, computed in
		/// the enum's own type, is at most X4.
		/// </summary>
		public static bool IsAFloat(NeedleActionId needleAction)
		{
			if (needleAction == NeedleActionId.EmptyAndAdditionalBites || needleAction - 56 <= NeedleActionId.X4)
			{
				return true;
			}
			return false;
		}

		public static bool IsADeliver(NeedleActionId needleAction)
		{
			// Deliver covers values up to SK1_AdditionalBite, values whose offset by 49 is at most
			// SK1_Transfer, and the two asymmetric additional-bite values.
			if (needleAction <= NeedleActionId.SK1_AdditionalBite || needleAction == NeedleActionId.AsymmetricAdditionalBiteKnitting || needleAction - 49 <= NeedleActionId.SK1_Transfer || needleAction == NeedleActionId.AsymmetricAdditionalBiteTransfer)
			{
				return true;
			}
			return false;
		}

		public static bool IsAReceive(NeedleActionId needleAction)
		{
			// Receive covers two cast-off values plus two offset windows, one offset by 36 and one
			// by 51, each bounded by SK2.
			if (needleAction == NeedleActionId.CastOffEmpty || needleAction == NeedleActionId.CastOffDontCare || needleAction - 36 <= NeedleActionId.SK2 || needleAction - 51 <= NeedleActionId.SK2)
			{
				return true;
			}
			return false;
		}

		public static bool IsACastOff(NeedleActionId needleAction)
		{
			if (needleAction != NeedleActionId.CastOff && needleAction != NeedleActionId.CastOffLoopSinking)
			{
				return false;
			}
			return true;
		}

		public static bool IsALoopSinking(NeedleActionId needleAction)
		{
			return NeedleActionId.LoopSinking == needleAction;
		}

		public static bool IsANot(NeedleActionId needleAction)
		{
			return NeedleActionId.Not == needleAction;
		}

		public static bool IsADontCare(NeedleActionId needleAction)
		{
			return NeedleActionId.DontCare == needleAction;
		}

		public static bool IsAOutsideShape(NeedleActionId needleAction)
		{
			return NeedleActionId.OutsideShape == needleAction;
		}
	}
}
