using System.Collections.Generic;
using System.Runtime.InteropServices;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.KnittingElement;
using Lanvemex.Components.Data.PatternData.PatternElement;
using System;

namespace Lanvemex.Components.Technic
{
    /// <summary> Interface de la classe KEMatching. </summary>
    [Guid("EAEE463F-CDFD-4316-AB39-99569CF2EF54")]
    public interface IKEMatching
    {
        /// <summary> Set les données d'insertion dans les zones vides du motif </summary>
        List<MatchingInsertInfo> InsertInfo { set; }

        /// <summary> Effectue les recherches des matchs à partir d'une ligne de motif pour les données de substitutions spécifiées. </summary>
        /// <param name="patternRow"> Une ligne de la plage de lignes du motif pour la recherche des lignes correspondantes. </param>
        /// <param name="rangeInPattern"> La plage de la recherche dans les lignes de motif. </param>
        /// <param name="tile"> Le Span qui indique la tuile de recherche. </param>   
        /// <param name="knittingElement"> Le knitting element de data. </param>  
        /// <returns> L'interface du résultat de scan. </returns>
        IPatternElementData MatchRange(IRowData patternRow, Data.Span<int> rangeInPattern, KeTile tile, IKnittingElementData knittingElement);

        /// <summary> Effectue les recherches des matchs à partir d'une ligne de motif pour les données de substitutions spécifiées. </summary>
        /// <param name="patternRow"> Une ligne de la plage de lignes du motif pour la recherche des lignes correspondantes. </param>
        /// <param name="rangeInPattern"> La plage de la recherche dans les lignes de motif. </param>
        /// <param name="tile"> Le Span qui indique la tuile de recherche. </param>
        /// <returns> L'interface du résultat de scan. </returns>
        List<MatchingOutInfo> MatchRangeList(IRowData patternRow, Data.Span<int> rangeInPattern, KeTile tile, IKnittingElementData knittingElement);
    }
}
