/*
 * Declares what a tech rule exposes about row transfer and row collection, on top of tool status
 * and mode queries from its two base interfaces.
 */
using System.Runtime.InteropServices;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Machine;
using Lanvemex.Components.Data.PatternData.State;
using static Lanvemex.Components.Data.PatternData.State.IControlDataEnums;
using Lanvemex.Components.Technic;
using PresserFootRanges = Lanvemex.Components.Technic.PresserFootRanges;

namespace Lanvemex.Vision.TechRules {
	[Guid("3F893992-EAB2-4945-B319-702F9DA8A51B")]
	public interface IYarnCarriers : ITechRuleToolStatusAccess, IMode03AndNegativeRequestStateQueryable
	{
		/// <summary>
		/// The next row to transfer as a row object; the following property holds it as a pattern
		/// number.
		/// </summary>
		Lanvemex.Components.Technic.SrcAndDestDataRow NextRowToTransfer { get; set; }
		int NextRowToTransferPatternNr { get; set; }
		void SetNextRowTransferType(int patternNr);
		bool IsRowCollected(int patternNr);
		void SetAllRowsCollected(bool collectedOk, bool verbose);
		/// <summary>
		/// Returns a nullable direction, so implementations can report that none is known.
		/// </summary>
		System.Nullable<CarriageDirection> CalculateCarriageDirectionOfCurrentRow();
	}
}
