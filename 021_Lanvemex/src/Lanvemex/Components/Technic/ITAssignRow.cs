using System.Collections.Generic;

namespace Lanvemex.Components.Technic
{
    using System.Diagnostics.CodeAnalysis;
    using Structures;

    /// <summary> Une interface pour la classe TAssignRow. </summary>
    public interface ITAssignRow
    {
        #region get and set

        /// <summary> Get ou sets RowReference UID </summary>
        uint UidReferenceRow { get; set; }

        /// <summary> Get ou sets RowReference UID nearest strucr transfer </summary>
        uint MaKnitReferenceRow { get; set; }

        /// <summary> Get ou sets RowReference UID RC-term </summary>
        uint UidRefeferenceRowRacking { get; set; }

        /// <summary> Get ou sets la correction du RC avant marche </summary>
        int NAShiftRear { get; set; }

        /// <summary> Get ou sets la correction du RC arrière marche </summary>
        int NAShiftFront { get; set; }

        /// <summary> Get ou sets Masor u minus </summary>
        int MaNumber { get; set; }

        /// <summary> Get ou sets le flag indiquant si le pattern de référence commence par un row KnitRow sans normalracking </summary>
        bool IsReferencePatternIsKnitRow { get; set; }

        /// <summary> Get ou sets le flag de reparation si la row est déclassée pour insertion. </summary>
        bool IsSplitGNAFlottRow { get; set; }
    
        /// <summary> Get ou sets la liste des ma structure pour insertion audessus \ transfer range </summary>
        IList<IStructStructTranfer> AUp { get; set; }

        /// <summary> Get ou sets la liste des ma structure pour insertion en dessous \ transfer range </summary>
        IList<IStructStructTranfer> ADown { get; set; }

        #endregion

        /// <summary> Reset défauts des valeurs. </summary>
        void Init();

        /// <summary> Determine le row et position ou insérer dans un vecteur de structure </summary>
        /// <param name="nVecIndex"> L'indice des éléments dans le vector </param>
        /// <param name="bUp"> Le flag si up ou down </param>
        /// <param name="pnUidRow">Le outParam de UID referenceRow</param>
        /// <param name="pbInsertBefore">outParam de bool</param>       
        bool GetRowToInsertFor(int nVecIndex, bool bUp, out uint pnUidRow, out bool pbInsertBefore);
    }
}
