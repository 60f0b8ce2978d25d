/*
 * Converts between front/back needle action pairs and symbol or description ids using a 64-entry
 * table indexed by front times eight plus back; the reverse lookup searches that table.
 */
using System.Linq;

namespace Lanvemex.Components.Data.PatternData.State
{
	public static partial class NeedleDataConverter
	{
		private static readonly SymbolDefinition[] symbolDefinitions;

		private static readonly SymbolId fallbackSymbolId;

		/// <summary>
		/// The table is filled before entry 1 is read as the fallback symbol.
		/// </summary>
		static NeedleDataConverter()
		{
			symbolDefinitions = new SymbolDefinition[64];
			InitializeSymbolDefinitions();
			fallbackSymbolId = symbolDefinitions[1].AuxiliaryId;
		}

		public static AlternateNeedleActionDescriptionId CreateAlternateNeedleActionDescriptionId(NeedleActionId front, NeedleActionId back)
		{
			// Front and back must each be 0 to 7 to stay inside the table; front 2, back 5 gives
			// index 21.
			ushort index = (ushort)(((byte)front << 3) | (byte)back);
			SymbolDefinition symbolDefinition = symbolDefinitions[index];
			if (!symbolDefinition.IsValid)
			{
				return default(AlternateNeedleActionDescriptionId);
			}
			return symbolDefinition.DescriptionId;
		}

		public static SymbolId CreateSymbolId(NeedleActionId front, NeedleActionId back)
		{
			ushort index = (ushort)(((byte)front << 3) | (byte)back);
			SymbolDefinition symbolDefinition = symbolDefinitions[index];
			if (!symbolDefinition.IsValid)
			{
				return fallbackSymbolId;
			}
			return symbolDefinition.AuxiliaryId;
		}

		public static void GetNeedleActionIds(SymbolId symbolId, out NeedleActionId front, out NeedleActionId back)
		{
			if (!symbolDefinitions.Any((SymbolDefinition definition) => definition.AuxiliaryId == symbolId))
			{
				front = default(NeedleActionId);
				back = default(NeedleActionId);
				return;
			}
			ushort foundIndex = 0;
			ushort index = 1;
			// The first match from index 1 wins; a match only at index 0 leaves both actions 0.
			while (index < 64)
			{
				if (symbolDefinitions[index].AuxiliaryId == symbolId)
				{
					foundIndex = index;
					break;
				}
				index++;
			}
			// Index 21 splits back into front 2 and back 5.
			int frontValue = (foundIndex >> 3) & 7;
			int backValue = foundIndex & 7;
			front = (NeedleActionId)frontValue;
			back = (NeedleActionId)backValue;
		}
	}
}
