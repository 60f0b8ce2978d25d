using System.Runtime.InteropServices;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.KnittingElement;
using Lanvemex.Components.Data.PatternData.PatternElement;
using JetBrains.Annotations;

namespace Lanvemex.Components.Technic
{
    /// <summary> Classe KnittingElementInsert. </summary>
    /// <remarks> Singleton. </remarks>
    [Guid("77337D64-9408-43FD-8D94-B1E5A89F518A")]
    [Singleton]
    public interface IKnittingElementInsert
    {
        #region insertion
     
        /// <summary> Insert knitting elements with KeInsert. </summary>
        /// <param name="rows"> Row d'origine de KA= row target pour le calcul de position des KE. </param>
        /// <param name="stateDataBase"> La donnée state d'insertion. </param>
        /// <param name="offsetX"> L'offset d'insertion en X. </param>
        /// <param name="args"> Instance du paramtère args. </param>
        /// <remarks> Les KEs sont insérés les uns à côté les autres sans ajustement des positions d'insertion.</remarks>
        void InsertKnittingElementsWithKeInsert(IRowData[] rows, IStateDataBase stateDataBase, int offsetX, [NotNull] KnittingElementInsertArgs args);

        #endregion
    }
}
