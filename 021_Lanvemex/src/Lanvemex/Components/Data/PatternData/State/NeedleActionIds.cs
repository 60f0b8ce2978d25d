
/*
 * Pairs a front and a rear NeedleActionId and supports value comparison and copying.
 */
namespace Lanvemex.Components.Data.PatternData.State
{
	public partial class NeedleActionIds : Lanvemex.ILanvemexCloneable<NeedleActionIds>
	{
		private NeedleActionId front;

		private NeedleActionId rear;

		public NeedleActionId Front
		{
			get
			{
				return front;
			}
			set
			{
				front = value;
			}
		}

		public NeedleActionId Rear
		{
			get
			{
				return rear;
			}
			set
			{
				rear = value;
			}
		}

		public NeedleActionIds()
		{
		}

		public NeedleActionIds(NeedleActionId front, NeedleActionId rear)
		{
			Front = front;
			Rear = rear;
		}

		/// <summary>
		/// Returns false for null; otherwise both Front and Rear must match.
		/// </summary>
		public bool Equals(NeedleActionIds second)
		{
			if (second != null && Front == second.Front)
			{
				return Rear == second.Rear;
			}
			return false;
		}

		/// <summary>
		/// Shallow copy through MemberwiseClone; Front and Rear are enum values, so changing them
		/// on the clone leaves the source untouched.
		/// </summary>
		public NeedleActionIds LanvemexClone()
		{
			return (NeedleActionIds)MemberwiseClone();
		}
	}
}
