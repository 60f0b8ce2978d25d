namespace Lanvemex.Components.Data.PatternData.State
{
	public partial class NeedleActionIds
	{
		/// <summary>How many actions <see cref="Add"/> has put in.</summary>
		private int addedCount;

		/// <summary>
		/// Puts an action into the pair as the needle action insert commands fill it, one after the other: the first
		/// is the front action, the next the rear one.
		/// </summary>
		public void Add(NeedleActionId needleAction)
		{
			if (addedCount++ == 0)
			{
				Front = needleAction;
			}
			else
			{
				Rear = needleAction;
			}
		}
	}
}
