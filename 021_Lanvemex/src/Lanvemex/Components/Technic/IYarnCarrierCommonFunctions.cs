using System.Collections.Generic;
using System.Runtime.InteropServices;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.Technic
{
    /// <summary>Interface der YarnCarrierCommonFunctions </summary>
    [Guid("78642D8A-3A8F-44A4-96C4-B6AE4656C31D")]
    public interface IYarnCarrierCommonFunctions
    {
        /// <summary>Get ou sets IStateData </summary>
        IStateDataBase StateData { get; set; }

        /// <summary>Get ou sets ErrorEvidenceMessage </summary>
        EvidenceMessage ErrorEvidenceMessage { get; set; }

        /// <summary> Berechnung der nicht bewegten Yarn Carrier </summary>
        /// <param name="fromRowIndex"> Wert Typ : Die fromRowIndex. </param>
        /// <param name="toRowIndex"> Wert Typ : Der toRowIndex. </param>
        void CalculateYcNotMoved(int fromRowIndex, int toRowIndex);

        /// <summary> Rückgabe des YCs </summary>
        /// <param name="rowIndex"> Wert Typ : Die rowIndex. </param>
        /// <param name="colorId"> Wert Typ : Der colorId. </param>()
        /// <param name="rowFound"> Wert Typ : Die rowFound. </param>
        IControlDataYc FindYarnCarrier(int rowIndex, Key16 colorId, out IRowData rowFound);

        /// <summary> Berechnung der nicht bewegten Yarn Carrier </summary> 
        /// <param name="destRowIndex"> Wert Typ : Die destRowIndex. </param>
        /// <param name="enableException"> Wert Typ : Der enableException. </param>
        void UpdateNotMovedYarnCarriers(int destRowIndex, bool enableException = true);

        /// <summary> Yarn Carrier move back </summary>
        /// <param name="operationMode">Wert Typ : Die OperationMode mode</param>
        /// <param name="fromRowIndex">Wert Typ : Die fromRow</param>
        /// <param name="toRowIndex">Wert Typ : Die toRow</param>
        /// <param name="ignoreFloatLengthLimit">Wert Typ : Die ignoreFloatLengthLimit</param>
        /// <param name="ycToProcess">Wert Typ : Die ycToProcess</param>
        /// <param name="rowsInsertedByMoveBack">Wert Typ : Die rowsInsertedByMoveBack</param>
        /// <param name="rowIndexToSplit">Wert Typ : Die rowIndexToSplit</param>
        /// <param name="overrunCalculator">Parameter to optimize performance.</param>
        bool MoveBackYarnCarriers(MoveBackYcMode operationMode, int fromRowIndex, int toRowIndex, bool ignoreFloatLengthLimit, Key16 ycToProcess, ref HashSet<IRowData> rowsInsertedByMoveBack, out int rowIndexToSplit, OverrunCalculator overrunCalculator = null);

        /// <summary>Yarn Carrier move back</summary>
        /// <param name="operationMode">Wert Typ : Die OperationMode mode</param>
        bool MoveBackYarnCarriers(MoveBackYcMode operationMode);

        /// <summary> Preconditions for plating color in yarn carriers. </summary>
        /// <param name="rowsToCheck">Wert Typ : Die row to check</param>
        void CheckPlatingColors(IEnumerable<IRowData> rowsToCheck);
    }
}
