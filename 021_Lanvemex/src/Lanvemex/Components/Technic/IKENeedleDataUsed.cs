using System.Runtime.InteropServices;
using System;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data;

namespace Lanvemex.Components.Technic
{
    /// <summary> Interface de la classe KENeedleDataUsed. </summary>
    [Guid("B69534EC-5BA1-4F99-89AD-CD7F40387FAC")]
    public interface IKENeedleDataUsed
    {
        /// <summary> Get ou set la couleur de la ligne à insérer. </summary>
        Key16[] ColorFrontRearw { get; set; }

        /// <summary> Get ou set la longueur de maille à insérer. </summary>
        Key16[] StichLengthFrontRearw { get; set; }

        /// <summary> Get ou set la 2ème longueur de maille. </summary>
        Key16[] StichSecondFrontRearw { get; set; }

        /// <summary>
        /// Sets the used flags on the needle data of stateData, using the colour and stitch length
        /// keys held in this object.
        /// </summary>
        void SetUsedFlagsForNeedleDatas(IStateDataBase stateData);

        /// <summary>
        /// Clears the used flags that SetUsedFlagsForNeedleDatas set.
        /// </summary>
        void ReSetUsedFlagsForNeedleDatas();

        /// <summary>
        /// Checks the given table key against the size of the colour and stitch length tables.
        /// </summary>
        void CheckTableKeySize(UInt16 usKey16);
    }
}
