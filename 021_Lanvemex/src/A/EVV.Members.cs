using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Members of the shape rasterizer that its pieces call and none of them declares.
	/// </summary>
	internal sealed partial class EVV
	{
		/// <summary>
		/// The columns of a row whose cell has a left shape key, from the left; EVV.2 pairs them with
		/// those of the row before. The iterator is EVV.5's WVV, which the compiler made of this member.
		/// </summary>
		private IEnumerable<int> WH(int line)
		{
			return new WVV(-2) { ecw = this, ecx = line };
		}

		/// <summary>
		/// The columns of a row whose cell has a right shape key (EVV.5's HVV), as <see cref="WH(int)"/>
		/// gives the left ones.
		/// </summary>
		private IEnumerable<int> HH(int line)
		{
			return new HVV(-2) { edb = this, edc = line };
		}
	}
}
