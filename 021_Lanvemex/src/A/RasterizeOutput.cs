using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.PatternElement;
using Lanvemex.Components.Infrastructure;

namespace A
{
	/// <summary>
	/// What the shape rasterizer's RasterizeShape puts out (its state's Output): its messages, which go
	/// to the state's evidence messages, and the cells it assigns a needle or a fade-out to, or clears,
	/// which go to the floating form's info center as the cells' actions.
	/// </summary>
	internal sealed class RasterizeOutput
	{
		private readonly OVV state;

		public RasterizeOutput(OVV state)
		{
			this.state = state;
		}

		public void Add(EvidenceMessage message)
		{
			state.EvidenceMessages.Add(message);
		}

		public void NoNeedle(int row, int column)
		{
			state.floatFormInfo.RemoveAction(row, column);
		}

		public void NeedleAssigned(int row, int column, Key16 lineKey, FloatingFormInfoItemSectionKind kind, Key16 specialKey)
		{
			state.floatFormInfo.SetAction(row, column, lineKey, kind, specialKey);
		}

		public void FadeOutAssigned(int row, int column, Key16 lineKey, FloatingFormInfoItemSectionKind kind, Key16 specialKey)
		{
			state.floatFormInfo.SetAction(row, column, lineKey, kind, specialKey);
		}
	}
}
