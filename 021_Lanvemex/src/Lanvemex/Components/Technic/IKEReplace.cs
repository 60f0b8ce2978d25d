using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.KnittingElement;

namespace Lanvemex.Components.Technic
{
    /// <summary> Interface de la classe KeReplace. </summary>
    [Guid("F47F74B8-D04D-4F93-9C8C-EB858CA9B896")]
    public interface IKEReplace
    {
        /// <summary> Substitue des KE par une autre dans un range défini.
        /// <para>Liste toutes les rows dont le contenu est alteré par la substitution.</para>
        /// <para>Dans certains cas de figures la KE source peut se retrouver en fin de motif,
        /// sans aucun backup en fonction de la position ou est effectuée la substitution &amp; du taille de la KE.</para>
        /// </summary>
        List<IRowData> Replace(IStateDataBase stateData, IRegionizedKnittingElementData oldKe, IRegionizedKnittingElementData newKe, int fromRowIndex, int toRowIndex);

        /// <summary>
        /// Swaps the identifier of oldKe for that of newKe in stateData; unlike Replace it takes no
        /// row range and returns no list of changed rows, so callers cannot learn which rows were
        /// touched.
        /// </summary>
        void ReplaceId(IStateDataBase stateData, IRegionizedKnittingElementData oldKe, IRegionizedKnittingElementData newKe);
    }
}
