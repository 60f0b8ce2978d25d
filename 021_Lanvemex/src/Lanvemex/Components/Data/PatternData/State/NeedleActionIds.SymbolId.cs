/*
 * Gives the action pair a symbol built from its front and rear actions.
 */
namespace Lanvemex.Components.Data.PatternData.State
{
	public partial class NeedleActionIds
	{
		/// <summary>
		/// Recomputed on every read, so it follows later changes to Front or Rear.
		/// </summary>
		public SymbolId SymbolId => NeedleDataConverter.CreateSymbolId(Front, Rear);
	}
}
