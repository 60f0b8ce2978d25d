using System.Collections;
using System.Collections.Generic;

namespace Lanvemex.Components.Data.PatternData.State
{
	/// <summary>
	/// The pair as the notation commands fill it with a collection initializer: the front action, then the rear one.
	/// </summary>
	public partial class NeedleActionIds : IEnumerable<NeedleActionId>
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

		public IEnumerator<NeedleActionId> GetEnumerator()
		{
			yield return Front;
			yield return Rear;
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
