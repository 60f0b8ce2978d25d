
namespace Lanvemex.Components.Data.PatternData.State
{
	/// <summary>
	/// Front and rear needle actions for one needle position.
	/// </summary>
	public class NeedleActionIds : Lanvemex.ILanvemexCloneable<NeedleActionIds>
	{
		private Components.Data.PatternData.Tables.Pattern.NeedleActionId front;

		private Components.Data.PatternData.Tables.Pattern.NeedleActionId rear;

		public Components.Data.PatternData.Tables.Pattern.NeedleActionId Front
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

		public Components.Data.PatternData.Tables.Pattern.NeedleActionId Rear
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

		public NeedleActionIds(Components.Data.PatternData.Tables.Pattern.NeedleActionId front, Components.Data.PatternData.Tables.Pattern.NeedleActionId rear)
		{
			Front = front;
			Rear = rear;
		}

		/// <summary>
		/// Null never matches. Both actions must be equal.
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
		/// A shallow copy is enough because both fields are enum values.
		/// </summary>
		public NeedleActionIds LanvemexClone()
		{
			return (NeedleActionIds)MemberwiseClone();
		}

		/// <summary>
		/// Computed on each read from the current Front and Rear.
		/// </summary>
		public SymbolId SymbolId => PermissibleSymbol.SymbolIdFromNeedleActionIds(Front, Rear);
	}
}
