using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Machine;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Technic;

namespace Lanvemex.Vision.TechRules {
	/// <summary>
	/// Interface so other technic rules can easily access 
	/// some attributes.
	/// </summary>
	[Description("Technikregel: TODO"), Guid("FED95AB4-C063-4684-B1C0-CBEF613CBA18")]
	public interface IOriginInternalRule :
		ITechRuleToolStatusAccess,
		IMode03AndNegativeRequestStateQueryable
	{
		/// <summary>
		/// Stitch lengths are exposed per carriage side and color so other technic rules can read
		/// them without recomputing.
		/// </summary>
		int StitchingLengthColorA { get; }
		int StitchingLengthMaxColor { get; }
		int StitchingLengthLeftColor { get; }
		int StitchingLengthRightColor { get; }
		int StitchingLengthTrimYarnCarriers { get; }
		int StitchingLengthMax { get; }
		/// <summary>
		/// These setters only update internal state and return nothing, so callers read the
		/// matching properties afterwards.
		/// </summary>
		void SetMaxStitchingLengthNeeded();
		void SetStitchingLengthMax();
		void SetStitchingLengthLeft();
		NeedlePositionConverter NpcNeedleLocationInfo { get; }
		ICollectedRowData CollectedData { get; }
		/// <summary>
		/// Transfer state is settable here so rules sharing this interface see the same row to
		/// transfer.
		/// </summary>
		bool IsRowTransferred { get; set; }
		int NextRowToTransfer { get; set; }
		void SetNextRowTransferType(int patternNr);
		/// <summary>
		/// Reports whether the given pattern number has already been gathered into the collected
		/// row data.
		/// </summary>
		bool IsRowCollected(int patternNr);
		void UpdateLoopContinuationPatternNr(int nextPatNr);
		void SetCarrierState();
		/// <summary>
		/// Calculates data for a specific pattern nr.
		/// </summary>
		/// <param name="patternNr">Pattern number</param>
		bool CollectData(int patternNr, out Dictionary<Key16, YcStateContainer> ycStates);
		/// <summary>
		/// Whether still all paterns were collected that run on yarn carriers that shall go into Prog loop
		/// </summary>
		bool AreAllRowsCollected { get; set; }

		/* Yarn carriers */
		bool HasYarnCarrierCollisions { get; set; }
		/// <summary>
		/// Sets HasYarnCarrierCollisions; GetYarnCarrierCollisions then returns the colliding
		/// carriers keyed by carrier number.
		/// </summary>
		void CheckYarnCarrierCollisions();
		Dictionary<Key16, YcStateContainer> GetYarnCarrierCollisions();
		void MakeYarnCarriersPassive(Key16 nr);
		/// <summary>
		/// Returns collision information with yc nr conflict.
		/// </summary>
		/// <param name="ycNr">Yarn carrier where conflict occured.</param>
		/// <param name="conflictingInfo">Collision info.</param>
		/// <returns>True if carrier was passive because of yc conflict.</returns>
		bool IsInConflict(Key16 ycNr, out YarnCarrierCollisionInfo conflictingInfo);
		void ConvertCarrierToPartlyConsumed(Key16 nr, YcType ycType);
		/// <summary>
		/// Reading the converted carriers also empties the list, so a second call returns only
		/// conversions made since.
		/// </summary>
		Dictionary<Key16, int> GetAndClearConvertedYarnCarriers();
		/// <summary>
		/// When this returns true, collidingNr holds the number that collides with the selected
		/// carrier.
		/// </summary>
		bool GetYarnCarrierCollision(Key16 nr, Key16 selected, out int collidingNr);
		bool GetYarnCarrierCollision(PresserFootRanges pressFoot, YarnCarrierState ycState, out int collidingNr);
		bool IsOwnNeedeIsBelowTransferPosition(NeedleActionId needleActionId);
		bool CheckNeedleIsBelowTransferPosition(NeedleActionId needleActionId);
	}
}
