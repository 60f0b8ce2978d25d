using System.Collections.Generic;
using System.Runtime.InteropServices;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Pattern;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.KnittingElement;

namespace Lanvemex.Components.Technic
{
    /// <summary> Interface pour les libraries de tri des lignes. </summary>
    /// <remarks> Différents algorithmes utilisent des communs functions. </remarks>
    [Guid("18735539-7283-4E2A-972A-E6BB596EC30A")]
    public interface ISortRowsCommonFunctions
    {
        /// <summary> Get ou set designStateData </summary>
        IStateDataBase StateData { get; set; }

        /// <summary> Get l'état d'initialisation. </summary>
        bool IsInitialized { get; }

        /// <summary> Lance l'initialisation. </summary>
        bool Initialize(bool doGetAndSavePatternData = true);

        /// <summary> Get tous les knittingElementds avec les CP à l'intérieur. </summary>
        IList<FKey16> GetLocalizedKesWithConnectionPoints();

        /// <summary> Get le dictionnaire du row index et le row ordre dans la data. </summary>
        Dictionary<int, SortRowsPatternData> GetPatternDataByRowIndex();

        /// <summary> Verifie le partage des IFs entre 2 couleurs </summary>
        bool IsAnySameYarnfeederUsed(Key16 color1, Key16 color2, out bool areAllSameYarnFeeders, out bool isPlatingColor);

        /// <summary> Lance un expand des lignes. </summary>
        void DoExpand(IList<SrcAndDestDataRow> scrDataRows, bool doCalcShapeSpans = false, bool doAdaptationOfGoreFlags = false);
    }
}
